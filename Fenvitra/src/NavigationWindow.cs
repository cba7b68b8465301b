/*
 * Builds a navigation strip as a WinForms user control with seven image buttons (previous, speak,
 * repeat, confirm, home, exit, next). Each picture box sits in its own panel, and those panels sit
 * in a border panel that fills the control. A click on a picture box calls the matching protected
 * On... method, which raises the public event with this control as sender. The Show... properties
 * hide or show a button's panel, and the ...Tooltip properties put one text on both the panel and
 * its picture box. A change of Dock re-docks the panels along a vertical or horizontal edge, and
 * each panel's Resize handler keeps it square and refits its image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms.Design;

namespace Fenvitra
{
    /// <summary>
    /// Describes the navigation window
    /// </summary>
    public class NavigationWindow : UserControl
    {
        #region delegates
        /// <summary>
        /// Every delegate has the same (object, EventArgs) shape as EventHandler, but each event
        /// gets its own delegate type.
        /// </summary>
        public delegate void PreviousButtonClickedHandler(object sender, EventArgs e);
        public delegate void HomeButtonClickedHandler(object sender, EventArgs e);
        public delegate void SpeakButtonClickedHandler(object sender, EventArgs e);
        public delegate void RepeatButtonClickedHandler(object sender, EventArgs e);
        public delegate void ConfirmButtonClickedHandler(object sender, EventArgs e);
        public delegate void ExitButtonClickedHandler(object sender, EventArgs e);
        public delegate void NextButtonClickedHandler(object sender, EventArgs e);
        #endregion
        #region public events

        /// <summary>
        /// Raised only by pbPrevious_Click through OnPreviousButtonClicked, so a subclass can
        /// override that method to intercept or suppress the event before subscribers see it.
        /// </summary>
        public event PreviousButtonClickedHandler PreviousButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnPreviousButtonClicked(EventArgs e)
        {
            // With no subscribers the field is null, and invoking it would throw, so the call is
            // skipped. The other six On... methods follow the same pattern.
            if (PreviousButtonClicked != null)
                PreviousButtonClicked(this, e);
        }

        public event HomeButtonClickedHandler HomeButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnHomeButtonClicked(EventArgs e)
        {
            if (HomeButtonClicked != null)
                HomeButtonClicked(this, e);
        }

        public event SpeakButtonClickedHandler SpeakButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnSpeakButtonClicked(EventArgs e)
        {
            if (SpeakButtonClicked != null)
                SpeakButtonClicked(this, e);
        }

        public event RepeatButtonClickedHandler RepeatButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnRepeatButtonClicked(EventArgs e)
        {
            if (RepeatButtonClicked != null)
                RepeatButtonClicked(this, e);
        }

        public event ConfirmButtonClickedHandler ConfirmButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnConfirmButtonClicked(EventArgs e)
        {
            if (ConfirmButtonClicked != null)
                ConfirmButtonClicked(this, e);
        }

        public event ExitButtonClickedHandler ExitButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnExitButtonClicked(EventArgs e)
        {
            if (ExitButtonClicked != null)
                ExitButtonClicked(this, e);
        }

        public event NextButtonClickedHandler NextButtonClicked;
        /// <summary>
        /// Triggers the eventhandler
        /// </summary>
        /// <param name="e">the EventArgs</param>
        protected virtual void OnNextButtonClicked(EventArgs e)
        {
            if (NextButtonClicked != null)
                NextButtonClicked(this, e);
        }

        #endregion
        #region public properties

        /// <summary>
        /// Defaults to true to match the panels, whose Visible is left at its default in
        /// InitializeComponent.
        /// </summary>
        private bool showPreviousButton = true;
        /// <summary>
        /// Determines if the previous button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the previous button should be visible.")]
        public bool ShowPreviousButton
        {
            get { return showPreviousButton; }
            set {
                // An unchanged value returns early, so the panel's Visible is not reassigned.
                if (value == showPreviousButton)
                    return;

                showPreviousButton = value;

                // A hidden docked panel takes no space, so the remaining panels on the same edge
                // close up the gap.
                pnlPrevious.Visible = showPreviousButton;

            }
        }

        private bool showNextButton = true;
        /// <summary>
        /// Determines if the next button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the next button should be visible.")]
        public bool ShowNextButton
        {
            get { return showNextButton; }
            set
            {
                if (value == showNextButton)
                    return;

                showNextButton = value;

                pnlNext.Visible = showNextButton;

            }
        }

        private bool showHomeButton = true;
        /// <summary>
        /// Determines if the home button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the home button should be visible.")]
        public bool ShowHomeButton
        {
            get { return showHomeButton; }
            set
            {
                if (value == showHomeButton)
                    return;

                showHomeButton = value;

                pnlHome.Visible = showHomeButton;

            }
        }

        private bool showConfirmButton = true;
        /// <summary>
        /// Determines if the confirm button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the confirm button should be visible.")]
        public bool ShowConfirmButton
        {
            get { return showConfirmButton; }
            set
            {
                if (value == showConfirmButton)
                    return;

                showConfirmButton = value;

                pnlConfirm.Visible = showConfirmButton;

            }
        }

        private bool showSpeakButton = true;
        /// <summary>
        /// Determines if the speak button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the speak button should be visible.")]
        public bool ShowSpeakButton
        {
            get { return showSpeakButton; }
            set
            {
                if (value == showSpeakButton)
                    return;

                showSpeakButton = value;

                pnlSpeak.Visible = showSpeakButton;

            }
        }

        private bool showRepeatButton = true;
        /// <summary>
        /// Determines if the repeat button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the repeat button should be visible.")]
        public bool ShowRepeatButton
        {
            get { return showRepeatButton; }
            set
            {
                if (value == showRepeatButton)
                    return;

                showRepeatButton = value;

                pnlRepeat.Visible = showRepeatButton;

            }
        }

        private bool showExitButton = true;
        /// <summary>
        /// Determines if the exit button should be visible.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines if the exit button should be visible.")]
        public bool ShowExitButton
        {
            get { return showExitButton; }
            set
            {
                if (value == showExitButton)
                    return;

                showExitButton = value;

                pnlExit.Visible = showExitButton;

            }
        }
        private string confirmButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the confirmButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the confirmButton.")]
        public string ConfirmButtonTooltip
        {
            get { return confirmButtonTooltip; }
            set
            {
                // Stores the text, then registers it on both controls. The picture box covers most
                // of the panel, so hovering either one shows the same tooltip.
                confirmButtonTooltip = value;
                toolTip.SetToolTip(pnlConfirm, confirmButtonTooltip);
                toolTip.SetToolTip(pbConfirm, confirmButtonTooltip);
            }
        }
        private string previousButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the previousButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the previousButton.")]
        public string PreviousButtonTooltip
        {
            get { return previousButtonTooltip; }
            set
            {
                previousButtonTooltip = value;
                toolTip.SetToolTip(pnlPrevious, previousButtonTooltip);
                toolTip.SetToolTip(pbPrevious, previousButtonTooltip);
            }
        }
        private string speakButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the speakButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the speakButton.")]
        public string SpeakButtonTooltip
        {
            get { return speakButtonTooltip; }
            set
            {
                speakButtonTooltip = value;
                toolTip.SetToolTip(pnlSpeak, speakButtonTooltip);
                toolTip.SetToolTip(pbSpeak, speakButtonTooltip);
            }
        }
        private string repeatButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the repeatButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the repeatButton.")]
        public string RepeatButtonTooltip
        {
            get { return repeatButtonTooltip; }
            set
            {
                repeatButtonTooltip = value;
                toolTip.SetToolTip(pnlRepeat, repeatButtonTooltip);
                toolTip.SetToolTip(pbRepeat, repeatButtonTooltip);
            }
        }
        private string homeButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the homeButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the homeButton.")]
        public string HomeButtonTooltip
        {
            get { return homeButtonTooltip; }
            set
            {
                homeButtonTooltip = value;
                toolTip.SetToolTip(pnlHome, homeButtonTooltip);
                toolTip.SetToolTip(pbHome, homeButtonTooltip);
            }
        }
        private string exitButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the exitButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the exitButton.")]
        public string ExitButtonTooltip
        {
            get { return exitButtonTooltip; }
            set
            {
                exitButtonTooltip = value;
                toolTip.SetToolTip(pnlExit, exitButtonTooltip);
                toolTip.SetToolTip(pbExit, exitButtonTooltip);
            }
        }
        private string nextButtonTooltip = "";
        /// <summary>
        /// Determines the tooltip text of the nextButton.
        /// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Determines the tooltip text of the nextButton.")]
        public string NextButtonTooltip
        {
            get { return nextButtonTooltip; }
            set
            {
                nextButtonTooltip = value;
                toolTip.SetToolTip(pnlNext, nextButtonTooltip);
                toolTip.SetToolTip(pbNext, nextButtonTooltip);
            }
        }
        #endregion
        #region class variables
        /// <summary>
        /// These indexes follow the key order set on ilButtonDefaultImages in InitializeComponent:
        /// 0 Up, 1 Back, 2 Down, 3 Forward, 4 Home.
        /// </summary>
        private const int UpImageIndex = 0;
        private const int PreviousImageIndex = 1;
        private const int DownImageIndex = 2;
        private const int NextImageIndex = 3;
        private const int HomeImageIndex = 4;


        #endregion
        #region inner controls

        /// <summary>
        /// Holds all seven button panels, fills the control and has a padding of 3, so the buttons
        /// sit 3 pixels in from every edge.
        /// </summary>
        private Panel pnlBorder;
        private Panel pnlNext;
        private PictureBox pbNext;
        private Panel pnlHome;
        private PictureBox pbHome;
        private Panel pnlPrevious;
        private PictureBox pbPrevious;
        /// <summary>
        /// Loaded from the resource stream with five named images. The picture boxes take their
        /// images from Properties.Resources instead.
        /// </summary>
        private ImageList ilButtonDefaultImages;
        private Panel pnlSpeak;
        private PictureBox pbSpeak;
        private Panel pnlRepeat;
        private PictureBox pbRepeat;
        private Panel pnlExit;
        private PictureBox pbExit;
        private Panel pnlConfirm;
        private PictureBox pbConfirm;
        /// <summary>
        /// Shared by every ...Tooltip property. It is created with the components container, so it
        /// is disposed with it.
        /// </summary>
        private ToolTip toolTip;
        #endregion
        /// <summary>
        /// Passed to Utilities.FitImage with each panel's rectangle whenever pnl_Resize refits a
        /// picture box.
        /// </summary>
        private int btnPadding = 2;

        /// <summary>
        /// Owns the ImageList and ToolTip created in InitializeComponent. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationWindow() : base()
        {
            // Creates the inner controls and wires every handler. The property setters touch those
            // controls, so this must run before any property is set.
            InitializeComponent();
        }

        #region public methods
        private void NavigationWindow_DockChanged(object sender, EventArgs e)
        {

            // Left or Right docking makes a vertical strip and anything else a horizontal one.
            // Within an edge, the order comes from the order of pnlBorder.Controls, where the
            // control added last docks first. Vertically, Previous is at the top, followed by
            // Speak, Repeat and Confirm. At the bottom, Next is lowest, with Exit above it and
            // Home above Exit.
            switch (this.Dock)
            {
                case DockStyle.Left:
                case DockStyle.Right:

                    // The Up and Down images replace Back and Forward so the arrows point along
                    // the vertical strip.
                    pbPrevious.Image = Fenvitra.Properties.Resources.Up;
                    pbNext.Image = Fenvitra.Properties.Resources.Down;
                    pnlPrevious.Dock = DockStyle.Top;
                    pnlNext.Dock = DockStyle.Bottom;
                    pnlHome.Dock = DockStyle.Bottom;
                    pnlExit.Dock = DockStyle.Bottom;
                    pnlSpeak.Dock = DockStyle.Top;
                    pnlRepeat.Dock = DockStyle.Top;
                    pnlConfirm.Dock = DockStyle.Top;

                    break;

                // Covers Top, Bottom, Fill and None. It restores the layout built in
                // InitializeComponent: Previous, Speak, Repeat and Confirm from the left, and
                // Next, Exit and Home from the right.
                default:
                    pbPrevious.Image = Fenvitra.Properties.Resources.Back;
                    pbNext.Image = Fenvitra.Properties.Resources.Forward;
                    pnlPrevious.Dock = DockStyle.Left;
                    pnlNext.Dock = DockStyle.Right;
                    pnlHome.Dock = DockStyle.Right;
                    pnlExit.Dock = DockStyle.Right;
                    pnlSpeak.Dock = DockStyle.Left;
                    pnlRepeat.Dock = DockStyle.Left;
                    pnlConfirm.Dock =DockStyle.Left;
                    break;
            }        

            // Calls the resize handler directly so the control repaints with the new layout at
            // once. That handler only calls Refresh.
            NavigationWindow_Resize(this, new System.EventArgs());

        }

        private void NavigationWindow_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Keeps each button panel square along the strip, whatever size the dock gives it.
        /// </summary>
        private void pnl_Resize(object sender, EventArgs e)
        {
            Panel p = (Panel)sender;
            
            // A Top or Bottom docked panel is stretched to the strip's width, so its height copies
            // that width. A Left or Right docked panel is stretched to the strip's height, so its
            // width copies the height. For example, a 38-high control minus 3 padding top and
            // bottom gives a panel height of 32, so each button becomes 32 wide. Setting the size
            // raises Resize again, but that pass finds the sides equal, so the size does not
            // change and the handler is not re-entered.
            switch (this.Dock)
            {
                case DockStyle.Left:
                case DockStyle.Right:
                    p.Height = p.Width;  
                    break;

                default:
                    p.Width = p.Height;
                    break;
            }

            // Treats the panel's first child as its picture box. Any exception from fetching it or
            // fitting the image is swallowed, which leaves the picture box bounds as they were.
            try
            {
                PictureBox pb = (PictureBox)p.Controls[0];
                // The fit target is the panel's whole area from its own origin, so the picture box
                // is placed in panel coordinates.
                pb.Bounds = Utilities.FitImage(new Rectangle(0, 0, p.Width, p.Height), pb.Image, true, btnPadding);
            }
            catch { }
        }

        /// <summary>
        /// Each click handler builds a fresh EventArgs and raises the matching event. The panels
        /// have no Click handler, so a click on a panel's margin outside its picture box raises
        /// nothing.
        /// </summary>
        private void pbPrevious_Click(object sender, EventArgs e)
        {
            OnPreviousButtonClicked(new EventArgs());
        }

        private void pbNext_Click(object sender, EventArgs e)
        {
            OnNextButtonClicked(new EventArgs());
        }        
        private void pbHome_Click(object sender, EventArgs e)
        {
            OnHomeButtonClicked(new EventArgs());
        }

        private void pbSpeak_Click(object sender, EventArgs e)
        {

            OnSpeakButtonClicked(new EventArgs());
        }

        private void pbRepeat_Click(object sender, EventArgs e)
        {

            OnRepeatButtonClicked(new EventArgs());
        }

        private void pbConfirm_Click(object sender, EventArgs e)
        {

            OnConfirmButtonClicked(new EventArgs());
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            OnExitButtonClicked(new EventArgs());
        }

        #endregion
        #region private methods

        /// <summary>
        /// Highlights the button under the pointer. The matching MouseLeave restores the control's
        /// own BackColor rather than any earlier panel colour.
        /// </summary>
        private void panel_MouseEnter(object sender, System.EventArgs e)
        {
            Panel p = (Panel)sender;
            p.BackColor = System.Drawing.Color.Goldenrod;
        }

        private void panel_MouseLeave(object sender, System.EventArgs e)
        {
            Panel p = (Panel)sender;
            p.BackColor = this.BackColor;
        }

        /// <summary>
        /// When the pointer moves from a panel onto its picture box, the panel gets MouseLeave and
        /// drops the highlight. This handler recolours the parent panel so the whole button stays
        /// highlighted.
        /// </summary>
        private void pb_MouseEnter(object sender, System.EventArgs e)
        {
            Panel p = (Panel)((PictureBox)sender).Parent;
            p.BackColor = System.Drawing.Color.Goldenrod;
        }

        private void pb_MouseLeave(object sender, System.EventArgs e)
        {
            Panel p = (Panel)((PictureBox)sender).Parent;
            p.BackColor = this.BackColor;
        }

        /// <summary>
        /// Re-raises a press on any inner control as this control's own MouseDown, so subscribers
        /// see presses anywhere on the strip. The event args are passed unchanged, so Location is
        /// relative to the child that was pressed.
        /// </summary>
        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void pnlBorder_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Loops over this control's direct children, which is pnlBorder alone. The button panels
        /// inside it are not assigned here.
        /// </summary>
        private void NavigationWindow_BackColorChanged(object sender, EventArgs e)
        {
            foreach (Control c in Controls)
            {
                c.BackColor = this.BackColor;
            }

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container, which releases the ImageList and ToolTip. The base call
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationWindow));
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.pnlHome = new System.Windows.Forms.Panel();
            this.pbHome = new System.Windows.Forms.PictureBox();
            this.pnlExit = new System.Windows.Forms.Panel();
            this.pbExit = new System.Windows.Forms.PictureBox();
            this.pnlConfirm = new System.Windows.Forms.Panel();
            this.pbConfirm = new System.Windows.Forms.PictureBox();
            this.pnlRepeat = new System.Windows.Forms.Panel();
            this.pbRepeat = new System.Windows.Forms.PictureBox();
            this.pnlSpeak = new System.Windows.Forms.Panel();
            this.pbSpeak = new System.Windows.Forms.PictureBox();
            this.pnlPrevious = new System.Windows.Forms.Panel();
            this.pbPrevious = new System.Windows.Forms.PictureBox();
            this.pnlNext = new System.Windows.Forms.Panel();
            this.pbNext = new System.Windows.Forms.PictureBox();
            this.ilButtonDefaultImages = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBorder.SuspendLayout();
            this.pnlHome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHome)).BeginInit();
            this.pnlExit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).BeginInit();
            this.pnlConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfirm)).BeginInit();
            this.pnlRepeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRepeat)).BeginInit();
            this.pnlSpeak.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpeak)).BeginInit();
            this.pnlPrevious.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevious)).BeginInit();
            this.pnlNext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBorder
            // 
            this.pnlBorder.Controls.Add(this.pnlHome);
            this.pnlBorder.Controls.Add(this.pnlExit);
            this.pnlBorder.Controls.Add(this.pnlConfirm);
            this.pnlBorder.Controls.Add(this.pnlRepeat);
            this.pnlBorder.Controls.Add(this.pnlSpeak);
            this.pnlBorder.Controls.Add(this.pnlPrevious);
            this.pnlBorder.Controls.Add(this.pnlNext);
            this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBorder.Size = new System.Drawing.Size(329, 38);
            this.pnlBorder.TabIndex = 1;
            this.pnlBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBorder_Paint);
            this.pnlBorder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            // 
            // pnlHome
            // 
            this.pnlHome.Controls.Add(this.pbHome);
            this.pnlHome.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHome.Location = new System.Drawing.Point(239, 3);
            this.pnlHome.Name = "pnlHome";
            this.pnlHome.Size = new System.Drawing.Size(29, 32);
            this.pnlHome.TabIndex = 4;
            this.pnlHome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlHome.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlHome.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlHome.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbHome
            // 
            this.pbHome.Image = global::Fenvitra.Properties.Resources.Home;
            this.pbHome.Location = new System.Drawing.Point(0, 0);
            this.pbHome.Name = "pbHome";
            this.pbHome.Size = new System.Drawing.Size(27, 27);
            this.pbHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHome.TabIndex = 1;
            this.pbHome.TabStop = false;
            this.pbHome.Click += new System.EventHandler(this.pbHome_Click);
            this.pbHome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbHome.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbHome.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlExit
            // 
            this.pnlExit.Controls.Add(this.pbExit);
            this.pnlExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlExit.Location = new System.Drawing.Point(268, 3);
            this.pnlExit.Name = "pnlExit";
            this.pnlExit.Size = new System.Drawing.Size(29, 32);
            this.pnlExit.TabIndex = 8;
            this.pnlExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlExit.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlExit.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlExit.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbExit
            // 
            this.pbExit.Image = global::Fenvitra.Properties.Resources.Exit;
            this.pbExit.Location = new System.Drawing.Point(0, 0);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(27, 27);
            this.pbExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbExit.TabIndex = 1;
            this.pbExit.TabStop = false;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            this.pbExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbExit.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbExit.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlConfirm
            // 
            this.pnlConfirm.Controls.Add(this.pbConfirm);
            this.pnlConfirm.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlConfirm.Location = new System.Drawing.Point(90, 3);
            this.pnlConfirm.Name = "pnlConfirm";
            this.pnlConfirm.Size = new System.Drawing.Size(29, 32);
            this.pnlConfirm.TabIndex = 7;
            this.pnlConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlConfirm.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlConfirm.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlConfirm.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbConfirm
            // 
            this.pbConfirm.Image = global::Fenvitra.Properties.Resources.Check;
            this.pbConfirm.Location = new System.Drawing.Point(0, 0);
            this.pbConfirm.Name = "pbConfirm";
            this.pbConfirm.Size = new System.Drawing.Size(27, 27);
            this.pbConfirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbConfirm.TabIndex = 1;
            this.pbConfirm.TabStop = false;
            this.pbConfirm.Click += new System.EventHandler(this.pbConfirm_Click);
            this.pbConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbConfirm.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbConfirm.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlRepeat
            // 
            this.pnlRepeat.Controls.Add(this.pbRepeat);
            this.pnlRepeat.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRepeat.Location = new System.Drawing.Point(61, 3);
            this.pnlRepeat.Name = "pnlRepeat";
            this.pnlRepeat.Size = new System.Drawing.Size(29, 32);
            this.pnlRepeat.TabIndex = 6;
            this.pnlRepeat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlRepeat.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlRepeat.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlRepeat.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbRepeat
            // 
            this.pbRepeat.Image = global::Fenvitra.Properties.Resources.Undo;
            this.pbRepeat.Location = new System.Drawing.Point(0, 0);
            this.pbRepeat.Name = "pbRepeat";
            this.pbRepeat.Size = new System.Drawing.Size(27, 27);
            this.pbRepeat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbRepeat.TabIndex = 1;
            this.pbRepeat.TabStop = false;
            this.pbRepeat.Click += new System.EventHandler(this.pbRepeat_Click);
            this.pbRepeat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbRepeat.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbRepeat.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlSpeak
            // 
            this.pnlSpeak.Controls.Add(this.pbSpeak);
            this.pnlSpeak.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSpeak.Location = new System.Drawing.Point(32, 3);
            this.pnlSpeak.Name = "pnlSpeak";
            this.pnlSpeak.Size = new System.Drawing.Size(29, 32);
            this.pnlSpeak.TabIndex = 5;
            this.pnlSpeak.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlSpeak.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlSpeak.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlSpeak.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbSpeak
            // 
            this.pbSpeak.Image = global::Fenvitra.Properties.Resources.Winspeech;
            this.pbSpeak.Location = new System.Drawing.Point(0, 0);
            this.pbSpeak.Name = "pbSpeak";
            this.pbSpeak.Size = new System.Drawing.Size(27, 27);
            this.pbSpeak.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSpeak.TabIndex = 1;
            this.pbSpeak.TabStop = false;
            this.pbSpeak.Click += new System.EventHandler(this.pbSpeak_Click);
            this.pbSpeak.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbSpeak.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbSpeak.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlPrevious
            // 
            this.pnlPrevious.Controls.Add(this.pbPrevious);
            this.pnlPrevious.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPrevious.Location = new System.Drawing.Point(3, 3);
            this.pnlPrevious.Name = "pnlPrevious";
            this.pnlPrevious.Size = new System.Drawing.Size(29, 32);
            this.pnlPrevious.TabIndex = 3;
            this.pnlPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlPrevious.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlPrevious.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlPrevious.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbPrevious
            // 
            this.pbPrevious.Image = global::Fenvitra.Properties.Resources.Back;
            this.pbPrevious.Location = new System.Drawing.Point(0, 0);
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Size = new System.Drawing.Size(27, 27);
            this.pbPrevious.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPrevious.TabIndex = 1;
            this.pbPrevious.TabStop = false;
            this.pbPrevious.Click += new System.EventHandler(this.pbPrevious_Click);
            this.pbPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbPrevious.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbPrevious.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlNext
            // 
            this.pnlNext.Controls.Add(this.pbNext);
            this.pnlNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNext.Location = new System.Drawing.Point(297, 3);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(29, 32);
            this.pnlNext.TabIndex = 2;
            this.pnlNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pnlNext.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            this.pnlNext.MouseLeave += new System.EventHandler(this.panel_MouseLeave);
            this.pnlNext.Resize += new System.EventHandler(this.pnl_Resize);
            // 
            // pbNext
            // 
            this.pbNext.Image = global::Fenvitra.Properties.Resources.Forward;
            this.pbNext.Location = new System.Drawing.Point(0, 0);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(27, 27);
            this.pbNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNext.TabIndex = 1;
            this.pbNext.TabStop = false;
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
            this.pbNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.control_MouseDown);
            this.pbNext.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbNext.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // ilButtonDefaultImages
            // 
            this.ilButtonDefaultImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButtonDefaultImages.ImageStream")));
            this.ilButtonDefaultImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilButtonDefaultImages.Images.SetKeyName(0, "Up 100x100.png");
            this.ilButtonDefaultImages.Images.SetKeyName(1, "Back 100x100.png");
            this.ilButtonDefaultImages.Images.SetKeyName(2, "Down 100x100.png");
            this.ilButtonDefaultImages.Images.SetKeyName(3, "Forward 100x100.png");
            this.ilButtonDefaultImages.Images.SetKeyName(4, "Home 100x100.png");
            // 
            // NavigationWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBorder);
            this.Name = "NavigationWindow";
            this.Size = new System.Drawing.Size(329, 38);
            this.BackColorChanged += new System.EventHandler(this.NavigationWindow_BackColorChanged);
            this.DockChanged += new System.EventHandler(this.NavigationWindow_DockChanged);
            this.Resize += new System.EventHandler(this.NavigationWindow_Resize);
            this.pnlBorder.ResumeLayout(false);
            this.pnlHome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHome)).EndInit();
            this.pnlExit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).EndInit();
            this.pnlConfirm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbConfirm)).EndInit();
            this.pnlRepeat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRepeat)).EndInit();
            this.pnlSpeak.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSpeak)).EndInit();
            this.pnlPrevious.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevious)).EndInit();
            this.pnlNext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
