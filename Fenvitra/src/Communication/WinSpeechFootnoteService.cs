/*
 * A hidden Windows Forms window that sits between the application and a separate speech program,
 * reached through SpeakThreadFootnote. Speak and SpeakText pass text and a message to the speech
 * thread only while speechDone is true, and clear it until the thread raises TalkComplete. The
 * thread's events select the current word in the caller's text box, track which voice is active,
 * and hand focus back to the parent window after an external program or question has run. Short
 * WAV beeps from a StrukturSystem or System folder can also be played, at a level per beep taken
 * from Volumes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Fenvitra.Communication;
using Fenvitra.TextCreator;

namespace Fenvitra.Communication
{
	/// <summary>
	/// Must be built on the UI thread, since the constructor calls Show and the speech events touch
	/// controls and the caller's text box directly.
	/// </summary>
	public class WinSpeechFootnoteService : System.Windows.Forms.Form
	{	
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// When true the window stays visible and maximized with its title showing the handle, and
		/// LBTest logs the speech events; otherwise most of that logging is skipped.
		/// </summary>
		private bool TestRun = false;
		/// <summary>
		/// Beep played after speech that ends normally, set by each SpeakText call that is
		/// accepted.
		/// </summary>
		private BeepStyle beepStyle = BeepStyle.NoBeep;
		/// <summary>
		/// Standard Win32 ShowWindow command values; BringFormToFront uses SW_SHOW and SW_RESTORE.
		/// </summary>
		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_NORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_MAXIMIZE = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_SHOW = 5;
		private const int SW_MINIMIZE = 6;
		private const int SW_SHOWMINNOACTIVE = 7;
		private const int SW_SHOWNA = 8;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		private const int SW_MAX = 10;	

		[DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
		static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint="FindWindow")]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("user32.dll")]
		static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("User32.dll")]
		private static extern Boolean ShowWindowAsync(IntPtr hWnd, int cmdShow);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		/// <summary>
		/// Overload that takes the process-id pointer as IntPtr, so a zero pointer can be passed
		/// when only the thread id is wanted.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

		[DllImport("User32.dll")]
		private static extern bool IsZoomed(IntPtr hWnd);
		
		/// <summary>
		/// SystemParametersInfo actions that read and write the time Windows blocks other programs
		/// from taking the foreground.
		/// </summary>
		private const uint SPI_GETFOREGROUNDLOCKTIMEOUT = 0x00002000;
		private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x00002001;
		
		[DllImport("User32.dll", SetLastError=true)]
		private static extern bool SystemParametersInfo(
			UInt32 uiAction,
			UInt32 uiParam,
			IntPtr pvParam,
			UInt32 fWinIni);
		
		[DllImport("user32.dll")]
		private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
		
		[DllImport("user32.dll")]
		private static extern bool BringWindowToTop(IntPtr hWnd);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, int nMaxCount);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

		[DllImport("User32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);

		private const int SPIF_SENDCHANGE = 0x02;

		private const int WM_COPYDATA = 0x4A;

		private System.Windows.Forms.RichTextBox RTBBuffer;
		/// <summary>
		/// True while idle; SpeakText ignores calls while it is false, and TalkCompleteHandler and
		/// the end of PlayBeep(BeepStyle) set it back.
		/// </summary>
		public bool speechDone = true;
		private int speechPosition = 0;
		private bool secondVoiceActive = false;
		private System.Windows.Forms.ListBox LBTest;
		private System.Windows.Forms.Button btnClear;
		/// <summary>
		/// Beep levels from 0 to 100, where index 0 to 4 belongs to Beep1 to Beep5; the constructor
		/// sets each to 100.
		/// </summary>
		int[] volumes = new int[5];
		/// <summary>
		/// Text box currently being spoken; word selections and question feedback are written into
		/// it, but only while it exists and is not disposed.
		/// </summary>
		private System.Windows.Forms.TextBoxBase textBoxBase;
        public bool speechAborted = false;
        /// <summary>
        /// Full beep paths, filled by the constructor; if neither folder exists they stay empty and
        /// PlayFile finds no file to play.
        /// </summary>
        string Beep1Filename = "";
        string Beep2Filename = "";
        string Beep3Filename = "";
        string Beep4Filename = "";
        string Beep5Filename = "";
		public wsSettings settings;
		/// <summary>
		/// Speech thread that owns the link to the speech program; created in the constructor, so
		/// the path properties below need a constructed object.
		/// </summary>
		private SpeakThreadFootnote speakTask;
        /// <summary>
        /// One shared player reused for every beep; StopAll clears it so the next PlayFile builds a
        /// new one.
        /// </summary>
        private Microsoft.DirectX.AudioVideoPlayback.Audio audioPlayer;
		private System.Windows.Forms.Form parent = null;
		/// <summary>
		/// Window handle of the parent form, read once in the constructor and used by
		/// BringFormToFront.
		/// </summary>
		private IntPtr parentHandle = IntPtr.Zero;
		/// <summary>
		/// Set between BeforeExecuteExternalApplication and the After handlers; while set,
		/// ProcessMessage drops incoming messages.
		/// </summary>
		private bool executingExternalApp = false;
        private bool playingBeep = false;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.RTBBuffer = new System.Windows.Forms.RichTextBox();
			this.LBTest = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// RTBBuffer
			// 
			this.RTBBuffer.Location = new System.Drawing.Point(3, 12);
			this.RTBBuffer.Name = "RTBBuffer";
			this.RTBBuffer.Size = new System.Drawing.Size(100, 96);
			this.RTBBuffer.TabIndex = 1;
			this.RTBBuffer.Text = "";
			// 
			// LBTest
			// 
			this.LBTest.Dock = System.Windows.Forms.DockStyle.Right;
			this.LBTest.FormattingEnabled = true;
			this.LBTest.Location = new System.Drawing.Point(378, 0);
			this.LBTest.Name = "LBTest";
			this.LBTest.Size = new System.Drawing.Size(434, 605);
			this.LBTest.TabIndex = 2;
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClear.Location = new System.Drawing.Point(297, 579);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "Rensa";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// WinSpeechFootnoteService
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 605);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.LBTest);
			this.Controls.Add(this.RTBBuffer);
			this.Name = "WinSpeechFootnoteService";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Shown += new System.EventHandler(this.WinSpeechService2_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reflects the last VoiceChanged event: false after voice 1, true after any other voice.
		/// </summary>
		public bool SecondVoiceActive
		{
		    get { return secondVoiceActive; }
		}

		/// <summary>
		/// These path properties read and write the speech thread's settings directly; Speak passes
		/// them into each FootnoteText it builds.
		/// </summary>
		public string DefaultWavPath
		{
			get { return speakTask.DefaultWavPath; }
			set { speakTask.DefaultWavPath = value; }
		}

		public string DefaultMP3Path
		{
			get { return speakTask.DefaultMP3Path; }
			set { speakTask.DefaultMP3Path = value; }
		}

		public string DefaultPicturebookPath
		{
			get { return speakTask.DefaultPictureBookPath; }
			set { speakTask.DefaultPictureBookPath = value; }
		}

		public string DefaultQuestionsPath
		{
			get { return speakTask.DefaultQuestionPath; }
			set { speakTask.DefaultQuestionPath = value; }
		}

		public string DefaultSocialStoryPath
		{
			get { return speakTask.DefaultSocialStoryPath; }
			set { speakTask.DefaultSocialStoryPath = value; }
		}

        public string SocialStoryFilename
        {
            get { return speakTask.SocialStoryFilename; }
            set { speakTask.SocialStoryFilename = value; }
        }

		/// <summary>
		/// Replaces the array itself, so a caller's array needs at least five entries or the
		/// PlayBeep calls for the higher beeps will index past its end.
		/// </summary>
		public int[] Volumes
		{
			get { return volumes; }
			set { volumes = value; }
		}

		/// <summary>
		/// Runs the three-argument constructor first, then records the parent form and its handle
		/// for disabling and refocusing during external programs.
		/// </summary>
		public WinSpeechFootnoteService(System.Windows.Forms.Form parent, IntPtr owner, IntPtr winspeechWindow, string userName)
			: this(owner, winspeechWindow, userName)
		{
			this.parent = parent;
			if (parent != null)
				parentHandle = parent.Handle;
		}

        public WinSpeechFootnoteService(IntPtr owner, IntPtr winspeechWindow)
            : this(owner, winspeechWindow, "")
        {
        }

        /// <summary>
        /// Shows the form to create its handle, picks the beep folder, creates the speech thread
        /// and subscribes to every event it raises.
        /// </summary>
        public WinSpeechFootnoteService(IntPtr owner, IntPtr winspeechWindow, string userName)
		{
			InitializeComponent();
			if (TestRun) this.Text = "Handle: " + this.Handle;
			// Show raises Shown, where the window hides itself again unless TestRun is set.
			this.Show();
			// StrukturSystem takes precedence; System is tried only when it is missing.
			if (Directory.Exists(Application.StartupPath + "\\StrukturSystem\\"))
			{
				Beep1Filename = Application.StartupPath + "\\StrukturSystem\\Beep1.wav";
				Beep2Filename = Application.StartupPath + "\\StrukturSystem\\Beep2.wav";
				Beep3Filename = Application.StartupPath + "\\StrukturSystem\\Beep3.wav";
				Beep4Filename = Application.StartupPath + "\\StrukturSystem\\Beep4.wav";
				Beep5Filename = Application.StartupPath + "\\StrukturSystem\\Beep5.wav";	
			}
			else if (Directory.Exists(Application.StartupPath + "\\System\\"))
			{
				Beep1Filename = Application.StartupPath + "\\System\\Beep1.wav";
				Beep2Filename = Application.StartupPath + "\\System\\Beep2.wav";
				Beep3Filename = Application.StartupPath + "\\System\\Beep3.wav";
				Beep4Filename = Application.StartupPath + "\\System\\Beep4.wav";
				Beep5Filename = Application.StartupPath + "\\System\\Beep5.wav";
			}
			for (int i = 0; i < volumes.Length; i++) volumes[i] = 100;	
			speakTask = new SpeakThreadFootnote(owner, winspeechWindow, userName);
			// The handlers below are called by the speech thread's events and write to this form's
			// controls and fields.
			speakTask.TalkComplete += new SpeakThreadFootnote.TalkCompleteHandler(TalkCompleteHandler);
			speakTask.VoiceChanged += new SpeakThreadFootnote.VoiceChangedHandler(VoiceChangedHandler);
			speakTask.WordPositionChanged += new SpeakThreadFootnote.WordPositionChangedHandler(WordPositionChangedHandler);
			speakTask.WordSelectionChanged +=new SpeakThreadFootnote.WordSelectionChangedHandler(WordSelectionChangedHandler);
			speakTask.BeforeExecuteExternalApplication += new SpeakThreadFootnote.BeforeExecuteExternalApplicationHandler(BeforeExecuteExternalApplicationHandler);
			speakTask.AfterExecuteExternalApplication += new SpeakThreadFootnote.AfterExecuteExternalApplicationHandler(AfterExecuteExternalApplicationHandler);
			speakTask.AfterExecuteQuestion += new SpeakThreadFootnote.AfterExecuteQuestionHandler(AfterExecuteQuestionHandler);
			speakTask.UpdateListbox += new SpeakThreadFootnote.UpdateListboxHandler(UpdateListboxHandler);
		}

		public void SetOwnerHandle(IntPtr handle)
		{
			if (speakTask != null)
				speakTask.OwnerHandle = handle;
		}

		/// <summary>
		/// Forwards window messages from the speech program to the speech thread, except while an
		/// external program is running.
		/// </summary>
		public void ProcessMessage(Message m)
		{
			if (!executingExternalApp)
				speakTask.ProcessMessage(m);
		}

		public void ShowWinspeechSettings(string filename)
		{
			speakTask.SendMessage((Object)filename, wsMessages.mMessages.wsInPgm_ShowProgram);
		}

		/// <summary>
		/// Sends a short marker text with the matching change-voice message; an index other than 1
		/// or 2 does nothing.
		/// </summary>
		public void ChangeVoice(int index)
		{
			if (index == 1)
				Speak(@"\\", wsMessages.mMessages.wsInPgm_ChangeToVoiceOne, BeepStyle.NoBeep);
			else if (index == 2)
				Speak("//", wsMessages.mMessages.wsInPgm_ChangeToVoiceTwo, BeepStyle.NoBeep);
		}

		public void CloseWinspeech()
		{
			speakTask.SendMessage((Object)"Close", wsMessages.mMessages.wsInPgm_CloseProgram);
		}

		/// <summary>
		/// Logging sink for the speech thread, shown only in test runs.
		/// </summary>
		protected void UpdateListboxHandler(string item)
		{
			if (TestRun)
			{
				LBTest.Items.Add(item);
				LBTest.Refresh();
			}
		}

		/// <summary>
		/// Marks speech finished; a social story always ends with the social-story beep, other
		/// speech plays the stored beep only if not aborted and the continue-sound setting is on.
		/// </summary>
		protected void TalkCompleteHandler(bool speechAborted, bool socialStory)
		{
			speechDone = true;
			this.speechAborted = speechAborted;

            if (socialStory)
            {   
                PlayBeep(BeepStyle.SocialStory);
            }
            else if (!speechAborted && settings.playContinueSound)
                PlayBeep(beepStyle);
			if (TestRun) LBTest.Items.Add("TalkComplete");
			// The log line is written after PlayBeep returns, and PlayBeep(BeepStyle) itself sets
			// speechDone back to true at its end.
			speakTask.WriteToTextfile("TalkCompleteHandler, " + speechDone.ToString());
		}
		
		/// <summary>
		/// Voice 1 means the first voice; any other number counts as the second.
		/// </summary>
		protected void VoiceChangedHandler(int voice)
		{
			if (voice == 1)
				secondVoiceActive = false;
			else
				secondVoiceActive = true;
			if (TestRun) LBTest.Items.Add("VoiceChanged: " + voice);
		}
		protected void WordPositionChangedHandler(int position)
		{
			if (TestRun) LBTest.Items.Add("WordPositionChanged: " + position);
		}
		/// <summary>
		/// Mirrors the spoken word as a selection in the caller's text box, e.g. start 10 and
		/// length 4 selects characters 10 to 13.
		/// </summary>
		protected void WordSelectionChangedHandler(int start, int length)
		{
			if (TestRun) LBTest.Items.Add("WordSelectionChanged: " + start + "; " + length);
			if (textBoxBase != null && !textBoxBase.IsDisposed)
			{
				textBoxBase.SelectionStart = start;
				textBoxBase.SelectionLength = length;
			}
		}
		/// <summary>
		/// Blocks input to the parent form while the external program runs and stops message
		/// forwarding until an After handler runs.
		/// </summary>
		protected void BeforeExecuteExternalApplicationHandler()
		{
			executingExternalApp = true;
			if (parent != null)
				parent.Enabled = false;
		}

		/// <summary>
		/// Brings the parent window to the foreground; it works on parentHandle, whatever handle is
		/// passed in.
		/// </summary>
		private void BringFormToFront(IntPtr formHandle)
		{
			// A minimized window is restored before being shown, since showing it alone keeps it
			// minimized.
			if (IsIconic(parentHandle))
                ShowWindowAsync(parentHandle, SW_RESTORE);
			ShowWindowAsync(parentHandle, SW_SHOW);
			SetForegroundWindow(parentHandle);
			// If Windows refused the first SetForegroundWindow, joining this thread's input to the
			// foreground window's thread lets the next call succeed; the join is undone right
			// after.
			IntPtr ForegroundWindowHandle = GetForegroundWindow();
			IntPtr temp = new IntPtr(0);
			uint ThreadIdOfForeGroundWindow = GetWindowThreadProcessId(ForegroundWindowHandle, temp);
			uint ThreadIdOfOwnWindow = GetWindowThreadProcessId(parentHandle, temp);
			if (AttachThreadInput(ThreadIdOfOwnWindow, ThreadIdOfForeGroundWindow, true))
			{
				BringWindowToTop(parentHandle);
				SetForegroundWindow(parentHandle);
				AttachThreadInput(ThreadIdOfOwnWindow, ThreadIdOfForeGroundWindow, false);
			}
			// Last resort: read the foreground lock timeout, set it to zero (temp is a zero
			// pointer), retry, then put the old value back so the system setting is left as it
			// was.
			if (GetForegroundWindow() != parentHandle)
			{
				// SPI_GETFOREGROUNDLOCKTIMEOUT writes its result through a pointer, so a four-byte
				// buffer is allocated, read and freed.
				IntPtr Timeout = Marshal.AllocHGlobal(sizeof(int));
				Marshal.WriteInt32(Timeout, 0);
				SystemParametersInfo(SPI_GETFOREGROUNDLOCKTIMEOUT, 0, Timeout, 0);
				int oldTimeout = Marshal.ReadInt32(Timeout);
				Marshal.FreeHGlobal(Timeout);
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, temp, SPIF_SENDCHANGE);
				BringWindowToTop(parentHandle);
				SetForegroundWindow(parentHandle);
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, new IntPtr(oldTimeout), SPIF_SENDCHANGE);
			}
		}

		/// <summary>
		/// Re-enables the parent, refocuses the text box and pulls the parent window forward before
		/// message forwarding resumes.
		/// </summary>
		protected void AfterExecuteExternalApplicationHandler()
		{
			if (parent != null)
				parent.Enabled = true;
			if (textBoxBase != null && !textBoxBase.IsDisposed)
			{
				textBoxBase.Focus();
			}
			if (parentHandle != IntPtr.Zero)
			{
				LBTest.Items.Add("parentHandle = " + parentHandle);
				LBTest.Items.Add("Foregroundwindow = " + GetForegroundWindow());
				BringFormToFront(parentHandle);
			}
			
			executingExternalApp = false;
		}

		/// <summary>
		/// Called when a question finishes: its feedback replaces the footnote marker in the
		/// footnote text and the given range in the text box.
		/// </summary>
		protected void AfterExecuteQuestionHandler(string feedback, FootnoteText fTxt, int start, int length, string filename)
		{
			if (parent != null)
				parent.Enabled = true;
			if (textBoxBase != null && !textBoxBase.IsDisposed)
			{
				// The marker is the footnote name in square brackets, e.g. name q1 in ab[q1]c is
				// found at index 2, four characters (length plus two brackets) are removed and the
				// feedback is inserted there.
				Fenvitra.TextCreator.Footnote fs = fTxt.GetFootnoteFromFilename(filename);
				if (fs != null)
				{
					int index = fTxt.Text.IndexOf("[" + fs.Name + "]");
					if (index != -1)
					{
						fTxt.Text = fTxt.Text.Remove(index, fs.Name.Length + 2);
						fTxt.Text = fTxt.Text.Insert(index, feedback);
					}
				}
				// start and length must lie inside the text box text, or Remove throws.
				textBoxBase.Text = textBoxBase.Text.Remove(start, length);
				textBoxBase.Text = textBoxBase.Text.Insert(start, feedback);
				textBoxBase.Focus();
			}
			if (parentHandle != IntPtr.Zero)
			{
				LBTest.Items.Add("parentHandle = " + parentHandle);
				LBTest.Items.Add("Foregroundwindow = " + GetForegroundWindow());
				BringFormToFront(parentHandle);
			}
			// Cleared last, so messages stay blocked until the focus work above is done.
			executingExternalApp = false;
		}

		/// <summary>
		/// Plays a file only if it exists, creating the shared player on first use and reopening it
		/// with the new file afterwards.
		/// </summary>
		private void PlayFile(string filename, int volume)
		{
            if (System.IO.File.Exists(filename))
            {
                if (audioPlayer == null)
                {
                    audioPlayer = new Microsoft.DirectX.AudioVideoPlayback.Audio(filename,false);
                    try
                    {
                        // Maps the 0 to 100 level onto DirectX volume in hundredths of a decibel:
                        // 100 gives 0 (full), 50 gives -3500, 0 gives -7000.
                        volume *= 70;
                        audioPlayer.Volume = volume - 7000;
                    }
                    catch { MessageBox.Show("Fel"); }
                    audioPlayer.Play();
                }
                else
                {
                    audioPlayer.Open(filename,false);
                    try
                    {
                        volume *= 70;
                        audioPlayer.Volume = volume - 7000;
                    }
                    catch { MessageBox.Show("Fel"); }
                    audioPlayer.Play();
                }
            }
		}

		/// <summary>
		/// Plays one numbered beep and waits for it, pumping UI messages until the player pauses,
		/// stops or reaches its end; numbers outside 1 to 5 do nothing.
		/// </summary>
		public void PlayBeep(int beepIndex)
		{
			try
			{
				switch (beepIndex)
				{
					case 1:
                        PlayFile(Beep1Filename, volumes[0]);
                        if (audioPlayer != null)
                            while (!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)
                            { Application.DoEvents(); }
						break;
					case 2:
                        PlayFile(Beep2Filename, volumes[1]);
                        if (audioPlayer != null)
                            while (!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)
                            { Application.DoEvents(); }
						break;
					case 3:
                        PlayFile(Beep3Filename, volumes[2]);
                        if (audioPlayer != null)
                            while (!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)
                            { Application.DoEvents(); }
						break;
					case 4:
                        PlayFile(Beep4Filename, volumes[3]);
                        if (audioPlayer != null)
                            while (!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)
                            { Application.DoEvents(); }
						break;
					case 5:
                        PlayFile(Beep5Filename, volumes[4]);
                        if (audioPlayer != null)
                            while (!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)
                            { Application.DoEvents(); }
						break;
				}
			}
			catch (Exception ex)
			{ MessageBox.Show(ex.Message); }
		}

        public bool PlayingBeep
        {
            get { return playingBeep; }
        }

        /// <summary>
        /// Plays the beep pattern for a list position without waiting for the last sound to finish;
        /// BeepStyle.NoBeep matches no case and plays nothing.
        /// </summary>
        public void PlayBeep(BeepStyle beepStyle)
        {
            speakTask.WriteToTextfile("PlayBeep början");
            try
            {
                // speechDone is false for the duration, so SpeakText refuses new speech while a
                // beep pattern is starting.
                playingBeep = true;
                speechDone = false;
                switch (beepStyle)
                {
                    case BeepStyle.FirstInList:
                        PlayFile(Beep3Filename, volumes[2]);
                        break;
                    case BeepStyle.InTheMiddleOfList:
                        PlayFile(Beep2Filename, volumes[1]);
                        break;
                    case BeepStyle.LastInList:
                        PlayFile(Beep4Filename, volumes[3]);
                        break;
                    // Double patterns play the position beep, pause, then Beep1; the pause is 150
                    // ms except 100 ms for DoubleInTheMiddleOfList.
                    case BeepStyle.DoubleFirstInList:
                        PlayFile(Beep3Filename, volumes[2]);
                        Thread.Sleep(150);
                        PlayFile(Beep1Filename, volumes[0]);
                        break;
                    case BeepStyle.SocialStory:
                        PlayFile(Beep3Filename, volumes[2]);
                        Thread.Sleep(150);
                        PlayFile(Beep1Filename, volumes[0]);
                        Thread.Sleep(150);
                        PlayFile(Beep3Filename, volumes[2]);
                        break;
                    case BeepStyle.DoubleInTheMiddleOfList:
                        PlayFile(Beep2Filename, volumes[1]);
                        Thread.Sleep(100);
                        PlayFile(Beep1Filename, volumes[0]);
                        break;
                    case BeepStyle.DoubleLastInList:
                        PlayFile(Beep4Filename, volumes[3]);
                        Thread.Sleep(150);
                        PlayFile(Beep1Filename, volumes[0]);
                        break;
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            // Reset even when a play call threw, because the catch above swallows the exception.
            playingBeep = false;
            speechDone = true;
            speakTask.WriteToTextfile("PlayBeep slutet");
        }

		/// <summary>
		/// Stops the current beep and the speech thread; with no speech thread nothing is stopped.
		/// </summary>
		public void StopAll()
		{
			if (speakTask != null)
			{
                if (audioPlayer != null)
                {
                    audioPlayer.Stop();
                    audioPlayer = null;
                }
				speakTask.StopTask();
			}
		}

		/// <summary>
		/// Reads a binary settings file in fixed order: twenty booleans, two 256-character voice
		/// blocks, then speed and volume as 32-bit integers.
		/// </summary>
		public void LoadSettings(string fileName)
		{
			if (File.Exists(fileName))
			{
				FileStream F = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				BinaryReader BR = new BinaryReader(F);

				settings.ActiveSpeech = BR.ReadBoolean();
				settings.inChar = BR.ReadBoolean();
				settings.inSoundM = BR.ReadBoolean();
				settings.inSoundF = BR.ReadBoolean();
				settings.inWord = BR.ReadBoolean();
				settings.inSentence = BR.ReadBoolean();
				settings.inEdit = BR.ReadBoolean();
				settings.inMoveChar = BR.ReadBoolean();
				settings.inMoveWord = BR.ReadBoolean();
				settings.inMoveBlockWord = BR.ReadBoolean();
				settings.inMoveRow = BR.ReadBoolean();
				settings.inMoveSentence = BR.ReadBoolean();
				settings.inMovePositionSentence = BR.ReadBoolean();
				settings.inMoveBlockSentence = BR.ReadBoolean();
				settings.inMove = BR.ReadBoolean();
				settings.inSpeakMessage = BR.ReadBoolean();
				settings.inSpeakMenu = BR.ReadBoolean();
				settings.inSpeakNumber = BR.ReadBoolean();
                settings.playContinueSound = BR.ReadBoolean();
				settings.allowBreakSpeech = BR.ReadBoolean();

				// Each voice block starts with a character holding the name length, followed by
				// the name; e.g. a first character of 5 copies characters 1 to 5.
				char[] C = new char[256];
				C = BR.ReadChars(256);
				int i = C[0];
				char[] C1 = new char[i];
				for (int k = 1; k <= i; k++) C1[k-1] = C[k];
				settings.voice1 = new string(C1);

				C = BR.ReadChars(256);
				i = C[0];
				C1 = new char[i];
				for (int k = 1; k <= i; k++) C1[k-1] = C[k];
				settings.voice2 = new string(C1);

				settings.speed = BR.ReadInt32();
				settings.volume = BR.ReadInt32();

				BR.Close();
				F.Close();
			}
			// The file name goes to the speech program even when the file does not exist locally.
			speakTask.SendMessage((Object) fileName, wsMessages.mMessages.wsInPgm_LoadSettings);
		}

		/// <summary>
		/// Starts speaking from startIndex, which must be within the text box text; always returns
		/// an empty string.
		/// </summary>
		public string SpeakText(TextBoxBase tBB, Fenvitra.TextCreator.FootnoteText fTxt, int startIndex, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections)
		{
			if (speechDone)
			{
				textBoxBase = tBB;
				this.beepStyle = beepStyle;

				// A text with no sections from startIndex on finishes at once: the caret moves to
				// the end and the completion handler runs as if speech had ended.
				Text t = new Text(tBB.Text.Substring(startIndex));
				if (t.GetFirstSection() == null)
				{
					if (textBoxBase != null && !textBoxBase.IsDisposed)
					{
						textBoxBase.SelectionLength = 0;
						textBoxBase.SelectionStart = tBB.Text.Length;
					}
					TalkCompleteHandler(false, speakTask.SocialStoryBeep);
					return "";
				}
				// Cleared before the thread starts so a second call made before TalkComplete is
				// ignored.
				speechDone = false;
				speechAborted = false;
				speakTask.SpeakText(fTxt, startIndex, msg, speakAllSections);
			}
			return "";
		}

		/// <summary>
		/// Speaks a plain string by loading it into the hidden buffer box and speaking from
		/// position 0 with a fresh FootnoteText.
		/// </summary>
		public string Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle)
		{
			RTBBuffer.Text = text;
			RTBBuffer.SelectionStart = 0;
			Fenvitra.TextCreator.FootnoteText fTxt = new Fenvitra.TextCreator.FootnoteText(new Text(text), DefaultWavPath, DefaultMP3Path, DefaultPicturebookPath, DefaultQuestionsPath, DefaultSocialStoryPath);
			return SpeakText(RTBBuffer,fTxt,RTBBuffer.SelectionStart,msg, beepStyle, false);
		}

		/// <summary>
		/// Same as the overload above but passes speakAllSections on to the speech thread.
		/// </summary>
		public string Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections)
		{
			RTBBuffer.Text = text;
			RTBBuffer.SelectionStart = 0;
			Fenvitra.TextCreator.FootnoteText fTxt = new Fenvitra.TextCreator.FootnoteText(new Text(text), DefaultWavPath, DefaultMP3Path, DefaultPicturebookPath, DefaultQuestionsPath, DefaultSocialStoryPath);
			return SpeakText(RTBBuffer,fTxt,RTBBuffer.SelectionStart,msg, beepStyle, speakAllSections);
		}

		/// <summary>
		/// Hides the window after the constructor's Show unless TestRun is set, in which case it is
		/// maximized to show the log.
		/// </summary>
		private void WinSpeechService2_Shown(object sender, EventArgs e)
		{
			if (!TestRun)
				this.Hide();
			else
				WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Empties the test log; BeginUpdate and EndUpdate avoid a redraw for each removed item.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			LBTest.BeginUpdate();
			LBTest.Items.Clear();
			LBTest.EndUpdate();
		}
	}
}
