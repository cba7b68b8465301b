/*
 * Records speech into one wav file, plays it back at a chosen speed, and lets the user open
 * another wav file or save a copy of the take. KeyUp uses pgmState to decide what F2 to F5 do, and
 * the navigation buttons feed it synthetic key events, while the Open and Save buttons act on
 * their own. StartRecording, StopRecording and ListenToRecording move between the three states and
 * share isRecording, hasRecording and ParrotDefaultFile. Two timers poll the player: tmrListening
 * refreshes the labels during a take, and tmrPlaying follows playback and ends the DoEvents waits
 * in KeyUp. Settings are loaded in the constructor and saved when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;
using Fenvitra.Mail;
using Fenvitra.Media;

namespace Fenvitra.Parrot
{
    /// <summary>
    /// Main recorder window. Every action is reached through KeyUp: the F-keys and the navigation
    /// buttons, which fake F-key presses. What a key does depends on pgmState.
    /// </summary>
    public class frmMainParrotWindow2 : Form
    {
        /// <summary>
        /// BeforeRecording is the start state. StartRecording sets Recording. StopRecording and a
        /// confirmed Open set AfterRecording, and F4 in AfterRecording goes back to
        /// BeforeRecording.
        /// </summary>
        public enum ProgramState { BeforeRecording, Recording, AfterRecording };
        public ResourceManager resources;
        public ParrotSettings pgmSettings = new ParrotSettings();
        public WinSpeechPipeServerService wsService;
        private string language;
        private SpeakService2 speakService;
        /// <summary>
        /// These paths are static, so each new window overwrites the values seen by every other
        /// instance.
        /// </summary>
        public static string SystemPath;
        public static string ParrotFilePath;
        public static string WavFilePath;
        public static string SettingsFilename;
        private string ParrotDefaultFile;
        private ProgramState pgmState = ProgramState.BeforeRecording;
        private Label lblSpeed;
        private OpenFileDialog ofd;
        private Timer tmrPlaying;
        private Button btnOpen;
        private Label lblLength;
        private TrackBar tbSpeed;
        private SaveFileDialog sfd;
        private Button btnSave;
        private ProgressBar pbLength;
        private Label lblStatus;
        private Timer tmrListening;
        /// <summary>
        /// GetStatus results are compared with the literal strings "playing" and "recording", so
        /// any other status takes the default or else branches below.
        /// </summary>
        private MPlayer player = new MPlayer();
        /// <summary>
        /// ListenToRecording does nothing until this is true. StopRecording and a successful Open
        /// set it.
        /// </summary>
        private bool isRecording = false;
        /// <summary>
        /// ListenToRecording plays nothing until this is true. StopRecording and a confirmed Open
        /// set it, and no shown code clears it.
        /// </summary>
        private bool hasRecording = false;
        private NavigationWindow navigationWindow1;
        private IContainer components = null;

        /// <summary>
        /// Settings are loaded before the controls exist and applied to them after
        /// InitializeComponent. SetStrings runs after the slider is set, so the label shows the
        /// loaded speed.
        /// </summary>
        public frmMainParrotWindow2(ResourceManager resources, string language, WinSpeechPipeServerService wsService, string wavFilePath, string parrotFilePath, string settingsFilename)
        {
            WavFilePath = wavFilePath;
            SettingsFilename = settingsFilename;
            this.wsService = wsService;
            this.resources = resources;
            this.language = language;
            pgmSettings.LoadSettings(settingsFilename);
            InitializeComponent();

            speakService = new SpeakService2(wsService, resources, language);
            ParrotFilePath = parrotFilePath;

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(ParrotFilePath))
                Directory.CreateDirectory(ParrotFilePath);

            // ParrotFilePath is joined by plain concatenation, so it must end with a path
            // separator. Every recording overwrites this one file, and Save copies from it.
            ParrotDefaultFile = ParrotFilePath + "rec000.wav";
            // Both dialogs share the filter and start in the recordings folder. RestoreDirectory
            // is set in the designer.
            sfd.Filter = resources.GetString("s_FormatWav");
            sfd.InitialDirectory = ParrotFilePath;
            ofd.Filter = sfd.Filter;
            ofd.InitialDirectory = sfd.InitialDirectory;
            navigationWindow1.Visible = pgmSettings.ShowNavigationWindow;
            // The slider starts at the saved speed (120 percent is only the designer's value).
            tbSpeed.Value = Convert.ToInt32(pgmSettings.SpeedFactor * 100);

            // For example, a saved SpeedFactor of 0.8 sets the slider to 80, and the label then
            // reads "<s_SpeedSpeech>: 80%".
            SetStrings();
            // Prepares the player for a new recording. StartRecording calls OpenNew again before
            // each take.
            player.OpenNew();
        }

        private void SetStrings()
        {
            // sets all strings into the current language
            this.Text = resources.GetString("s_Parrot");
            lblSpeed.Text = resources.GetString("s_SpeedSpeech") + ": " + tbSpeed.Value + "%";
            lblLength.Text = resources.GetString("s_K_TimePlay") + " ";
            btnOpen.Text = resources.GetString("s_Open");
            btnSave.Text = resources.GetString("s_Save");
            lblStatus.Text = resources.GetString("s_Status") + ":";

            // Texts change width with the language. The label is AutoSize, so it is measured only
            // after its text is set.
            SetComponentSizes();
        }

        /// <summary>
        /// Called only from SetStrings, so resizing the form does not reflow the trackbar.
        /// </summary>
        private void SetComponentSizes()
        {
            // Places the trackbar 8 px right of the speed label and stretches it to 8 px short of
            // the form edge.
            tbSpeed.Left = lblSpeed.Left + lblSpeed.Width + 8;
            // The calculation uses this.Width, the outer width, not ClientSize. With lblSpeed at
            // Left 15 and Width 127, Left becomes 15 + 127 + 8 = 150. A form Width of 579 then
            // gives 579 - 150 - 8 = 421.
            tbSpeed.Width = this.Width - tbSpeed.Left - 8;
        }

        /// <summary>
        /// Ticks every 50 ms between StartRecording and StopRecording. The status text is rebuilt
        /// on each tick, and any status other than playing or recording leaves only
        /// "&lt;s_Status&gt;: ".
        /// </summary>
        private void tmrListening_Tick(object sender, EventArgs e)
        {
            lblLength.Text = resources.GetString("s_K_TimePlay") + " " + player.GetLength().ToString();
            lblStatus.Text = resources.GetString("s_Status") + ": ";
            // Any other status adds no text.
            switch (player.GetStatus())
            {
                case "playing":
                    lblStatus.Text += resources.GetString("s_Playing").ToLower();
                    break;
                case "recording":
                    lblStatus.Text += resources.GetString("s_Record1").ToLower();
                    break;
            }
            // Repaints at once instead of waiting for the message loop.
            Refresh();
        }

        /// <summary>
        /// Runs during playback. When playback ends it turns itself off, which ends the DoEvents
        /// wait loops in KeyUp.
        /// </summary>
        private void tmrPlaying_Tick(object sender, EventArgs e)
        {
            // The tick interval is the Timer default, because the designer sets none.
            if (player.GetStatus() == "playing") {
                // Open and Save stay disabled while a file plays and come back in the else branch.
                btnOpen.Enabled = false;
                btnSave.Enabled = false;
                lblLength.Text = resources.GetString("s_K_TimePlay") + " " + player.GetLength().ToString();
                int temp = player.GetLength();
                // A zero length keeps the previous maximum, so the bar never gets a zero range.
                if (temp > 0)
                    pbLength.Maximum = temp;
                // The status is read again here, so the recording and default cases apply only if
                // it changed since the check above.
                switch (player.GetStatus())
                {
                    case "playing":
                        lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_Playing").ToLower();
                        break;
                    case "recording":
                        lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_Record1").ToLower();
                        break;
                    default:
                        lblStatus.Text = resources.GetString("s_Status") + ": ";
                        break;
                }
                Refresh();
                // Setting ProgressBar.Value outside Minimum..Maximum throws
                // ArgumentOutOfRangeException, so out-of-range positions are skipped.
                if (player.GetPosition() >= pbLength.Minimum && player.GetPosition() <= pbLength.Maximum)
                    pbLength.Value = player.GetPosition();
            }
            else
            {
                // Leaves the bar full after playback. It goes back to Minimum only when the next
                // take starts.
                pbLength.Value = pbLength.Maximum;
                lblStatus.Text = resources.GetString("s_Status") + ": ";
                btnOpen.Enabled = true;
                btnSave.Enabled = true;
                tmrPlaying.Enabled = false;
            }
        }

        /// <summary>
        /// Cancelling the dialog changes nothing. On OK the chosen file plays at once, but a later
        /// F5 goes through ListenToRecording, which opens ParrotDefaultFile, not this file.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                pgmState = ProgramState.AfterRecording;
                player.Close();
                player.Open(ofd.FileName);
                // The speed is set after Open and before Play, the same order used in
                // ListenToRecording.
                player.SpeedFactor = pgmSettings.SpeedFactor;
                player.Play();
                hasRecording = true;
                tmrPlaying.Enabled = true;
            }
        }

        /// <summary>
        /// Saves a copy of the last take in ParrotDefaultFile, not a file opened with Open. If no
        /// take exists, nothing is copied.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // File.Copy without the overwrite flag throws if the target exists, so an existing
                // target is deleted first.
                if (File.Exists(ParrotDefaultFile))
                {
                    if (File.Exists(sfd.FileName))
                        File.Delete(sfd.FileName);
                    File.Copy(ParrotDefaultFile, sfd.FileName);
                }
                // Save stays disabled after a save, even when nothing was copied, until
                // StopRecording or the end of a playback turns it back on.
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Only the Scroll event updates the factor, so changing the slider in code does not touch
        /// pgmSettings.
        /// </summary>
        private void tbSpeed_Scroll(object sender, EventArgs e)
        {
            lblSpeed.Text = resources.GetString("s_SpeedSpeech") + ": " + tbSpeed.Value + "%";
            // The trackbar range is 50..150, giving factors 0.5..1.5; for example, 120 gives 1.2.
            // The new factor is applied at the next Open, playback or StopRecording, not to audio
            // already playing.
            pgmSettings.SpeedFactor = Convert.ToDouble(tbSpeed.Value) / 100.0;
        }

        /// <summary>
        /// Runs on every close, whether by F2, F4, the Exit button or the window frame, so the
        /// slider speed carries into the next session.
        /// </summary>
        private void frmMainParrotWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            pgmSettings.SaveSettings(SettingsFilename);
        }

        /// <summary>
        /// Each take is recorded to the same ParrotDefaultFile, replacing the previous take.
        /// </summary>
        private void StartRecording()
        {
            // Guards against starting a second take while one is running.
            if (!isRecording)
            {
                pgmState = ProgramState.Recording;
                lblStatus.Focus();
                btnOpen.Enabled = false;
                btnSave.Enabled = false;
                tmrListening.Enabled = true;
                // Resets the bar for the new take.
                pbLength.Value = pbLength.Minimum;
                isRecording = true;
                // Calls OpenNew before each take, as noted in the constructor.
                player.OpenNew();
                player.StartRecording(ParrotDefaultFile);
            }
        }

        /// <summary>
        /// If a take is in progress, or nothing has been recorded or opened yet, tmrPlaying stays
        /// off. The F5 wait loop in KeyUp then ends at once, and the prompt is spoken right away.
        /// </summary>
        private void ListenToRecording()
        {
            if (!isRecording)
            {
                lblStatus.Focus();
                if (hasRecording)
                {
                    player.Close();
                    player.Open(ParrotDefaultFile);
                    player.SpeedFactor = pgmSettings.SpeedFactor;
                    player.PlayRecorded();
                    tmrPlaying.Enabled = true;
                }
            }
        }

        private void StopRecording()
        {
            // Does nothing unless a take is running, so a repeated stop has no effect.
            if (isRecording)
            {
                // StopRecording also plays the take back right away. Open and Save are re-enabled
                // while tmrPlaying is running, and the next tick turns them off again until
                // playback ends.
                pgmState = ProgramState.AfterRecording;
                hasRecording = true;
                player.SpeedFactor = pgmSettings.SpeedFactor;
                isRecording = false;
                tmrListening.Enabled = false;
                player.Stop();
                // The length is read after Stop and before StopRecording.
                lblLength.Text = resources.GetString("s_K_TimePlay") + " " + player.GetLength().ToString();
                player.StopRecording();
                // This loop spins without DoEvents until the status is no longer "recording". The
                // form does not repaint or handle input during the wait.
                while (player.GetStatus() == "recording")
                { }
                lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_Playing").ToLower();
                Refresh();
                // No Open is called here. Playback uses what the player holds after StopRecording.
                player.PlayRecorded();
                tmrPlaying.Enabled = true;
                btnOpen.Enabled = true;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Only stops speech here. Commands run in KeyUp. KeyPreview is on, so the form gets keys
        /// before the focused control.
        /// </summary>
        private void frmMainParrotWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // While speech is playing, only Ctrl interrupts it, unless allowBreakSpeech lets any
            // key do so. Otherwise the key is ignored.
            if (!wsService.speechDone)
            {
                if (e.KeyCode != Keys.ControlKey)
                {
                    if (wsService.settings.allowBreakSpeech == false)
                        return;
                }
                wsService.StopAll();
            }
            else
                wsService.StopAll();
        }

        private void frmMainParrotWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Same speech gate as KeyDown. Returning here also drops the key's command, so a
            // blocked key does nothing at all.
            if (!wsService.speechDone)
            {
                if (e.KeyCode != Keys.ControlKey)
                {
                    if (wsService.settings.allowBreakSpeech == false)
                        return;
                }
                wsService.StopAll();
            }
            // Keys not listed under the current state do nothing.
            switch (pgmState)
            {
                case ProgramState.BeforeRecording:
                    switch (e.KeyCode)
                    {
                        // Repeats the last spoken message.
                        case Keys.F3:
                            speakService.SpeakLatest();
                            break;
                        // In this state F4 also closes the window. In AfterRecording, F4 goes back
                        // to this state instead.
                        case Keys.F4:
                        case Keys.F2:
                            this.Close();
                            break;
                        case Keys.F5:
                            speakService.Speak(resources.GetString("s_OKBegin"), WinSpeechMessageTypeEnums.FirstInList, BeepStyle.NoBeep);
                            // Waits until the spoken prompt has finished before recording starts.
                            // DoEvents keeps the form processing messages during the wait.
                            while (!wsService.speechDone)
                            { Application.DoEvents(); }
                            // Recording is now the state, so the next F5 stops the take.
                            StartRecording();
                            break;
                    }
                    break;
                case ProgramState.Recording:
                    switch (e.KeyCode)
                    {
                        // F4 is ignored while recording; only F5 stops the take.
                        case Keys.F4:
                            break;
                        // StopRecording starts playback of the take and enables tmrPlaying, and
                        // the loop below waits on that timer.
                        case Keys.F5:
                            StopRecording();
                            // Waits for playback of the new take to end before the prompt, so the
                            // prompt does not speak over the recording.
                            while (tmrPlaying.Enabled)
                            { Application.DoEvents(); }
                            speakService.Speak(resources.GetString("s_ListenAgain"), WinSpeechMessageTypeEnums.FirstInList, BeepStyle.NoBeep);
                            break;
                    }
                    break;
                // Reached after a take or after a confirmed Open.
                case ProgramState.AfterRecording:
                    switch (e.KeyCode)
                    {
                        case Keys.F3:
                            speakService.SpeakLatest();
                            break;
                        case Keys.F2:
                            this.Close();
                            break;
                        // F4 goes back to BeforeRecording, where F5 starts a new take that
                        // overwrites the previous one.
                        case Keys.F4:
                            {
                                pgmState = ProgramState.BeforeRecording;
                                speakService.Speak(resources.GetString("s_DoYouWantToRecord"), WinSpeechMessageTypeEnums.FirstInList, BeepStyle.NoBeep);
                            }
                            break;
                        case Keys.F5:
                            // If nothing plays, tmrPlaying stays off and the loop below ends at
                            // once.
                            ListenToRecording();
                            while (tmrPlaying.Enabled)
                            { Application.DoEvents(); }
                            speakService.Speak(resources.GetString("s_ListenAgain"), WinSpeechMessageTypeEnums.FirstInList, BeepStyle.NoBeep);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A click anywhere on the form stops both speech channels.
        /// </summary>
        private void frmMainParrotWindow_MouseDown(object sender, MouseEventArgs e)
        {
            wsService.StopAll();
            speakService.StopAll();
        }

        /// <summary>
        /// The first prompt is spoken with a beep. Later prompts in KeyUp use NoBeep.
        /// </summary>
        private void frmMainParrotWindow_Shown(object sender, EventArgs e)
        {
            speakService.Speak(resources.GetString("s_DoYouWantToRecord"), WinSpeechMessageTypeEnums.FirstInList, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Clicks on the navigation strip stop speech, the same as clicks on the form.
        /// </summary>
        private void navigationWindow1_MouseDown(object sender, MouseEventArgs e)
        {
            wsService.StopAll(); 
            speakService.StopAll();
        }

        /// <summary>
        /// The navigation buttons map to keys: Confirm is F5, Exit is F2, Repeat is F3, Next is F4.
        /// Key handling stays in one place.
        /// </summary>
        private void navigationWindow1_ConfirmButtonClicked(object sender, EventArgs e)
        {
            // The navigation window is passed as sender. KeyUp ignores sender and only reads
            // KeyCode.
            frmMainParrotWindow_KeyUp(sender, new KeyEventArgs(Keys.F5));
        }

        private void navigationWindow1_ExitButtonClicked(object sender, EventArgs e)
        {
            frmMainParrotWindow_KeyUp(sender, new KeyEventArgs(Keys.F2));
        }

        private void navigationWindow1_RepeatButtonClicked(object sender, EventArgs e)
        {
            frmMainParrotWindow_KeyUp(sender, new KeyEventArgs(Keys.F3));
        }

        private void navigationWindow1_NextButtonClicked(object sender, EventArgs e)
        {
            frmMainParrotWindow_KeyUp(sender, new KeyEventArgs(Keys.F4));
        }

        /// <summary>
        /// components holds both timers, so disposing it also disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Save starts disabled, and both buttons have TabStop off, so they are reached with the
        /// mouse. tmrListening gets a 50 ms interval, and TopMost keeps the window above the
        /// others.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSpeed = new Label();
            this.ofd = new OpenFileDialog();
            this.tmrPlaying = new Timer(this.components);
            this.btnOpen = new Button();
            this.lblLength = new Label();
            this.tbSpeed = new TrackBar();
            this.sfd = new SaveFileDialog();
            this.btnSave = new Button();
            this.pbLength = new ProgressBar();
            this.lblStatus = new Label();
            this.tmrListening = new Timer(this.components);
            this.navigationWindow1 = new NavigationWindow();
            ((ISupportInitialize)(this.tbSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new Point(15, 96);
            this.lblSpeed.Margin = new Padding(6, 0, 6, 0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new Size(127, 22);
            this.lblSpeed.TabIndex = 16;
            this.lblSpeed.Text = "Speed: 120%";
            // 
            // ofd
            // 
            this.ofd.RestoreDirectory = true;
            // 
            // tmrPlaying
            // 
            this.tmrPlaying.Tick += new EventHandler(this.tmrPlaying_Tick);
            // 
            // btnOpen
            // 
            this.btnOpen.FlatStyle = FlatStyle.Popup;
            this.btnOpen.Location = new Point(209, 14);
            this.btnOpen.Margin = new Padding(6, 5, 6, 5);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(161, 54);
            this.btnOpen.TabIndex = 15;
            this.btnOpen.TabStop = false;
            this.btnOpen.Text = "Lyssna";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new Point(15, 31);
            this.lblLength.Margin = new Padding(6, 0, 6, 0);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new Size(89, 22);
            this.lblLength.TabIndex = 11;
            this.lblLength.Text = "Length: 0";
            // 
            // tbSpeed
            // 
            this.tbSpeed.Location = new Point(154, 96);
            this.tbSpeed.Margin = new Padding(6, 5, 6, 5);
            this.tbSpeed.Maximum = 150;
            this.tbSpeed.Minimum = 50;
            this.tbSpeed.Name = "tbSpeed";
            this.tbSpeed.Size = new Size(389, 45);
            this.tbSpeed.TabIndex = 17;
            this.tbSpeed.TickFrequency = 10;
            this.tbSpeed.Value = 120;
            this.tbSpeed.Scroll += new EventHandler(this.tbSpeed_Scroll);
            // 
            // sfd
            // 
            this.sfd.RestoreDirectory = true;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = FlatStyle.Popup;
            this.btnSave.Location = new Point(382, 14);
            this.btnSave.Margin = new Padding(6, 5, 6, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(161, 54);
            this.btnSave.TabIndex = 14;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Spara";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // pbLength
            // 
            this.pbLength.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pbLength.Location = new Point(10, 152);
            this.pbLength.Margin = new Padding(6, 5, 6, 5);
            this.pbLength.Name = "pbLength";
            this.pbLength.Size = new Size(533, 25);
            this.pbLength.TabIndex = 13;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(15, 9);
            this.lblStatus.Margin = new Padding(6, 0, 6, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(143, 22);
            this.lblStatus.TabIndex = 12;
            this.lblStatus.Text = "Status: stopped";
            // 
            // tmrListening
            // 
            this.tmrListening.Interval = 50;
            this.tmrListening.Tick += new EventHandler(this.tmrListening_Tick);
            // 
            // navigationWindow1
            // 
            this.navigationWindow1.ConfirmButtonTooltip = "";
            this.navigationWindow1.Dock = DockStyle.Bottom;
            this.navigationWindow1.ExitButtonTooltip = "";
            this.navigationWindow1.HomeButtonTooltip = "";
            this.navigationWindow1.Location = new Point(0, 187);
            this.navigationWindow1.Margin = new Padding(6, 5, 6, 5);
            this.navigationWindow1.Name = "navigationWindow1";
            this.navigationWindow1.NextButtonTooltip = "";
            this.navigationWindow1.PreviousButtonTooltip = "";
            this.navigationWindow1.RepeatButtonTooltip = "";
            this.navigationWindow1.ShowConfirmButton = true;
            this.navigationWindow1.ShowExitButton = true;
            this.navigationWindow1.ShowHomeButton = false;
            this.navigationWindow1.ShowNextButton = true;
            this.navigationWindow1.ShowPreviousButton = false;
            this.navigationWindow1.ShowRepeatButton = true;
            this.navigationWindow1.ShowSpeakButton = false;
            this.navigationWindow1.Size = new Size(563, 68);
            this.navigationWindow1.SpeakButtonTooltip = "";
            this.navigationWindow1.TabIndex = 18;
            this.navigationWindow1.RepeatButtonClicked += new NavigationWindow.RepeatButtonClickedHandler(this.navigationWindow1_RepeatButtonClicked);
            this.navigationWindow1.ConfirmButtonClicked += new NavigationWindow.ConfirmButtonClickedHandler(this.navigationWindow1_ConfirmButtonClicked);
            this.navigationWindow1.ExitButtonClicked += new NavigationWindow.ExitButtonClickedHandler(this.navigationWindow1_ExitButtonClicked);
            this.navigationWindow1.NextButtonClicked += new NavigationWindow.NextButtonClickedHandler(this.navigationWindow1_NextButtonClicked);
            this.navigationWindow1.MouseDown += new MouseEventHandler(this.navigationWindow1_MouseDown);
            // 
            // frmMainParrotWindow2
            // 
            this.AutoScaleDimensions = new SizeF(11F, 22F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightBlue;
            this.ClientSize = new Size(563, 255);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.tbSpeed);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pbLength);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.navigationWindow1);
            this.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new Padding(6, 5, 6, 5);
            this.Name = "frmMainParrotWindow2";
            this.Text = "Parrot";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.frmMainParrotWindow_FormClosing);
            this.Shown += new EventHandler(this.frmMainParrotWindow_Shown);
            this.KeyDown += new KeyEventHandler(this.frmMainParrotWindow_KeyDown);
            this.KeyUp += new KeyEventHandler(this.frmMainParrotWindow_KeyUp);
            this.MouseDown += new MouseEventHandler(this.frmMainParrotWindow_MouseDown);
            ((ISupportInitialize)(this.tbSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
