using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenvitra.Lantaro
{
    /// <summary>
    /// A grid that supports ordering images in a gird and exposes events when the images are clicked
    /// </summary>
    [DefaultEvent("SelectedIndexChanged")]
    public partial class LantaroGrid : UserControl
    {
        /// <summary>
        /// These indices follow the key order the designer gives ilButtonDefaultImages (0 Up.png, 1
        /// Back.png, 2 Down.png, 3 Forward.png, 4 Home.png). Reordering the image list means
        /// changing these too.
        /// </summary>
        private const int UpImageIndex = 0;
        private const int PreviousImageIndex = 1;
        private const int DownImageIndex = 2;
        private const int NextImageIndex = 3;
        private const int HomeImageIndex = 4;

        private List<LantaroGridItem> lantaroGridItems = new List<LantaroGridItem>();
        private bool showNavigationWindow = true;
        private BorderStyle navigationWindowBorderStyle = BorderStyle.FixedSingle;
        private int navigationWindowSize = 40;
        private LantaroGridItem selectedItem = null;

        /// <summary>
        /// The visible page is the item range currentStartIndex..currentEndIndex inclusive. The end
        /// is always start + ColumnCount * RowCount - 1 and is recomputed through GetEndIndex
        /// whenever the start or the grid shape changes. On the last page it may point past the end
        /// of lantaroGridItems.
        /// </summary>
        private int currentStartIndex = 0;
        private int currentEndIndex = 1;

        /// <summary>
        /// Built in InitButtonGridItems and wired to the same handlers as the navigation window's
        /// Previous, Next and Home buttons.
        /// </summary>
        private LantaroGridItem previousButtonGridItem;
        private LantaroGridItem nextButtonGridItem;
        private LantaroGridItem homeButtonGridItem;

        public List<LantaroGridItem> LantaroGridItems
        {
            get
            {
                return lantaroGridItems;
            }
        }

        /// <summary>
        /// Determines if the navigationwindow should be visible.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("Determines if the navigationwindow should be visible.")]
        [Category("Appearance")]
        [Browsable(true)]
        public bool ShowNavigationWindow
        {
            get { return showNavigationWindow; }
            set
            {
                if (showNavigationWindow != value)
                {
                    showNavigationWindow = value;

                    navigationWindow.Visible = showNavigationWindow;
                }                    
            }
        }

        
        /// <summary>
        /// Determines the border style of the navigationwindow.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("Determines if the navigationwindow should be visible.")]
        public BorderStyle NavigationWindowBorderStyle
        {
            get { return navigationWindowBorderStyle; }
            set
            {
                if (navigationWindowBorderStyle != value)
                {
                    navigationWindowBorderStyle = value;

                    navigationWindow.BorderStyle = navigationWindowBorderStyle;
                }
            }
        }

        /// <summary>
        /// The number of columns in the grid.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The number of columns in the grid.")]
        public int ColumnCount
        {
            get
            {
                return pnlGrid.ColumnCount;
            }
            set
            {
                // Only a real change resizes and refills the grid, so assigning the current count
                // does nothing.
                if (pnlGrid.ColumnCount != value)
                {
                    pnlGrid.ColumnCount = value;

                    // New columns get a style here so that UpdateColumnSizes has one to set to a
                    // percent for every column.
                    while (pnlGrid.ColumnStyles.Count <= pnlGrid.ColumnCount)
                        pnlGrid.ColumnStyles.Add(new ColumnStyle());
 
                    UpdateColumnSizes();

                    // Refill after resizing, because the number of cells per page has changed. The
                    // panel is rebuilt from the same currentStartIndex with the new count, and the
                    // start is not realigned to a page boundary.
                    UpdateItems();

                    // The end index depends on the new cell count. Code reading it before this
                    // line still sees the old page size.
                    currentEndIndex = GetEndIndex(currentStartIndex);
                }                
            }
        }

        /// <summary>
        /// The number of rows in the grid.
        /// </summary>
        [Description("The number of rows in the grid.")]
        [Category("Appearance")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int RowCount
        {
            get
            {
                return pnlGrid.RowCount;
            }
            set
            {
                if (pnlGrid.RowCount != value)
                {
                    // Same steps as ColumnCount, for rows.
                    pnlGrid.RowCount = value;

                    while (pnlGrid.RowStyles.Count <= pnlGrid.RowCount)
                        pnlGrid.RowStyles.Add(new RowStyle());
 
                    UpdateRowSizes();

                    UpdateItems();

                    currentEndIndex = GetEndIndex(currentStartIndex);
                }                
            }
        }

        /// <summary>
        /// Defines which borders of the control are bound to the container.
        /// </summary>
        [Description("Defines which borders of the control are bound to the container.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(true)]
        public DockStyle NavigationWindowDock
        {
            get
            {
                return navigationWindow.Dock;
            }
            set
            {
                navigationWindow.Dock = value;
                // The size is applied anew, as a width or a height for the new dock: the size setter
                // applies only a changed value.
                int size = navigationWindowSize;
                navigationWindowSize = -1;
                NavigationWindowSize = size;
            }
        }

        /// <summary>
        /// Defines the size in pixels of the navigation window.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("Defines the size in pixels of the navigation window.")]
        public int NavigationWindowSize
        {
            get
            {
                return navigationWindowSize;
            }
            set
            {
                if (navigationWindowSize != value)
                {
                    navigationWindowSize = value;

                    // When docked left or right the size is a width. For Top, Bottom and every
                    // other dock style it is a height.
                    switch (navigationWindow.Dock)
                    {
                        case DockStyle.Left:
                        case DockStyle.Right:
                            navigationWindow.Width = navigationWindowSize;
                            break;
                        case DockStyle.Top:
                        case DockStyle.Bottom:
                        default:
                            navigationWindow.Height = navigationWindowSize;
                            break;
                    }

                    navigationWindow.Refresh();
                }
            }        
        }

        /// <summary>
        /// Retreives the item currently selected
        /// </summary>
        public LantaroGridItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                // Reassigning the current item does nothing and raises no event. null and items
                // not in LantaroGridItems are ignored, so the selection cannot be cleared through
                // this setter.
                if (selectedItem != value)
                {
                    if (value == null) return;

                    int index = lantaroGridItems.IndexOf(value);
                    if (index == -1) return;

                    if (selectedItem != null) selectedItem.Selected = false;

                    selectedItem = value;

                    selectedItem.Selected = true;

                    // Jump to the page that holds the item, aligned to a multiple of the page
                    // size. With a 5x2 grid (10 cells) and index 13: 10 * (13 / 10) = 10, so the
                    // page shows items 10 to 19.
                    int itemAmount = pnlGrid.ColumnCount * pnlGrid.RowCount;
                    currentStartIndex = itemAmount*(index/itemAmount);
                    currentEndIndex = GetEndIndex(currentStartIndex);
                    

                    // The page is rebuilt before SelectedIndexChanged is raised, so handlers
                    // already see the new page.
                    UpdateItems();

                    LantaroGridSelectedIndexChangedEventArgs e 
                        = new LantaroGridSelectedIndexChangedEventArgs(value);

                    OnSelectedIndexChanged(e);
                }
            }
        }

        /// <summary>
        /// Retrieves the index of the item currently selected.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Returns -1 when nothing is selected.
                return lantaroGridItems.IndexOf(selectedItem);
            }
            set
            {
                int currentIndex = value;

                // An out-of-range index passes null on, which the SelectedItem setter ignores, so
                // the current selection stays.
                if (currentIndex >= 0 && currentIndex < lantaroGridItems.Count)
                    SelectedItem = lantaroGridItems[currentIndex];
                else
                    SelectedItem = null;
            }
        }

        /// <summary>
        /// Delegate for the SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void SelectedIndexChangedHandler(object sender, LantaroGridSelectedIndexChangedEventArgs e);

        /// <summary>
        /// The SelectedIndexChanged event is created when an item in the grid has been selected.
        /// You can subscribe to this event and call OnSelectedIndexChanged to create your own custom event.
        /// </summary>
        public event SelectedIndexChangedHandler SelectedIndexChanged;

        /// <summary>
        /// OnSelectedIndexChanged creates a SelectedIndexChangedEvent with the supplied parameters. 
        /// </summary>
        /// <param name="e">The SelectedIndexChanged event arguments to use throughout the event.</param>
        protected virtual void OnSelectedIndexChanged(LantaroGridSelectedIndexChangedEventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }



        /// <summary>
        /// Delegate for the InvalidIndexForItemListReached event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void InvalidIndexForItemListReachedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The InvalidIndexForItemListReached event is created when an next or previous button has been pressed and a 
        /// block of items is not fully populated with LantaroGridItems
        /// You can subscribe to this event and call OnInvalidIndexForItemListReached to create your own custom event.
        /// </summary>
        public event InvalidIndexForItemListReachedHandler InvalidIndexForItemListReached;

        /// <summary>
        /// OnInvalidIndexForItemListReached creates a InvalidIndexForItemListReached with the supplied parameters. 
        /// </summary>
        /// <param name="e">The InvalidIndexForItemListReached event arguments to use throughout the event.</param>
        protected virtual void OnInvalidIndexForItemListReached(EventArgs e)
        {
            if (InvalidIndexForItemListReached != null)
                InvalidIndexForItemListReached(this, e);
        }


        /// <summary>
        /// Delegate for the PreviousButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void PreviousButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The PreviousButtonClicked event is created when a previous button has been pressed and the 
        /// navigationwindow will update its current item set and remove a previous set from the lantarogrid
        /// You can subscribe to this event and call OnPreviousButtonClicked to create your own custom event.
        /// </summary>
        public event PreviousButtonClickedHandler PreviousButtonClicked;

        /// <summary>
        /// OnPreviousButtonClicked creates a PreviousButtonClicked with the supplied parameters. 
        /// </summary>
        /// <param name="e">The PreviousButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnPreviousButtonClicked(EventArgs e)
        {
            if (PreviousButtonClicked != null)
                PreviousButtonClicked(this, e);
        }



        /// <summary>
        /// Delegate for the HomeButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void HomeButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The HomeButtonClicked event is created when a home button has been pressed.
        /// You can subscribe to this event and call OnHomeButtonClicked to create your own custom event.
        /// </summary>
        public event HomeButtonClickedHandler HomeButtonClicked;

        /// <summary>
        /// OnHomeButtonClicked creates a HomeButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The HomeButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnHomeButtonClicked(EventArgs e)
        {
            if (HomeButtonClicked != null)
                HomeButtonClicked(this, e);
        }



        /// <summary>
        /// Delegate for the NextButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void NextButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The NextButtonClicked event is created when a next button has been pressed and the 
        /// navigationwindow will update its current item set and show a next set from the lantarogrid
        /// You can subscribe to this event and call OnNextButtonClicked to create your own custom event.
        /// </summary>
        public event NextButtonClickedHandler NextButtonClicked;

        /// <summary>
        /// OnNextButtonClicked creates a NextButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The NextButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnNextButtonClicked(EventArgs e)
        {
            if (NextButtonClicked != null)
                NextButtonClicked(this, e);
        }



        /// <summary>
        /// Delegate for the SpeakButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void SpeakButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The SpeakButtonClicked event is created when a eak button has been pressed and the 
        /// text of the selected item should be read out.
        /// You can subscribe to this event and call OnSpeakButtonClicked to create your own custom event.
        /// </summary>
        public event SpeakButtonClickedHandler SpeakButtonClicked;

        /// <summary>
        /// OnSpeakButtonClicked creates a SpeakButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The SpeakButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnSpeakButtonClicked(EventArgs e)
        {
            if (SpeakButtonClicked != null)
                SpeakButtonClicked(this, e);
        }



        /// <summary>
        /// Delegate for the RepeatButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void RepeatButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The RepeatButtonClicked event is created when a repeat button has been pressed and the 
        /// text of the currently selected item should be repeated.
        /// You can subscribe to this event and call OnRepeatButtonClicked to create your own custom event.
        /// </summary>
        public event RepeatButtonClickedHandler RepeatButtonClicked;

        /// <summary>
        /// OnRepeatButtonClicked creates a RepeatButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The RepeatButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnRepeatButtonClicked(EventArgs e)
        {
            if (RepeatButtonClicked != null)
                RepeatButtonClicked(this, e);
        }



        /// <summary>
        /// Delegate for the ConfirmButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void ConfirmButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The ConfirmButtonClicked event is created when a confirm button has been pressed and the 
        /// an item has been selected.
        /// You can subscribe to this event and call OnConfirmButtonClicked to create your own custom event.
        /// </summary>
        public event ConfirmButtonClickedHandler ConfirmButtonClicked;

        /// <summary>
        /// OnConfirmButtonClicked creates a ConfirmButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The ConfirmButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnConfirmButtonClicked(EventArgs e)
        {
            if (ConfirmButtonClicked != null)
                ConfirmButtonClicked(this, e);
        }


        /// <summary>
        /// Delegate for the ExitButtonClicked event.
        /// </summary>
        /// <param name="sender">The object which has created the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        public delegate void ExitButtonClickedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The ExitButtonClicked event is created when an exit button has been pressed.
        /// You can subscribe to this event and call OnExitButtonClicked to create your own custom event.
        /// </summary>
        public event ExitButtonClickedHandler ExitButtonClicked;

        /// <summary>
        /// OnExitButtonClicked creates a ExitButtonClicked event with the supplied parameters. 
        /// </summary>
        /// <param name="e">The ExitButtonClicked event arguments to use throughout the event.</param>
        protected virtual void OnExitButtonClicked(EventArgs e)
        {
            if (ExitButtonClicked != null)
                ExitButtonClicked(this, e);
        }

        public LantaroGrid()
        {
            // InitializeComponent must run first, because InitButtonGridItems reads
            // ilButtonDefaultImages and GetEndIndex reads pnlGrid's counts. With the designer's
            // 5x2 grid the first page is 0 to 9.
            InitializeComponent();
            
            InitButtonGridItems();

            currentEndIndex = GetEndIndex(currentStartIndex);
        }

        /// <summary>
        /// Builds the Previous, Next and Home items from the default images, frameless and
        /// rectangular. Their clicks go to the same handlers as the navigation window buttons.
        /// </summary>
        private void InitButtonGridItems()
        {
            previousButtonGridItem = new LantaroGridItem("", ilButtonDefaultImages.Images[PreviousImageIndex], null);
            previousButtonGridItem.ImageForm = LantaroGridItemImageFormEnum.Rectangle;

            previousButtonGridItem.Click += new EventHandler(navigationWindow_PreviousButtonClicked);

            previousButtonGridItem.DrawPictureFrame = false;

            nextButtonGridItem = new LantaroGridItem("", ilButtonDefaultImages.Images[NextImageIndex], null);
            nextButtonGridItem.ImageForm = LantaroGridItemImageFormEnum.Rectangle;

            nextButtonGridItem.Click += new EventHandler(navigationWindow_NextButtonClicked);
            
            nextButtonGridItem.DrawPictureFrame = false;

            homeButtonGridItem = new LantaroGridItem("", ilButtonDefaultImages.Images[HomeImageIndex], null);
            homeButtonGridItem.ImageForm = LantaroGridItemImageFormEnum.Rectangle;

            homeButtonGridItem.Click += new EventHandler(navigationWindow_HomeButtonClicked);

            homeButtonGridItem.DrawPictureFrame = false;
        }

        private int GetEndIndex(int startIndex)
        {
            // Inclusive last index of the page that starts at startIndex: start 20 on a 5x2 grid
            // gives 29.
            int endIndex = startIndex + pnlGrid.ColumnCount * pnlGrid.RowCount - 1;

            return endIndex;
        }

        /// <summary>
        /// Clear the grid of all added items
        /// </summary>
        public void Clear()
        {
            // Empties the item list and the panel, and goes back to the first page with nothing
            // selected, so new items are shown from the first cell.
            lantaroGridItems.Clear();
            pnlGrid.Controls.Clear();
            currentStartIndex = 0;
            currentEndIndex = GetEndIndex(currentStartIndex);
            selectedItem = null;
            pnlGrid.Refresh();
        }

        /// <summary>
        /// Adds a new LantaroGridItem to the grid.
        /// </summary>
        /// <param name="item">The new item to add.</param>
        public int AddItem(LantaroGridItem item)
        {
            lantaroGridItems.Add(item);

            // Handlers are attached on every call. Adding the same item twice attaches them twice,
            // and IndexOf then returns its first position.
            item.ItemClicked += new LantaroGridItem.ItemClickedHandler(lantaroGridItem_Clicked);
            
            item.Enter += new EventHandler(LantaroGridItem_Enter);

            item.MouseUp += new MouseEventHandler(lantaroGridItem_MouseUp);

            item.MouseDown += new MouseEventHandler(lantaroGridItem_MouseDown);

            int index = lantaroGridItems.IndexOf(item);
            // Only an item that falls on the visible page goes onto the panel. Others appear when
            // paging reaches them. A page that holds blank items is rebuilt, so the new item takes
            // the place of the first blank one.
            if (index >= currentStartIndex && index <= currentEndIndex)
            {
                if (pnlGrid.Controls.Count == index - currentStartIndex)
                    pnlGrid.Controls.Add(item);
                else
                    UpdateItems();
            }

            return index;
        }

        /// <summary>
        /// Removes a LantaroGridItem from the grid.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        public void DeleteItem(LantaroGridItem item)
        {
            // The item is removed from the list last, so index and currentEndIndex here still
            // refer to positions before the later items shift down.
            int index = lantaroGridItems.IndexOf(item);
            if (index >= currentStartIndex && index <= currentEndIndex)
            {
                pnlGrid.Controls.Remove(item);

                // Pull in the item just past the page so the page stays filled. The end index is
                // restored either way, since the later items shift down when this one is removed.
                currentEndIndex++;

                if (currentEndIndex < lantaroGridItems.Count)
                    pnlGrid.Controls.Add(lantaroGridItems[currentEndIndex]);
                currentEndIndex--;
            }

            lantaroGridItems.Remove(item);
        }

        private void UpdateItems()
        {
            // The whole panel is rebuilt. Layout is suspended so it runs once instead of once per
            // added control.
            pnlGrid.SuspendLayout();
            pnlGrid.Controls.Clear();

            int itemAmount = pnlGrid.ColumnCount * pnlGrid.RowCount;

            int end = currentStartIndex + pnlGrid.ColumnCount * pnlGrid.RowCount - 1;
            for (int i = 0; i < itemAmount; i++)
            {
                int currentIndex = i + currentStartIndex;

                // Cells past the end of the list get a blank LantaroGridItem, so the panel always
                // holds exactly ColumnCount * RowCount controls. The paging and stepping code
                // indexes pnlGrid.Controls and relies on that count. Blank items are not in
                // lantaroGridItems and get no handlers, so clicking one selects nothing.
                if (currentIndex < lantaroGridItems.Count)
                {
                    pnlGrid.Controls.Add(lantaroGridItems[currentIndex]);
                }
                else
                {
                    pnlGrid.Controls.Add(new LantaroGridItem());
                }
            }

            pnlGrid.ResumeLayout();
        }

        private void UpdateColumnSizes()
        {
            TableLayoutColumnStyleCollection styles = pnlGrid.ColumnStyles;
            foreach (ColumnStyle columnStyle in styles)
            {
                columnStyle.SizeType = SizeType.Percent;

                // Integer division: 5 columns give 20 each, 3 give 33 each. A ColumnCount of zero
                // throws DivideByZeroException here.
                columnStyle.Width = 100 / pnlGrid.ColumnCount;
            }
        }

        private void UpdateRowSizes()
        {
            TableLayoutRowStyleCollection styles = pnlGrid.RowStyles; 
            foreach (RowStyle rowStyle in styles)
            {
                rowStyle.SizeType = SizeType.Percent;

                // Same as for columns: 2 rows give 50 each.
                rowStyle.Height = 100 / pnlGrid.RowCount;
            }
        }

        private void pnlGrid_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves one full page forward. Past the last page nothing changes: with 23 items on a 5x2
        /// grid, start 20 would become 30, which is at least 23, so only
        /// InvalidIndexForItemListReached is raised.
        /// </summary>
        void navigationWindow_NextButtonClicked(object sender, System.EventArgs e)
        {
            int newStartIndex = currentStartIndex + pnlGrid.ColumnCount * pnlGrid.RowCount;

            if (newStartIndex >= lantaroGridItems.Count)
            {
                OnInvalidIndexForItemListReached(new EventArgs());
                return;
            }
            else
                currentStartIndex = newStartIndex;

            currentEndIndex = GetEndIndex(currentStartIndex);

            if (selectedItem != null) selectedItem.Selected = false;

            UpdateItems();

            // The first cell of the new page is always a real item, because newStartIndex < Count.
            selectedItem = (LantaroGridItem)pnlGrid.Controls[0];
            
            selectedItem.Selected = true;


            // NextButtonClicked is raised before SelectedIndexChanged.
            OnNextButtonClicked(new EventArgs());

            LantaroGridSelectedIndexChangedEventArgs args
                = new LantaroGridSelectedIndexChangedEventArgs(selectedItem);

            OnSelectedIndexChanged(args);
       
        }

        private void lantaroGridItem_Clicked(object sender, EventArgs e)
        {
                      
        }


        /// <summary>
        /// Moves the selection one cell forward or back, going to the neighbouring page at a page
        /// edge. It wraps from the last item to the first and back, and does nothing while the
        /// panel is empty.
        /// </summary>
        public void SelectNextGridItem(bool forward)
        {
            if (pnlGrid.Controls.Count == 0) return;

            // Position within the current page. It is -1 when the selected item is not on it, so
            // stepping forward then lands on the first cell.
            int index = pnlGrid.Controls.IndexOf(selectedItem);

            int itemAmount;
            int currentCellIndex;
            if (forward) //next item
            {
                index++;

                // Reached at the end of the page, or at the last real item when the rest of the
                // page is blank fillers. With 23 items and the page starting at 20, index 3 gives
                // 3 + 20 = 23.
                if (index == pnlGrid.Controls.Count || index + currentStartIndex == lantaroGridItems.Count)
                {
                    // A further page exists, so step as the Next button does. This also raises
                    // NextButtonClicked and selects that page's first item.
                    if (currentStartIndex + pnlGrid.ColumnCount * pnlGrid.RowCount < lantaroGridItems.Count)
                    {
                        navigationWindow_NextButtonClicked(navigationWindow, new EventArgs());
                        return;
                    }
                    else
                    {
                        // Past the last item: wrap to page 0 and select its first cell.
                        currentStartIndex = 0;
                        currentEndIndex = GetEndIndex(0);

                        UpdateItems();

                        index = 0;
                    }
                }
            }
            else //previous item
            {
                index--;

                if (index < 0)
                {
                    // Before the first cell: go to the previous page, or wrap to the last page
                    // when there is none.
                    itemAmount = pnlGrid.ColumnCount * pnlGrid.RowCount;
                    currentCellIndex = currentStartIndex - itemAmount;

                    if (currentCellIndex < 0)
                    {
                        // Start of the last page with 10 cells: 23 items give 23 - 3 = 20, and 20
                        // items give 20 - 10 = 10.
                        if (lantaroGridItems.Count % itemAmount == 0)
                            currentCellIndex = lantaroGridItems.Count - itemAmount;
                        else
                            currentCellIndex = lantaroGridItems.Count - (lantaroGridItems.Count % itemAmount);

                        currentStartIndex = currentCellIndex;
                        currentEndIndex = GetEndIndex(currentStartIndex);


                        // Select the last real item on that page, skipping the blank fillers: 23 -
                        // 1 - 20 = 2.
                        index = lantaroGridItems.Count - 1 - currentCellIndex;
                    }
                    else
                    {
                        currentStartIndex = currentCellIndex;
                        currentEndIndex = GetEndIndex(currentStartIndex);


                        // A previous page is full, so select its last cell.
                        index = itemAmount - 1;
                    }

                    UpdateItems();
                }
            }

            if (selectedItem != null) selectedItem.Selected = false;

            selectedItem = (LantaroGridItem)pnlGrid.Controls[index];
            selectedItem.Selected = true;

            LantaroGridSelectedIndexChangedEventArgs args 
                = new LantaroGridSelectedIndexChangedEventArgs(selectedItem);
            
            OnSelectedIndexChanged(args);

            // Repaints so that both the old and the new selection state are drawn.
            this.Refresh();
        }

        /// <summary>
        /// Moves one full page back. From page 0 only InvalidIndexForItemListReached is raised and
        /// nothing changes.
        /// </summary>
        void navigationWindow_PreviousButtonClicked(object sender, System.EventArgs e)
        {
            int newStartIndex = currentStartIndex - pnlGrid.ColumnCount * pnlGrid.RowCount;

            if (newStartIndex < 0)
            {
                OnInvalidIndexForItemListReached(new EventArgs());
                return;
            }
            else
                currentStartIndex = newStartIndex;

            currentEndIndex = GetEndIndex(currentStartIndex);

            if (selectedItem != null) selectedItem.Selected = false;

            UpdateItems();

            // Selects the last cell of the page, as stepping backwards would.
            // PreviousButtonClicked is raised before SelectedIndexChanged.
            selectedItem = (LantaroGridItem)pnlGrid.Controls[pnlGrid.Controls.Count - 1];
            selectedItem.Selected = true;

            OnPreviousButtonClicked(new EventArgs());

            LantaroGridSelectedIndexChangedEventArgs args
                = new LantaroGridSelectedIndexChangedEventArgs(selectedItem);

            OnSelectedIndexChanged(args);
       

            
        }

        private void pnlGrid_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {

        }

        private void LantaroGrid_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// HomeButtonClicked is raised first. The selection is left unchanged and no
        /// SelectedIndexChanged is raised. The panel is rebuilt only when not already on page 0.
        /// </summary>
        void navigationWindow_HomeButtonClicked(object sender, System.EventArgs e)
        {
            OnHomeButtonClicked(new EventArgs());

            if (currentStartIndex != 0)
            {
                currentStartIndex = 0;
                currentEndIndex = GetEndIndex(currentStartIndex);

                UpdateItems();
            }
        }

        private void LantaroGrid_MouseEnter(object sender, EventArgs e)
        {

        }

        private void LantaroGrid_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void LantaroGridItem_Enter(object sender, EventArgs e)
        {
            this.Refresh();
        }

        void lantaroGridItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Selection happens on mouse release. The grid then raises its own MouseUp with the
            // item's arguments, so the coordinates are relative to the item, not the grid.
            LantaroGridItem item = (LantaroGridItem)sender;

            this.SelectedItem = item;

            base.OnMouseUp(e);
        }

        void lantaroGridItem_MouseDown(object sender, MouseEventArgs e)
        {            
            // Forwards the item's MouseDown as the grid's own, with item-relative coordinates.
            base.OnMouseDown(e);
        }

        private void navigationWindow_Load(object sender, EventArgs e)
        {

        }

        void navigationWindow_ExitButtonClicked(object sender, System.EventArgs e)
        {
            OnExitButtonClicked(new EventArgs());
        }

        private void navigationWindow_BackColorChanged(object sender, EventArgs e)
        {

        }

        private void LantaroGrid_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the navigation window's background in step with the grid's.
            navigationWindow.BackColor = BackColor;
        }

        void navigationWindow_ConfirmButtonClicked(object sender, System.EventArgs e)
        {
            OnConfirmButtonClicked(new EventArgs());
        }

        void navigationWindow_RepeatButtonClicked(object sender, System.EventArgs e)
        {
            OnRepeatButtonClicked(new EventArgs());
        }
    }
}
