namespace Fenvitra.Lantaro
{
  using System;

  /// <summary>
  /// This class provides definition of a Lantaro layout
  /// </summary>
  [Serializable()]
  public class LantaroLayout : ILantaroLayout
  {
    private LantaroLayoutStyleEnum layoutStyle;
    /// <summary>
    /// The layout style, usually following the settings menu
    /// </summary>
    public LantaroLayoutStyleEnum LayoutStyle
    {
      get { return layoutStyle; }
      set { layoutStyle = value; }
    }

    private int numberOfRowsInGrid;
    /// <summary>
    /// Number of rows in the grid, usually following the settings menu
    /// </summary>
    public int NumberOfRowsInGrid
    {
      get { return numberOfRowsInGrid; }
      set { numberOfRowsInGrid = value; }
    }

    private int numberOfColumnsInGrid;
    /// <summary>
    /// Number of columns in the grid
    /// </summary>
    public int NumberOfColumnsInGrid
    {
      get { return numberOfColumnsInGrid; }
      set { numberOfColumnsInGrid = value; }
    }

    private bool showPreviousButtonInGrid;
    /// <summary>
    /// Should the layout show the previous button in the grid
    /// </summary>
    public bool ShowPreviousButtonInGrid
    {
      get { return showPreviousButtonInGrid; }
      set { showPreviousButtonInGrid = value; }
    }

    private bool showNextButtonInGrid;
    /// <summary>
    /// Should the layout show the next button in the grid
    /// </summary>
    public bool ShowNextButtonInGrid
    {
      get { return showNextButtonInGrid; }
      set { showNextButtonInGrid = value; }
    }

    private bool showHomeButtonInGrid;
    /// <summary>
    /// Should the layout show the home button in the grid
    /// </summary>
    public bool ShowHomeButtonInGrid
    {
      get { return showHomeButtonInGrid; }
      set { showHomeButtonInGrid = value; }
    }

    private bool showNavigationWindow;
    /// <summary>
    /// Should the layout show navigation window
    /// </summary>
    public bool ShowNavigationWindow
    {
      get { return showNavigationWindow; }
      set { showNavigationWindow = value; }
    }

    private System.Windows.Forms.DockStyle navigationWindowDock;
    /// <summary>
    /// The dock style of the navigation window
    /// </summary>
    public System.Windows.Forms.DockStyle NavigationWindowDock
    {
      get { return navigationWindowDock; }
      set { navigationWindowDock = value; }
    }

    private bool showPreviousButtonInNavigationWindow;
    /// <summary>
    /// Should the layout show the previous button in navigation window 
    /// </summary>
    public bool ShowPreviousButtonInNavigationWindow
    {
      get { return showPreviousButtonInNavigationWindow; }
      set { showPreviousButtonInNavigationWindow = value; }
    }

    private bool showNextButtonInNavigationWindow;
    /// <summary>
    /// Should the layout show the next button in navigation window 
    /// </summary>
    public bool ShowNextButtonInNavigationWindow
    {
      get { return showNextButtonInNavigationWindow; }
      set { showNextButtonInNavigationWindow = value; }
    }

    private bool showHomeButtonInNavigationWindow;
    /// <summary>
    /// Should the layout show the home button in navigation window 
    /// </summary>
    public bool ShowHomeButtonInNavigationWindow
    {
      get { return showHomeButtonInNavigationWindow; }
      set { showHomeButtonInNavigationWindow = value; }
    }

    /// <summary>
    /// OptionalField lets layouts saved before this field existed still deserialize. The serializer
    /// does not run the initializer, so an older layout may read back false rather than true.
    /// </summary>
    [System.Runtime.Serialization.OptionalField()]
    private bool showMessageText = true;
    /// <summary>
    /// Should the layout show the message text in the navigation window
    /// </summary>
    public bool ShowMessageText
    {
      get
      {
        return showMessageText;
      }
      set
      {
        showMessageText = value;
      }
    }

    #region LantaroLayout
    /// <summary>
    /// Default constructor creating a default traditional layout
    /// </summary>
    public LantaroLayout() : 
      this(LantaroLayoutStyleEnum.Traditional, 3, 3, false, false, false, true, System.Windows.Forms.DockStyle.Bottom, true, true, true, true) {}

    /// <summary>
    /// Constructor for a LantaroLayout
    /// </summary>
    /// <param name="layoutStyle">The layout style, usually following the settings menu</param>
    /// <param name="numberOfRowsInGrid">Number of rows in the grid, usually following the settings menu</param>
    /// <param name="numberOfColumnsInGrid">Number of columns in the grid</param>
    /// <param name="showPreviousButtonInGrid">Should the layout show the previous button in the grid</param>
    /// <param name="showNextButtonInGrid">Should the layout show the next button in the grid</param>
    /// <param name="showHomeButtonInGrid">Should the layout show the home button in the grid</param>
    /// <param name="showNavigationWindow">Should the layout show navigation window</param>
    /// <param name="navigationWindowDock">The dock style of the navigation window</param>
    /// <param name="showPreviousButtonInNavigationWindow">Should the layout show the previous button in navigation window</param>
    /// <param name="showNextButtonInNavigationWindow">Should the layout show the next button in navigation window</param>
    /// <param name="showHomeButtonInNavigationWindow">Should the layout show the home button in navigation window</param>
    /// <param name="showMessageText">Should the layout show the message text in the navigation window</param>
    public LantaroLayout(LantaroLayoutStyleEnum layoutStyle, int numberOfRowsInGrid, int numberOfColumnsInGrid,
      bool showPreviousButtonInGrid, bool showNextButtonInGrid, bool showHomeButtonInGrid, bool showNavigationWindow,
      System.Windows.Forms.DockStyle navigationWindowDock,
      bool showPreviousButtonInNavigationWindow, bool showNextButtonInNavigationWindow, bool showHomeButtonInNavigationWindow, 
      bool showMessageText)
    {
      this.LayoutStyle = layoutStyle;
      // Rows and columns are stored as given. Nothing here rejects zero or negative values, so any
      // check belongs to the code that builds the grid.
      this.NumberOfRowsInGrid = numberOfRowsInGrid;
      this.NumberOfColumnsInGrid = numberOfColumnsInGrid;
      this.ShowPreviousButtonInGrid = showPreviousButtonInGrid;
      this.ShowNextButtonInGrid = showNextButtonInGrid;
      this.ShowHomeButtonInGrid = showHomeButtonInGrid;
      this.ShowNavigationWindow = showNavigationWindow;
      // Any DockStyle is accepted, including Fill and None. How each one is drawn depends on the
      // code that shows the window.
      this.NavigationWindowDock = navigationWindowDock;
      this.ShowPreviousButtonInNavigationWindow = showPreviousButtonInNavigationWindow;
      this.ShowNextButtonInNavigationWindow = showNextButtonInNavigationWindow;
      this.ShowHomeButtonInNavigationWindow = showHomeButtonInNavigationWindow;
      // The field is set directly, which matches the other assignments because the property setter
      // has no logic.
      this.showMessageText = showMessageText;
    }
    #endregion
  }
}
