/*
 * Shows a puzzle picture and lets the player uncover it piece by piece, by mouse or by
 * configurable keys, with feedback through a speak service. The constructor loads the program
 * settings and the puzzle, shows the full image, then restores the saved window layout. After a
 * timed delay or a Forward/Confirm key, InitCoverPanels lays a row-major grid of panels over the
 * image. Clicking or confirming removes the active panel, and arrow-style keys cycle through the
 * panels still left. When the last one goes, the puzzle's feedback is spoken and the player can
 * replay or close. Most key handlers first wait for running speech to stop, using a DoEvents loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Fenvitra.Communication;

namespace Fenvitra.Puzzle
{
    public class frmShowPuzzle : Form
    {
        private Panel pnlImage;
        private PictureBox pbImage;
        private System.ComponentModel.IContainer components = null;
        private Timer tmrShowImage;
        public string PuzzleFilePath = "";
        public string SamiRecordedSoundsPath = "", FemaleSoundPath = "", MaleSoundPath = "", FormSettingsFile = "", SettingsFile = "";
        private string lastTalkedString = "";
        private BeepStyle lastBeepstyle = BeepStyle.NoBeep;

        /// <summary>
        /// The puzzle loaded in the constructor; its NoOfPuzzlePieces sets the grid and its
        /// Feedback is spoken at the end.
        /// </summary>
        private Puzzle currentPuzzle = new Puzzle();
        /// <summary>
        /// Panels still covering the image, in row-major order; a panel is removed from this list
        /// and from pnlImage when uncovered.
        /// </summary>
        private List<Panel> coverPanels = new List<Panel>();
        private Panel activePanel = null;
        private PuzzleSettings pgmSettings = new PuzzleSettings();
        private int imagePadding = 4;
        public System.Resources.ResourceManager resources;
        public WinSpeechService2 wsService;
        private string language;
        public SpeakService sService;
        /// <summary>
        /// True while the whole image is visible and no cover grid is in play; Forward and Confirm
        /// then build the grid instead of moving or uncovering.
        /// </summary>
        private bool beginningOfGame = true;

        public frmShowPuzzle(System.Resources.ResourceManager resources, string language, SpeakService speakService, string puzzleFilePath, string puzzleFile, string settingsFile, string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath, string formSettingsFile)
        {
            this.resources = resources;
            this.language = language;
            this.PuzzleFilePath = puzzleFile;
            this.SettingsFile = settingsFile;
            this.SamiRecordedSoundsPath = samiRecordedSoundsPath;
            this.FemaleSoundPath = femaleSoundPath;
            this.MaleSoundPath = maleSoundPath;
            this.FormSettingsFile = formSettingsFile;
            sService = speakService;
            // The speech service the speak service speaks through; its state is read below.
            wsService = speakService.WsService;
            InitializeComponent();

            pgmSettings.LoadSettings(settingsFile);
            currentPuzzle.LoadPuzzle(puzzleFile);
            InitPuzzle(currentPuzzle);
            Utilities.LoadFormSettings(formSettingsFile, this);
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
            this.components = new System.ComponentModel.Container();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.tmrShowImage = new System.Windows.Forms.Timer(this.components);
            this.pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.pbImage);
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(0, 0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(792, 531);
            this.pnlImage.TabIndex = 0;
            this.pnlImage.Resize += new System.EventHandler(this.pnlImage_Resize);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(12, 12);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(100, 50);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // tmrShowImage
            // 
            this.tmrShowImage.Tick += new System.EventHandler(this.tmrShowImage_Tick);
            // 
            // frmShowPuzzle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 531);
            this.Controls.Add(this.pnlImage);
            this.KeyPreview = true;
            this.Name = "frmShowPuzzle";
            this.Text = "frmShowPuzzle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShowPuzzle_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmShowPuzzle_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmShowPuzzle_KeyUp);
            this.pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Row count of the cover grid; together with GetNoOfCol it splits the piece count into
        /// rows times columns, e.g. 14 gives 2 rows of 7. Counts not listed, including 16 and 20,
        /// fall to 4 rows.
        /// </summary>
        private int GetNoOfRows(int noOfPuzzlePieces)
        {
            switch (noOfPuzzlePieces)
            {
                case 1: return 1;
                case 2: return 1;
                case 3: return 1;
                case 4: return 2;
                case 6: return 2;
                case 8: return 2;
                case 10: return 2;
                case 14: return 2;
                case 9: return 3;
                case 12: return 3;
                case 15: return 3;
                case 18: return 3;
                default: return 4;
            }
        }

        /// <summary>
        /// Column count matching GetNoOfRows; unlisted counts fall to 4 columns, so 20 becomes 4
        /// rows of 5.
        /// </summary>
        private int GetNoOfCol(int noOfPuzzlePieces)
        {
            switch (noOfPuzzlePieces)
            {
                case 1: return 1;
                case 2: return 2;
                case 3: return 3;
                case 4: return 2;
                case 6: return 3;
                case 8: return 4;
                case 9: return 3;
                case 10: return 5;
                case 12: return 4;
                case 14: return 7;
                case 15: return 5;
                case 16: return 4;
                case 18: return 6;
                case 20: return 5;
                default: return 4;
            }
        }

        /// <summary>
        /// Builds the grid over the area FitImage gives for the picture, so the panels line up with
        /// pbImage. Integer division can leave a few pixels uncovered at the right or bottom. It
        /// also stops the show timer, ends the beginning phase and makes the first panel active.
        /// Any exception is swallowed.
        /// </summary>
        public void InitCoverPanels(int noOfPuzzlePieces)
        {
            tmrShowImage.Enabled = false;
            beginningOfGame = false;
            try
            {
                coverPanels.Clear();
                int noOfCol = GetNoOfCol(noOfPuzzlePieces);
                int noOfRow = GetNoOfRows(noOfPuzzlePieces);
                Rectangle imageRect = Utilities.FitImage(new Rectangle(0, 0, pnlImage.Width, pnlImage.Height), pbImage.Image, true, imagePadding);
                int heightPanel = imageRect.Height / noOfRow;
                int widthPanel = imageRect.Width / noOfCol;
                int rowIndex = 0;
                int columnIndex = 0;
                for (int i = 0; i < noOfPuzzlePieces; i++)
                {
                    Panel pnl = new Panel();
                    pnl.Size = new Size(widthPanel, heightPanel);
                    pnl.Location = new Point(imageRect.Left + columnIndex * widthPanel, imageRect.Top + rowIndex * heightPanel);
                    // The original grid index, kept so pnlImage_Resize can find the cell again
                    // after other panels are gone.
                    pnl.Tag = i;
                    pnl.BorderStyle = BorderStyle.FixedSingle;
                    pnlImage.Controls.Add(pnl);
                    coverPanels.Add(pnl);
                    pnl.Click += new EventHandler(this.pnl_Click);
                    columnIndex++;
                    if (columnIndex >= noOfCol)
                    {
                        columnIndex = 0;
                        rowIndex++;
                    }
                }
                // Keeps the picture beneath the newly added panels so they hide it.
                pbImage.SendToBack();
                if (coverPanels.Count > 0) activePanel = coverPanels[0];
            }
            catch { }
        }

        /// <summary>
        /// Loads the image and fits it into the panel. If automatic flipping is on, it records the
        /// start time for tmrShowImage_Tick. Otherwise the image stays uncovered until Forward or
        /// Confirm is pressed. Load errors are swallowed.
        /// </summary>
        public void InitPuzzle(Puzzle puzzle)
        {
            try
            {
                pbImage.Image = Image.FromFile(puzzle.ImageFilename);
                pbImage.Bounds = Utilities.FitImage(new Rectangle(0, 0, pnlImage.Width, pnlImage.Height), pbImage.Image, true, imagePadding);
                if (pgmSettings.FlipImageAutomatically)
                {
                    start = DateTime.Now;
                    tmrShowImage.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles both mouse clicks and KeyConfirm. The index is taken before removal, so after
        /// Remove the same index names the following panel. Example: removing index 2 of 3 leaves 2
        /// panels, so i wraps to 0.
        /// </summary>
        private void pnl_Click(object sender, EventArgs e)
        {
            Panel pnl = (Panel)sender;
            pnlImage.Controls.Remove(pnl);
            int i = coverPanels.IndexOf(pnl);
            coverPanels.Remove(pnl);
            if (coverPanels.Count == 0) // game ended.
            {
                sService.Speak(currentPuzzle.Feedback, wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                // Blocks until the feedback has been spoken while still pumping messages, so the
                // play-again dialog does not cut the speech off.
                while (!wsService.speechDone)
                {
                    Application.DoEvents();
                }
                CustomMessageBox cmbMessageBox = new CustomMessageBox(resources, language, wsService);
                if (language == "nl-BE") cmbMessageBox.SamiTextFilename = "[" + SamiRecordedSoundsPath + "s_PlayAgain.wav]";
                if (cmbMessageBox.ShowDialog(resources.GetString("s_PlayAgain") + "?", CustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.Yes)
                {
                    // Replay shows the full image again; the next cover grid is built by the timer
                    // or a Forward/Confirm key.
                    beginningOfGame = true;
                    InitPuzzle(currentPuzzle);
                }
                else this.Close();
            }
            else // game active, switch to next panel.
            {
                if (!(i < coverPanels.Count)) i = 0;
                activePanel = coverPanels[i];
                // A blank utterance with the FirstInList beep style, used each time the active
                // panel changes.
                sService.Speak(" ", wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                Utilities.MoveMouseCursor(activePanel);
            }
        }

        /// <summary>
        /// While speech runs, the Control key always stops it and waits until it is done; other
        /// keys stop it only when allowBreakSpeech is set.
        /// </summary>
        private void frmShowPuzzle_KeyDown(object sender, KeyEventArgs e)
        {
            if (!wsService.speechDone)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.ControlKey)
                {
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }
                }
                else
                {
                    if (wsService.settings.allowBreakSpeech)
                    {
                        wsService.StopAll();
                        while (!wsService.speechDone)
                        {
                            Application.DoEvents();
                        }
                    }
                    else return;
                }
            }
        }

        /// <summary>
        /// All navigation happens on key release. Running speech is first stopped and waited out,
        /// unless speech breaking is not allowed for a non-Control key under active speech. In that
        /// case the key is ignored.
        /// </summary>
        private void frmShowPuzzle_KeyUp(object sender, KeyEventArgs e)
        {
            if (!wsService.speechDone)
            {
                if (e.KeyCode != System.Windows.Forms.Keys.ControlKey && wsService.settings.ActiveSpeech)
                {
                    if (wsService.settings.allowBreakSpeech)
                    {
                        wsService.StopAll();
                        while (!wsService.speechDone)
                        {
                            Application.DoEvents();
                        }
                    }
                    else return;
                }
                else
                {
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }
                }
            }
            int i;
            if (e.KeyCode == pgmSettings.KeyUp)
            {
                if (coverPanels.Count == 0) return;
                // Moves to the previous panel, wrapping from the first to the last.
                if (activePanel == null) activePanel = coverPanels[0];
                else
                {
                    i = coverPanels.IndexOf(activePanel);
                    i--;
                    if (i < 0) i = coverPanels.Count - 1;
                    activePanel = coverPanels[i];
                }
                sService.Speak(" ", wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                Utilities.MoveMouseCursor(activePanel);
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                // The key configured as KeyDown closes the form rather than moving down.
                Close();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat)
            {
                sService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                // At the start this covers the image early, which also cancels the pending timer.
                // Later it moves to the next panel, wrapping to the first.
                if (beginningOfGame) InitCoverPanels(currentPuzzle.NoOfPuzzlePieces);
                else
                {
                    if (coverPanels.Count == 0) return;
                    if (activePanel == null) activePanel = coverPanels[0];
                    else
                    {
                        i = coverPanels.IndexOf(activePanel);
                        i++;
                        if (!(i < coverPanels.Count)) i = 0;
                        activePanel = coverPanels[i];
                    }
                    sService.Speak(" ", wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                    Utilities.MoveMouseCursor(activePanel);
                }
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm)
            {
                if (beginningOfGame) InitCoverPanels(currentPuzzle.NoOfPuzzlePieces);
                else if (activePanel != null) pnl_Click(activePanel, new EventArgs());
            }
        }


        /// <summary>
        /// Refits the picture, then puts each remaining panel back into its original cell from its
        /// Tag. For example, Tag 5 with 3 columns gives row 1, column 2, so removed panels leave
        /// gaps in place.
        /// </summary>
        private void pnlImage_Resize(object sender, EventArgs e)
        {
            pbImage.Bounds = Utilities.FitImage(new Rectangle(0, 0, pnlImage.Width, pnlImage.Height), pbImage.Image, true, imagePadding);
            if (coverPanels.Count == 0) return;
            int noOfCol = GetNoOfCol(currentPuzzle.NoOfPuzzlePieces);
            int noOfRow = GetNoOfRows(currentPuzzle.NoOfPuzzlePieces);
            Rectangle imageRect = Utilities.FitImage(new Rectangle(0, 0, pnlImage.Width, pnlImage.Height), pbImage.Image, true, imagePadding);
            int heightPanel = imageRect.Height / noOfRow;
            int widthPanel = imageRect.Width / noOfCol;
            int rowIndex, columnIndex;
            foreach (Panel pnl in coverPanels)
            {
                rowIndex = (int)pnl.Tag / noOfCol;
                columnIndex = (int)pnl.Tag % noOfCol;
                pnl.Size = new Size(widthPanel, heightPanel);
                pnl.Location = new Point(imageRect.Left + columnIndex * widthPanel, imageRect.Top + rowIndex * heightPanel);
            }
        }

        /// <summary>
        /// Time the uncovered image was first shown; tmrShowImage_Tick compares against it.
        /// </summary>
        DateTime start;
        /// <summary>
        /// Checks on each tick whether ShowImageInterval milliseconds have passed since start. With
        /// 3000, the first tick after three seconds stops the timer and covers the image.
        /// </summary>
        private void tmrShowImage_Tick(object sender, EventArgs e)
        {
            if (DateTime.Now.AddMilliseconds(-pgmSettings.ShowImageInterval) > start)
            {
                tmrShowImage.Enabled = false;
                this.InitCoverPanels(currentPuzzle.NoOfPuzzlePieces);
            }
        }

        /// <summary>
        /// Saves the window layout so the constructor's LoadFormSettings can restore it next time.
        /// </summary>
        private void frmShowPuzzle_FormClosing(object sender, FormClosingEventArgs e)
        {
            Utilities.SaveFormSettings(FormSettingsFile, this);
        }


    }
}
