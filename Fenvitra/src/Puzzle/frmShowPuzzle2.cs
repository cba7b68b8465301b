/*
 * Shows a puzzle picture and then covers it with a grid of panels that the player removes one at a
 * time, by clicking, by configured keys or by navigation buttons. The constructor loads settings,
 * saved form layout and the puzzle, then InitPuzzle shows the image and may start a timer.
 * InitCoverPanels builds the grid either when that timer runs out or on a forward, confirm or
 * previous action while beginningOfGame is true. coverPanels and ActivePanel hold the grid and its
 * selection for every handler. When the last panel goes, the feedback is spoken and the player is
 * asked to play again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Fenvitra.WinSpeech.Communication;
using System.Drawing.Text;

namespace Fenvitra.Puzzle
{
    public class frmShowPuzzle2 : Form
    {
        /// <summary>
        /// Hosts both the picture box and the cover panels, so the panels are positioned in its
        /// client coordinates.
        /// </summary>
        private Panel pnlImage;
        private PictureBox pbImage;
        private Timer tmrShowImage;
        private NavigationWindow navigationWindow1;

        private IContainer components = null;

        public string PuzzleFilePath = "";
        public string SamiRecordedSoundsPath = "";
        public string FemaleSoundPath = "";
        public string MaleSoundPath = "";
        public string FormSettingsPath = "";
        public string SettingsFile = "";

        /// <summary>
        /// Supplies the image file name, the piece count and the feedback text used by the rest of
        /// the form.
        /// </summary>
        private Puzzle currentPuzzle = new Puzzle();
        /// <summary>
        /// Panels still covering the image, in grid order. Each panel's Tag keeps its original grid
        /// index, so after removals a list index and a Tag differ, and layout code must use the
        /// Tag.
        /// </summary>
        private List<Panel> coverPanels = new List<Panel>();

        private Panel activePanel = null;
        /// <summary>
        /// Moving the selection restores the old panel's flat border and gives the new one a raised
        /// border. Null is allowed and clears the selection.
        /// </summary>
        private Panel ActivePanel
        {
            get { return activePanel; }
            set 
            {
                if (activePanel != null)
                    activePanel.BorderStyle = BorderStyle.FixedSingle;
                activePanel = value;
                if (activePanel != null)
                    activePanel.BorderStyle = BorderStyle.Fixed3D;
            }
        }

        private PuzzleSettings pgmSettings = new PuzzleSettings();

        /// <summary>
        /// Used in every FitImage call, so the picture box and the grid always get the same
        /// rectangle.
        /// </summary>
        private int imagePadding = 4;

        /// <summary>
        /// True while the picture is shown uncovered. Forward, confirm and previous then build the
        /// grid instead of moving the selection. InitCoverPanels clears it and choosing to play
        /// again sets it back.
        /// </summary>
        private bool beginningOfGame = true;

        /// <summary>
        /// Set on every KeyDown and consumed by MoveMouseCursor, so the pointer follows the
        /// selection only after keyboard input.
        /// </summary>
        private bool moveMouseCursor = false;

        public ResourceManager resources;
        public WinSpeechPipeServerService wsService;
        private string language;
        
        public SpeakService2 speakService;
        /// <summary>
        /// Time the picture was shown; the timer measures ShowImageInterval from here.
        /// </summary>
        private DateTime start;

        /// <summary>
        /// Last cover panel that lost focus. The navigation buttons refocus it before acting,
        /// because clicking a button takes the focus away.
        /// </summary>
        private Control lastActiveControl = null;

        /// <summary>
        /// InitializeComponent must run before anything touches the controls, and settings are
        /// loaded before InitPuzzle because it reads FlipImageAutomatically. Saved form settings
        /// are applied before the image is fitted into pnlImage.
        /// </summary>
        public frmShowPuzzle2(ResourceManager resources, string language, WinSpeechPipeServerService wsService, string puzzleFilePath, string puzzleFile, string settingsFile, string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath, string formSettingsPath)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            PuzzleFilePath = puzzleFile;
            SettingsFile = settingsFile;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            FormSettingsPath = formSettingsPath;
            
            InitializeComponent();

            speakService = new SpeakService2(wsService, resources, language);

            pgmSettings.LoadSettings(settingsFile);
            navigationWindow1.Visible = pgmSettings.ShowNavigationWindow;

            // laster inn tidligere instillinger for formen
            Utilities.LoadFormSettings(FormSettingsPath + "Puzzle" + this.Name + ".dat", this);

            currentPuzzle.LoadPuzzle(puzzleFile);

            InitPuzzle(currentPuzzle);

            SetStrings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResources = new ComponentResourceManager(typeof(frmShowPuzzle2));
            this.pnlImage = new Panel();
            this.pbImage = new PictureBox();
            this.tmrShowImage = new Timer(this.components);
            this.navigationWindow1 = new NavigationWindow();
            this.pnlImage.SuspendLayout();
            ((ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.pbImage);
            this.pnlImage.Dock = DockStyle.Fill;
            this.pnlImage.Location = new Point(0, 0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new Size(792, 463);
            this.pnlImage.TabIndex = 0;
            this.pnlImage.Resize += new EventHandler(this.pnlImage_Resize);
            // 
            // pbImage
            // 
            this.pbImage.Location = new Point(12, 12);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(100, 50);
            this.pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // tmrShowImage
            // 
            this.tmrShowImage.Tick += new EventHandler(this.tmrShowImage_Tick);
            // 
            // navigationWindow1
            // 
            this.navigationWindow1.ConfirmButtonTooltip = "";
            this.navigationWindow1.Dock = DockStyle.Bottom;
            this.navigationWindow1.ExitButtonTooltip = "";
            this.navigationWindow1.HomeButtonTooltip = "";
            this.navigationWindow1.Location = new Point(0, 463);
            this.navigationWindow1.Margin = new Padding(6, 5, 6, 5);
            this.navigationWindow1.Name = "navigationWindow1";
            this.navigationWindow1.NextButtonTooltip = "";
            this.navigationWindow1.PreviousButtonTooltip = "";
            this.navigationWindow1.RepeatButtonTooltip = "";
            this.navigationWindow1.ShowConfirmButton = true;
            this.navigationWindow1.ShowExitButton = true;
            this.navigationWindow1.ShowHomeButton = false;
            this.navigationWindow1.ShowNextButton = true;
            this.navigationWindow1.ShowPreviousButton = true;
            this.navigationWindow1.ShowRepeatButton = false;
            this.navigationWindow1.ShowSpeakButton = false;
            this.navigationWindow1.Size = new Size(792, 68);
            this.navigationWindow1.SpeakButtonTooltip = "";
            this.navigationWindow1.TabIndex = 7;
            this.navigationWindow1.PreviousButtonClicked += new NavigationWindow.PreviousButtonClickedHandler(this.navigationWindow1_PreviousButtonClicked);
            this.navigationWindow1.ConfirmButtonClicked += new NavigationWindow.ConfirmButtonClickedHandler(this.navigationWindow1_ConfirmButtonClicked);
            this.navigationWindow1.ExitButtonClicked += new NavigationWindow.ExitButtonClickedHandler(this.navigationWindow1_ExitButtonClicked);
            this.navigationWindow1.NextButtonClicked += new NavigationWindow.NextButtonClickedHandler(this.navigationWindow1_NextButtonClicked);
            this.navigationWindow1.MouseDown += new MouseEventHandler(this.navigationWindow1_MouseDown);
            // 
            // frmShowPuzzle2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 531);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.navigationWindow1);
            this.Icon = ((Icon)(componentResources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmShowPuzzle2";
            this.Text = "frmShowPuzzle";
            this.FormClosing += new FormClosingEventHandler(this.frmShowPuzzle2_FormClosing);
            this.KeyDown += new KeyEventHandler(this.frmShowPuzzle_KeyDown);
            this.KeyUp += new KeyEventHandler(this.frmShowPuzzle_KeyUp);
            this.pnlImage.ResumeLayout(false);
            ((ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetStrings()
        {
            this.Text = resources.GetString("s_Puzzle");
            this.navigationWindow1.PreviousButtonTooltip = resources.GetString("s_Back");
            this.navigationWindow1.SpeakButtonTooltip = resources.GetString("s_Speak");
            this.navigationWindow1.RepeatButtonTooltip = resources.GetString("s_Repeat2");
            this.navigationWindow1.HomeButtonTooltip = resources.GetString("s_ToTheBeginning");
            this.navigationWindow1.ExitButtonTooltip = resources.GetString("s_Stop");
            // capital first letter
            string nextString = resources.GetString("s_Next");
            // A one-character string is left as it is; longer strings get an upper-case first
            // letter, e.g. "next" becomes "Next".
            if (nextString.Length > 1)
                nextString = nextString[0].ToString().ToUpper() + nextString.Substring(1);
            this.navigationWindow1.NextButtonTooltip = nextString;
        }

        /// <summary>
        /// Row count paired with GetNoOfCol. For example, 12 pieces give 3 rows of 4 and 14 give 2
        /// rows of 7. Unlisted counts get 4 rows: 16 becomes 4×4, while 5 also gets 4 rows and 4
        /// columns, so only the first row and one cell of the second are filled.
        /// </summary>
        private int GetNoOfRows(int noOfPuzzlePieces)
        {
            switch (noOfPuzzlePieces)
            {
                case 1:
                case 2:
                case 3: 
                    return 1;
                case 4:
                case 6:
                case 8:
                case 10:
                case 14: 
                    return 2;
                case 9:
                case 12:
                case 15:
                case 18: 
                    return 3;
                case 19:
                case 20: 
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Column count matching GetNoOfRows. For example, 18 pieces give 6 columns over 3 rows and
        /// 20 give 5 columns over 4 rows. Unlisted counts get 4 columns.
        /// </summary>
        private int GetNoOfCol(int noOfPuzzlePieces)
        {
            switch (noOfPuzzlePieces)
            {
                case 1: 
                    return 1;
                case 2:
                case 4: 
                    return 2;
                case 3:
                case 6:
                case 9: 
                    return 3;
                case 8:
                case 12:
                case 16: 
                    return 4;
                case 10:
                case 15:
                case 20: 
                    return 5;
                case 14:
                    return 7;
                case 18:
                    return 6;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Stops the timer and ends the uncovered phase before building. If an exception occurs, it
        /// is swallowed and the panels added so far stay.
        /// </summary>
        public void InitCoverPanels(int noOfPuzzlePieces)
        {
            this.tmrShowImage.Enabled = false;
            beginningOfGame = false;

            try
            {
                this.coverPanels.Clear();

                int noOfCol = GetNoOfCol(noOfPuzzlePieces);
                int noOfRows = GetNoOfRows(noOfPuzzlePieces);
                // Same arguments as the picture box bounds, so the grid lines up with the drawn
                // picture.
                Rectangle imageRectScreen = Utilities.FitImage(new Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height), this.pbImage.Image, true, this.imagePadding);
                // Integer division truncates. A 600×400 rectangle with 3 rows and 4 columns gives
                // 150×133 panels, leaving one pixel row at the bottom uncovered.
                int panelHeight = imageRectScreen.Height / noOfRows;
                int panelWidth = imageRectScreen.Width / noOfCol;

                int currentRow = 0;
                int currentCol = 0;
                for (int i = 0; i < noOfPuzzlePieces; i++)
                {
                    Panel newPanel = new Panel();
                    
                    newPanel.Size = new Size(panelWidth, panelHeight);
                    newPanel.Location = new Point(imageRectScreen.Left + currentCol * panelWidth, imageRectScreen.Top + currentRow * panelHeight);
                    // The grid index is stored so that pnlImage_Resize can recompute row and
                    // column after panels are removed.
                    newPanel.Tag = i;
                    newPanel.Enter += new EventHandler(this.pnlEnter);
                    newPanel.Leave += new EventHandler(this.pnlLeave);
                    
                    newPanel.BorderStyle = BorderStyle.FixedSingle;

                    this.pnlImage.Controls.Add(newPanel);
                    this.coverPanels.Add(newPanel);

                    newPanel.Click += new EventHandler(this.pnl_Click);

                    // Fills row by row, wrapping to the next row after noOfCol panels.
                    currentCol = currentCol + 1;
                    if (currentCol >= noOfCol)
                    {
                        currentCol = 0;
                        currentRow = currentRow + 1;
                    }
                }

                // Panels added later sit behind the picture box in the z-order, so the picture box
                // is sent back for the panels to cover it.
                this.pbImage.SendToBack();

                if (coverPanels.Count > 0)
                    ActivePanel = coverPanels[0];
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Loads and fits the image. Without automatic flipping, the grid waits for a forward,
        /// confirm or previous action. A failure, such as an unreadable file, is swallowed and
        /// leaves the previous image state.
        /// </summary>
        public void InitPuzzle(Puzzle puzzle)
        {
            try
            {
                this.pbImage.Image = Image.FromFile(puzzle.ImageFilename);

                this.pbImage.Bounds = Utilities.FitImage(new Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height), this.pbImage.Image, true, this.imagePadding);

                if (pgmSettings.FlipImageAutomatically)
                {
                    start = DateTime.Now;
                    this.tmrShowImage.Enabled = true;
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Removes the panel from both pnlImage and the list. The index is read before removal, so
        /// the panel that slides into that slot becomes active. Example: with 3 panels left,
        /// removing index 2 leaves i=2 ≥ 2, so the selection wraps to index 0.
        /// </summary>
        private void pnl_Click(object sender, EventArgs e)
        {
            Panel pnlToRemove = (Panel)sender;

            this.pnlImage.Controls.Remove(pnlToRemove);
            int i = this.coverPanels.IndexOf(pnlToRemove);
            this.coverPanels.Remove(pnlToRemove);

            if (this.coverPanels.Count == 0)
            {
                this.speakService.Speak(this.currentPuzzle.Feedback, WinSpeech.Enums.WinSpeechMessageTypeEnums.Text, BeepStyle.FirstInList);
                // Blocks while pumping messages until speech ends, so the dialog does not appear
                // while feedback is still playing.
                while (!wsService.speechDone) { Application.DoEvents(); }

                CustomMessageBox2 cmb = new CustomMessageBox2(resources, language, wsService);
                // Only for this language, the dialog gets a bracketed recorded sound file name.
                if (language == "nl-BE")
                    cmb.SamiTextFilename = "[" + SamiRecordedSoundsPath + "s_PlayAgain.wav]";
                
                if (cmb.ShowDialog(resources.GetString("s_PlayAgain") + "?", CustomMessageBox2.CustomMessageBoxButtons.YESNO) == DialogResult.Yes)
                {
                    // All panels are already gone, so replay only needs the uncovered phase back
                    // and the image reloaded.
                    beginningOfGame = true;
                    InitPuzzle(currentPuzzle);
                }
                else
                    this.Close();
            }
            else
            {
                if (i >= this.coverPanels.Count)
                    i = 0;
                ActivePanel = this.coverPanels[i];

                // The same call follows every selection change in this form.
                this.speakService.Speak(" ", WinSpeech.Enums.WinSpeechMessageTypeEnums.Text, BeepStyle.FirstInList);
                MoveMouseCursor(ActivePanel);
            }
        }

        /// <summary>
        /// Moves the pointer only when the last input was a key, and resets the flag either way.
        /// </summary>
        private void MoveMouseCursor(Control control)
        {
            if (moveMouseCursor)
                Utilities.MoveMouseCursor(control);

            moveMouseCursor = false;
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused panel. Speech is interrupted only
        /// for Ctrl or when breaking speech is allowed, and the loop waits until it has stopped.
        /// </summary>
        private void frmShowPuzzle_KeyDown(object sender, KeyEventArgs e)
        {
            moveMouseCursor = true;

            // stop speaking if any key is pressed
            if (!wsService.speechDone)
            {
                if (e.KeyCode == Keys.ControlKey || wsService.settings.allowBreakSpeech)
                {
                    wsService.StopAll();
                    while (!wsService.speechDone) { Application.DoEvents(); }
                }
            }
        }

        /// <summary>
        /// While speech plays, the key is ignored unless it is Ctrl, active speech is off, or
        /// breaking is allowed. In those cases speech is stopped and waited for before the key is
        /// handled.
        /// </summary>
        private void frmShowPuzzle_KeyUp(object sender, KeyEventArgs e)
        {
            // stop speaking if any key is pressed
            if (!wsService.speechDone)
            {
                if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech && !wsService.settings.allowBreakSpeech)
                    return;

                wsService.StopAll();
                while (!wsService.speechDone) { Application.DoEvents(); }
            }

            if (e.KeyCode == this.pgmSettings.KeyUp)
            {
                // Does nothing once all panels are removed.
                if (coverPanels.Count == 0)
                    return;
                if (ActivePanel == null)
                    ActivePanel = coverPanels[0];
                else
                {
                    int indexPanel = coverPanels.IndexOf(ActivePanel);
                    // Steps back with wrap-around: with 5 panels, index 0 becomes 4.
                    indexPanel = indexPanel - 1;
                    if (indexPanel < 0)
                        indexPanel = coverPanels.Count - 1;
                    ActivePanel = coverPanels[indexPanel];
                }

                this.speakService.Speak(" ", WinSpeech.Enums.WinSpeechMessageTypeEnums.Text, BeepStyle.FirstInList);
                MoveMouseCursor(ActivePanel);
            }
            else if (e.KeyCode == this.pgmSettings.KeyDown)
            {
                // The configured "down" key ends the game.
                this.Close();
            }
            else if (e.KeyCode == this.pgmSettings.KeyRepeat)
            {
                this.speakService.SpeakLatest();
            }
            else if (e.KeyCode == this.pgmSettings.KeyForward)
            {
                // In the uncovered phase, forward builds the grid instead of moving the selection.
                if (beginningOfGame)
                {
                    InitCoverPanels(this.currentPuzzle.NoOfPuzzlePieces);
                }
                else
                {
                    if (coverPanels.Count == 0)
                        return;
                    if (ActivePanel == null)
                        ActivePanel = coverPanels[0];
                    else
                    {
                        int indexPanel = coverPanels.IndexOf(ActivePanel);
                        // Steps forward with wrap-around: with 5 panels, index 4 becomes 0.
                        indexPanel = indexPanel + 1;
                        if (indexPanel >= coverPanels.Count)
                            indexPanel = 0;
                        ActivePanel = coverPanels[indexPanel];
                    }

                    this.speakService.Speak(" ", WinSpeech.Enums.WinSpeechMessageTypeEnums.Text, BeepStyle.FirstInList);
                    MoveMouseCursor(ActivePanel);
                }
            }
            else if (e.KeyCode == this.pgmSettings.KeyConfirm)
            {
                if (beginningOfGame)
                {
                    InitCoverPanels(this.currentPuzzle.NoOfPuzzlePieces);
                }
                else if (ActivePanel != null)
                    pnl_Click(ActivePanel, new EventArgs());
            }
        }

        /// <summary>
        /// Refits the picture and then repositions each remaining panel from its Tag, so removed
        /// panels leave gaps rather than shifting others. Example: Tag 7 with 4 columns is row 1,
        /// column 3.
        /// </summary>
        private void pnlImage_Resize(object sender, EventArgs e)
        {
            this.pbImage.Bounds = Utilities.FitImage(new Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height), this.pbImage.Image, true, this.imagePadding);

            if (this.coverPanels.Count == 0)
                return;

            int noOfCol = GetNoOfCol(currentPuzzle.NoOfPuzzlePieces);
            int noOfRows = GetNoOfRows(currentPuzzle.NoOfPuzzlePieces);
            Rectangle imageRectScreen = Utilities.FitImage(new Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height), this.pbImage.Image, true, this.imagePadding);
            int panelHeight = imageRectScreen.Height / noOfRows;
            int panelWidth = imageRectScreen.Width / noOfCol;

            int row, col;
            foreach(Panel pnl in this.coverPanels)
            {
                row = (int)pnl.Tag / noOfCol;
                col = (int)pnl.Tag % noOfCol;
                pnl.Size = new Size(panelWidth, panelHeight);
                pnl.Location = new Point(imageRectScreen.Left + col * pnl.Width, (imageRectScreen.Top + row * pnl.Height));
            }
        }

        private void tmrShowImage_Tick(object sender, EventArgs e)
        {
            // Uses the Timer's default 100 ms interval since none is set. The grid appears on the
            // first tick after ShowImageInterval milliseconds have passed since start.
            if (DateTime.Now.AddMilliseconds(-pgmSettings.ShowImageInterval) > start)
            {
                this.tmrShowImage.Enabled = false;
                InitCoverPanels(currentPuzzle.NoOfPuzzlePieces);
            }
        }

        private void frmShowPuzzle2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // lagrer instillinger for formen
            Utilities.SaveFormSettings(FormSettingsPath + "Puzzle" + this.Name + ".dat", this);
        }

        private void navigationWindow1_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the navigation bar cuts off speech before its button handler runs.
            wsService.StopAll();
        }

        /// <summary>
        /// Mirrors the KeyUp back-key branch, but skips the speech gating and does not move the
        /// pointer.
        /// </summary>
        private void navigationWindow1_PreviousButtonClicked(object sender, EventArgs e)
        {
            if (lastActiveControl != null)
                lastActiveControl.Focus();

            if (beginningOfGame)
            {
                InitCoverPanels(this.currentPuzzle.NoOfPuzzlePieces);
            }
            else
            {
                if (coverPanels.Count == 0)
                    return;
                if (ActivePanel == null)
                    ActivePanel = coverPanels[0];
                else
                {
                    int indexPanel = coverPanels.IndexOf(ActivePanel);
                    indexPanel = indexPanel - 1;
                    if (indexPanel < 0)
                        indexPanel = coverPanels.Count - 1;
                    ActivePanel = coverPanels[indexPanel];
                }

                this.speakService.Speak(" ", WinSpeech.Enums.WinSpeechMessageTypeEnums.Text, BeepStyle.FirstInList);
            }
        }

        private void navigationWindow1_ConfirmButtonClicked(object sender, EventArgs e)
        {
            if (lastActiveControl != null)
                lastActiveControl.Focus();

            // Routed through KeyUp with the configured key, so the button gets the same speech
            // gating and phase handling as the keyboard.
            frmShowPuzzle_KeyUp(lastActiveControl, new KeyEventArgs(this.pgmSettings.KeyConfirm));
        }

        private void navigationWindow1_ExitButtonClicked(object sender, EventArgs e)
        {
            if (lastActiveControl != null)
                lastActiveControl.Focus();

            // Reuses the configured "down" key path, which closes the form.
            frmShowPuzzle_KeyUp(lastActiveControl, new KeyEventArgs(this.pgmSettings.KeyDown));
        }

        private void navigationWindow1_NextButtonClicked(object sender, EventArgs e)
        {
            if (lastActiveControl != null)
                lastActiveControl.Focus();

            // Reuses the forward-key path, which starts the game or moves the selection forward.
            frmShowPuzzle_KeyUp(lastActiveControl, new KeyEventArgs(this.pgmSettings.KeyForward));
        }

        private void pnlLeave(object sender, EventArgs e)
        {
            // Resets the border directly, independently of the ActivePanel setter, and records the
            // panel for the navigation buttons to refocus.
            lastActiveControl = (Control)sender;
            ((Panel)sender).BorderStyle = BorderStyle.FixedSingle;
        }

        private void pnlEnter(object sender, EventArgs e)
        {
            ((Panel)sender).BorderStyle = BorderStyle.Fixed3D;
        }
    }
}
