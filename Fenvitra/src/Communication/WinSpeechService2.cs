/*
 * Runs as a hidden form that sits between a host form and a speech task (`SpeakThread`): text to
 * speak goes to the task, and the task's events come back to drive state, text selection and
 * beeps. The `speechDone` flag gates new requests. The speak methods clear it, and
 * `TalkCompleteHandler` sets it again when the task reports the end. While the task runs an
 * external application or question, the host form is disabled and window messages are not
 * forwarded. Afterwards the host is re-enabled and pushed back to the foreground. Short WAV cues
 * are played through one shared DirectX `Audio` player at per-cue volumes, and speech settings are
 * read from a binary file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Resources;

namespace Fenvitra.Communication
{
	/// <summary>
	/// A test mode (`TestRun`) leaves the form visible and maximized and logs task events to the
	/// list box; otherwise the form hides itself as soon as it is shown.
	/// </summary>
	public class WinSpeechService2 : System.Windows.Forms.Form
	{
		
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr SendMessage(IntPtr hwnd,uint Msg,IntPtr wParam,IntPtr lParam);

		/// <summary>  
		/// Find window by Caption only. Note you must pass IntPtr.Zero as the first parameter.  
		/// </summary>  
		[DllImport("user32.dll", EntryPoint = "FindWindow")]  
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);  
    
		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("User32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError=true)]
		private static extern uint GetWindowThreadProcessId(IntPtr hWnd,IntPtr lpdwProcessId); 

		[DllImport("user32.dll")]
		private static extern bool IsZoomed(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError=true)]
		private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);

		[DllImport("user32.dll")]
		private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

		[DllImport("user32.dll")]
		private static extern bool BringWindowToTop(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

		[DllImport("user32.dll")]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

		[DllImport("User32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);

		/// <summary>
		/// Show-window commands passed to `ShowWindowAsync`; only `SW_RESTORE` and `SW_SHOW` are
		/// used below.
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
		private const int SW_SHOWNA	= 8;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		private const int SW_MAX = 10;
		/// <summary>
		/// `SystemParametersInfo` actions that read and write the foreground lock timeout;
		/// `BringFormToFront` uses them as its last attempt.
		/// </summary>
		private const uint SPI_GETFOREGROUNDLOCKTIMEOUT = 0x2000;
		private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x2001;
		private const int SPIF_SENDCHANGE = 0x02;
		private const int WM_COPYDATA = 0x004A;

		private RichTextBox RTBBuffer;
		private System.Windows.Forms.ListBox LBTest;
		private System.Windows.Forms.Button btnClear;
		
		private System.ComponentModel.IContainer components = null;
		private bool TestRun = false;


		/// <summary>
		/// Target of word highlighting and question feedback. `SpeakText` sets it and `Speak`
		/// clears it, so only text-box speech is highlighted.
		/// </summary>
		private TextBoxBase textBoxBase;
		/// <summary>
		/// Cue played by `TalkCompleteHandler` after an unaborted talk; each speak call replaces
		/// it.
		/// </summary>
		private BeepStyle beepStyle = BeepStyle.NoBeep;
		public wsSettings settings;
		private bool secondVoiceActive = false;
		private SpeakThread speakTask;
		/// <summary>
		/// True while no speech is pending. The speak methods ignore requests while it is false.
		/// </summary>
		public bool speechDone = true;
		private int speechPosition = 0;
		/// <summary>
		/// One player shared by all cues; `StopAll` drops it so the next `PlayFile` builds a fresh
		/// one.
		/// </summary>
		private Audio audioPlayer = null;
		/// <summary>
		/// Volume per beep file, 0–100, indexed Beep1..Beep5 as 0..4. The constructor sets each to
		/// 100.
		/// </summary>
		private int[] volumes = new int[5];
		public bool speechAborted = false;

		/// <summary>
		/// The beep paths stay empty when none of the three sound folders exists; `PlayFile` then
		/// finds no file and plays nothing.
		/// </summary>
		private string Beep1Filename = "";
		private string Beep2Filename = "";
		private string Beep3Filename = "";
		private string Beep4Filename = "";
		private string Beep5Filename = "";
		
		/// <summary>
		/// Set between the before/after external-application events; while set, `ProcessMessage`
		/// drops messages.
		/// </summary>
		private bool executingExternalApp = false;
		private Form parent = null;
		/// <summary>
		/// Window handle of the host form, used by `BringFormToFront`; it stays zero when no host
		/// form is given, which skips refocusing.
		/// </summary>
		private IntPtr parentHandle = IntPtr.Zero;
		private System.Resources.ResourceManager resources = null;
        private bool playingBeep = false;
		private string currentFilename = "";
		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
			// WinSpeechService2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 605);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.LBTest);
			this.Controls.Add(this.RTBBuffer);
			this.Name = "WinSpeechService2";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Shown += new System.EventHandler(this.WinSpeechService2_Shown);
			this.ResumeLayout(false);

		}

		public bool SecondVoiceActive{get{return secondVoiceActive;}}
		/// <summary>
		/// These path properties forward to the speech task, so they are usable only once the
		/// constructor has created it.
		/// </summary>
		public string DefaultWavPath {get{return speakTask.DefaultWavPath;} set{speakTask.DefaultWavPath = value;}}
		public string DefaultMP3Path {get{return speakTask.DefaultMP3Path;} set{speakTask.DefaultMP3Path = value;}}
		public string DefaultSocialStoryPath {get{return speakTask.DefaultSocialStoryPath;} set{speakTask.DefaultSocialStoryPath = value;}}
		public string SocialStoryFilename {get{return speakTask.SocialStoryFilename;} set{speakTask.SocialStoryFilename = value;}}
		public string DefaultPictureBookPath {get{return speakTask.DefaultPictureBookPath;} set{speakTask.DefaultPictureBookPath = value;}}
		public string DefaultQuestionPath {get{return speakTask.DefaultQuestionPath;} set{speakTask.DefaultQuestionPath = value;}}
		public string DefaultQuestionSettingsFilename {get{return speakTask.DefaultQuestionSettingsFilename;} set{speakTask.DefaultQuestionSettingsFilename = value;}}
		public string DefaultTalkSettingsPath {get{return speakTask.DefaultTalkSettingsPath;} set{speakTask.DefaultTalkSettingsPath = value;}}
		public string DefaultWinspeechFilename {get{return speakTask.DefaultWinspeechFilename;} set{speakTask.DefaultWinspeechFilename = value;}}
		public int[] Volumes {get{return volumes;} set{volumes = value;}}

		
		/// <summary>
		/// The `Form` overloads first run the full chain, then record the host and its handle.
		/// Reading `parent.Handle` creates the host's window if it has none yet.
		/// </summary>
		public WinSpeechService2(Form parent, IntPtr owner, IntPtr winspeechWindow, string userName)
			: this(owner, winspeechWindow, userName, null)
		{
			this.parent = parent;
            if (parent != null) parentHandle = parent.Handle;
		} 

        public WinSpeechService2(Form parent, IntPtr owner, IntPtr winspeechWindow, string userName, ResourceManager resources)
			: this(owner, winspeechWindow, userName, resources)
		{
			this.parent = parent;
            if (parent != null) parentHandle = parent.Handle;
		} 

		public WinSpeechService2(IntPtr owner, IntPtr winspeechWindow)
			: this(owner, winspeechWindow, (ResourceManager)null)
		{
            
		}

		public WinSpeechService2(IntPtr owner, IntPtr winspeechWindow, ResourceManager resources)
			: this(owner, winspeechWindow, "", resources)
		{
			
		}

		/// <summary>
		/// Every constructor overload ends here.
		/// </summary>
		public WinSpeechService2(IntPtr owner, IntPtr winspeechWindow, string userName, ResourceManager resources)
		{
			this.resources = resources;
			InitializeComponent();

			if(TestRun) this.Text = "Handle: " + this.Handle; 
			// Showing the form creates its window; the `Shown` handler then hides it again unless
			// in test mode.
			this.Show();
			//Bakåtkompabilitet
			if(Directory.Exists(Application.StartupPath + @"\Resources\Sounds\")){
				Beep1Filename = Application.StartupPath + @"\Resources\Sounds\Beep1.wav";
				Beep2Filename = Application.StartupPath + @"\Resources\Sounds\Beep2.wav";
				Beep3Filename = Application.StartupPath + @"\Resources\Sounds\Beep3.wav";
				Beep4Filename = Application.StartupPath + @"\Resources\Sounds\Beep4.wav";
				Beep5Filename = Application.StartupPath + @"\Resources\Sounds\Beep5.wav";
				
			}
			else if(Directory.Exists(Application.StartupPath + @"\StrukturSystem\")){
				Beep1Filename = Application.StartupPath + @"\StrukturSystem\Beep1.wav";
				Beep2Filename = Application.StartupPath + @"\StrukturSystem\Beep2.wav";
				Beep3Filename = Application.StartupPath + @"\StrukturSystem\Beep3.wav";
				Beep4Filename = Application.StartupPath + @"\StrukturSystem\Beep4.wav";
				Beep5Filename = Application.StartupPath + @"\StrukturSystem\Beep5.wav";
			}
			else if(Directory.Exists(Application.StartupPath + @"\System\")){
				Beep1Filename = Application.StartupPath + @"\System\Beep1.wav";
				Beep2Filename = Application.StartupPath + @"\System\Beep2.wav";
				Beep3Filename = Application.StartupPath + @"\System\Beep3.wav";
				Beep4Filename = Application.StartupPath + @"\System\Beep4.wav";
				Beep5Filename = Application.StartupPath + @"\System\Beep5.wav";
			}

			// Default of 100 maps to a player volume of 0 in `PlayFile`.
			for(int i = 0; i < volumes.Length; i++) volumes[i] = 100;

			// The task receives this service as well, and its events are wired before any speak
			// call can be made.
			speakTask = new SpeakThread(owner, winspeechWindow, userName, this, resources);
			speakTask.TalkComplete += new SpeakThread.TalkCompleteHandler(this.TalkCompleteHandler);
			speakTask.VoiceChanged += new SpeakThread.VoiceChangedHandler(this.VoiceChangedHandler);
			speakTask.WordPositionChanged += new SpeakThread.WordPositionChangedHandler(this.WordPositionChangedHandler);
			speakTask.WordSelectionChanged += new SpeakThread.WordSelectionChangedHandler(this.WordSelectionChangedHandler);
			speakTask.BeforeExecuteExternalApplication += new SpeakThread.BeforeExecuteExternalApplicationHandler(this.BeforeExecuteExternalApplicationHandler);
			speakTask.AfterExecuteExternalApplication += new SpeakThread.AfterExecuteExternalApplicationHandler(this.AfterExecuteExternalApplicationHandler);
			speakTask.AfterExecuteQuestion += new SpeakThread.AfterExecuteQuestionHandler(this.AfterExecuteQuestionHandler);
			speakTask.UpdateListbox += new SpeakThread.UpdateListboxHandler(this.UpdateListboxHandler);
		}

        public void SetOwnerHandle(IntPtr handle)
        {
            if(speakTask != null)speakTask.OwnerHandle = handle;
        }

        /// <summary>
        /// Messages are dropped while an external application runs, so the task does not react to
        /// input meant for that application.
        /// </summary>
        public void ProcessMessage(Message m)
        {
            if(!executingExternalApp)speakTask.ProcessMessage(m);
        }

		public void ShowWinspeechSettings(string filename){
			speakTask.SendMessage(filename, wsMessages.mMessages.wsInPgm_ShowProgram);
		}

		/// <summary>
		/// Voice switching is sent as a marker text with a dedicated message. Index 1 uses
		/// backslashes, 2 uses slashes, and any other index does nothing.
		/// </summary>
		public void ChangeVoice(int index){
			if(index == 1) Speak(@"\\", wsMessages.mMessages.wsInPgm_ChangeToVoiceOne, BeepStyle.NoBeep);
			else if(index == 2) Speak("//", wsMessages.mMessages.wsInPgm_ChangeToVoiceTwo, BeepStyle.NoBeep);
		}

		public void CloseWinspeech(){
			speakTask.SendMessage("Close", wsMessages.mMessages.wsInPgm_CloseProgram);
		}

		protected void UpdateListboxHandler(string item){
			if(TestRun){
				LBTest.Items.Add(item);
				LBTest.Refresh();
			}
		}
		 
		/// <summary>
		/// Marks speech finished and records whether it was aborted. A social story always ends
		/// with the `SocialStory` cue, even when aborted. Other talks play the stored cue only when
		/// not aborted and `settings.playContinueSound` is set. `PlayBeep` briefly clears
		/// `speechDone` again and restores it when done.
		/// </summary>
		protected void TalkCompleteHandler(bool speechAborted, bool socialStory){
			speechDone = true;
			this.speechAborted = speechAborted;
			if(socialStory){
                PlayBeep(BeepStyle.SocialStory);
			}
            else if (!speechAborted && settings.playContinueSound) PlayBeep(beepStyle);
			
			
			if (TestRun) LBTest.Items.Add("TalkComplete");
			speakTask.WriteToTextfile("TalkCompleteHandler, " + speechDone);
		}
		
		
		protected void VoiceChangedHandler(int voice){
			// Any voice number other than 1 counts as the second voice.
			if(voice == 1) secondVoiceActive = false; else secondVoiceActive = true;
			if(TestRun) LBTest.Items.Add("VoiceChanged: " + voice);
		}

		protected void WordPositionChangedHandler(int position){
			if(TestRun) LBTest.Items.Add("WordPositionChanged: " + position);
		}

		/// <summary>
		/// Mirrors the spoken word's span as the text-box selection; does nothing when `Speak` was
		/// used (no text box) or the box is disposed.
		/// </summary>
		protected void WordSelectionChangedHandler(int start, int length){
			if(TestRun) LBTest.Items.Add("WordSelectionChanged: " + start + "; " + length);
			if(textBoxBase != null && !textBoxBase.IsDisposed){
				textBoxBase.SelectionStart = start;
				textBoxBase.SelectionLength = length;
			}
		}

		/// <summary>
		/// Paired with one of the two "after" handlers, which re-enable the host and clear the
		/// flag.
		/// </summary>
		protected void BeforeExecuteExternalApplicationHandler(){
			executingExternalApp = true;
			if(parent != null) parent.Enabled = false;
		}

		/// <summary>
		/// Tries increasingly forceful ways to make the host window the foreground window, and
		/// always acts on `parentHandle`. First it restores and shows the window and asks for the
		/// foreground. Next it briefly attaches input to the current foreground thread and retries.
		/// Last, if the host is still not in front, it sets the foreground lock timeout to zero,
		/// retries, and puts the old timeout back.
		/// </summary>
		private void BringFormToFront(IntPtr formHandle)
		{
			{
				//Check if window is minimized and restore it
				if(IsIconic(parentHandle)) ShowWindowAsync(parentHandle, SW_RESTORE);

				//If window is minimized or maximized we get the expected results
				//of bringing the window to the foreground.  The taskbar button
				//also flashes to indicate that the window has been minimized.
				ShowWindowAsync(parentHandle, SW_SHOW); 
				SetForegroundWindow(parentHandle);

				//Get the ID of the thread that is currently in the foreground
                IntPtr intptr0 = IntPtr.Zero;
				IntPtr activeWindow = GetForegroundWindow();
				// Passing a zero pointer asks only for the thread id, not the process id.
				uint foreThread = GetWindowThreadProcessId(activeWindow, intptr0);

				//Get the ID of the thread that is trying to bring its window
				//into the foreground.
				uint appThread = GetWindowThreadProcessId(parentHandle, intptr0);

				//Attach the thread that's in the foreground with the thread
				//that wants to come in the foreground.
				if(AttachThreadInput(appThread, foreThread, true))
				{
					//Thread was successfully attached.
					//Set the foreground window to its previous state.
					BringWindowToTop(parentHandle);
					SetForegroundWindow(parentHandle);

					//Detach the attached threads.
					AttachThreadInput(appThread, foreThread, false);
				}

				//Check to see if the window is in the foreground.
				//This is needed when the window is the only one open and the
				//user attempts to close the only instance.  The window will 
				//restore itself but will not be brought to the foreground.  
				if(GetForegroundWindow() != parentHandle)
				{
					//Attempt the third level of resistance and see if we can 
					//change the state of the window.
					System.IntPtr pv = System.IntPtr.Zero;	 
					IntPtr i = System.IntPtr.Zero;

					//Allow the calling window to become the foreground.
					pv = Marshal.AllocHGlobal(4);
					bool gotTimeout = SystemParametersInfo(SPI_GETFOREGROUNDLOCKTIMEOUT, 0, pv, 0);
					int oldTimeout = Marshal.ReadInt32(pv);
					Marshal.FreeHGlobal(pv);
					// A zero timeout lets the next `SetForegroundWindow` succeed without the usual
					// lock.
					SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, i, SPIF_SENDCHANGE);

					//Attempt to bring our form back to the foreground.
					BringWindowToTop(parentHandle);
					SetForegroundWindow(parentHandle);

					//Reset the state
					if(gotTimeout) SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, new IntPtr(oldTimeout), SPIF_SENDCHANGE);
				}
			}
		}

		
		
		/// <summary>
		/// Runs when the task reports that an external application has finished: re-enables the
		/// host, puts focus back in the text box and raises the host window.
		/// </summary>
		protected void AfterExecuteExternalApplicationHandler(){
			if(parent != null) parent.Enabled = true;
			if(textBoxBase != null && !textBoxBase.IsDisposed){
				textBoxBase.Focus();

			}
			if(parentHandle != IntPtr.Zero)
			{
				LBTest.Items.Add("parentHandle = " + parentHandle);
				LBTest.Items.Add("Foregroundwindow = " + GetForegroundWindow());
				BringFormToFront(parentHandle); 
			}
			executingExternalApp = false;
		}


		/// <summary>
		/// Replaces the question's span with the feedback text. For example, text "abc XY def" with
		/// start 4, length 2 and feedback "ok" becomes "abc ok def". Then it restores the host as
		/// after an external application.
		/// </summary>
		protected void AfterExecuteQuestionHandler(string feedback, int start, int length){
			if(parent != null) parent.Enabled = true;
			if(textBoxBase != null && !textBoxBase.IsDisposed){
				textBoxBase.Text = textBoxBase.Text.Remove(start, length);
				textBoxBase.Text = textBoxBase.Text.Insert(start, feedback);
				textBoxBase.Focus();
				
			}
			if(parentHandle != IntPtr.Zero)
			{
				LBTest.Items.Add("parentHandle = " + parentHandle);
				LBTest.Items.Add("Foregroundwindow = " + GetForegroundWindow());
				BringFormToFront(parentHandle); 
			}
			executingExternalApp = false;
		}

		
		
		
		
		/// <summary>
		/// Plays nothing when the file does not exist. The 0–100 volume is mapped linearly onto the
		/// player's scale, where 0 is full volume and more negative values are quieter. For
		/// example, 100 gives 7000-7000 = 0, 50 gives -3500 and 0 gives -7000.
		/// </summary>
		private void PlayFile(string filename, int volume){
			if(File.Exists(filename)){
				// The first call creates the player; later calls reopen the same player with the
				// new file.
				if(audioPlayer == null){
					audioPlayer = new Audio(filename, false);
					
					try{
						volume *= 70;
						audioPlayer.Volume = volume-7000;
					}catch{
						MessageBox.Show("Fel");
					}

					audioPlayer.Play();
				}
				else{
					
					audioPlayer.Open(filename, false);
					
					try{
						volume *= 70;
						audioPlayer.Volume = volume-7000;
					}catch{
						MessageBox.Show("Fel");
					}

					audioPlayer.Play();
				}
			}
		}

		/// <summary>
		/// Plays Beep1..Beep5 for indexes 1..5 at `volumes[index-1]`; other indexes do nothing.
		/// Unlike the `BeepStyle` overload, it blocks until playback pauses, stops or reaches its
		/// duration, and pumps window messages while waiting so the UI stays responsive.
		/// </summary>
		public void PlayBeep(int beepIndex){
			try{
				switch(beepIndex){
					case 1: PlayFile(Beep1Filename, volumes[0]);
						if(audioPlayer != null)
							while((!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)){
								Application.DoEvents();
							}
						break;
					case 2: PlayFile(Beep2Filename, volumes[1]); 
						if(audioPlayer != null)
							while((!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)){
								Application.DoEvents();
							}
						break;
					case 3: PlayFile(Beep3Filename, volumes[2]);
						if(audioPlayer != null)
							while((!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)){
								Application.DoEvents();
							}
						break;
					case 4: PlayFile(Beep4Filename, volumes[3]); 
						if(audioPlayer != null)
							while((!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)){
								Application.DoEvents();
							}
						break;
					case 5: PlayFile(Beep5Filename, volumes[4]);
						if(audioPlayer != null)
							while((!audioPlayer.Paused && !audioPlayer.Stopped && audioPlayer.CurrentPosition < audioPlayer.Duration)){
								Application.DoEvents();
							}
						break;
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message);
			}
		}

        public bool PlayingBeep { get { return playingBeep; } }

		/// <summary>
		/// Plays a sequence of beep files for the style, with 100 or 150 ms sleeps between them. It
		/// does not wait for a file to finish before moving on. `NoBeep` and unlisted styles play
		/// nothing. `speechDone` is cleared during the sequence and set again afterwards, even when
		/// an exception is shown.
		/// </summary>
		public void PlayBeep(BeepStyle beepStyle){
			speakTask.WriteToTextfile("PlayBeep början");
            try{
                playingBeep = true;
				speechDone = false;
				switch(beepStyle){
					case BeepStyle.FirstInList: PlayFile(Beep3Filename, volumes[2]); break;
					case BeepStyle.InTheMiddleOfList: PlayFile(Beep2Filename, volumes[1]); break;
					case BeepStyle.LastInList: PlayFile(Beep4Filename, volumes[3]); break;
					case BeepStyle.DoubleFirstInList: PlayFile(Beep3Filename, volumes[2]); Thread.Sleep(150); PlayFile(Beep1Filename, volumes[0]); break;
					case BeepStyle.SocialStory: PlayFile(Beep3Filename, volumes[2]); Thread.Sleep(150); PlayFile(Beep1Filename, volumes[0]); Thread.Sleep(150); PlayFile(Beep3Filename, volumes[2]); break;
					case BeepStyle.DoubleInTheMiddleOfList: PlayFile(Beep2Filename, volumes[1]); Thread.Sleep(100); PlayFile(Beep1Filename, volumes[0]); break;
					case BeepStyle.DoubleLastInList: PlayFile(Beep4Filename, volumes[3]); Thread.Sleep(150); PlayFile(Beep1Filename, volumes[0]); break;
				}
            }catch(Exception ex){
				MessageBox.Show(ex.Message);
			}
            playingBeep = false;
			speechDone = true;
			speakTask.WriteToTextfile("PlayBeep slutet");
		}

		/// <summary>
		/// Stops current audio and speech; nothing happens before the task exists.
		/// </summary>
		public void StopAll(){
			if(speakTask != null){
				if(audioPlayer != null){
					audioPlayer.Stop();
					audioPlayer = null;
				}
				speakTask.StopTask();
			}
		}

		
        /// <summary>
        /// Re-reads the file last loaded successfully; before any load, an empty name is passed on.
        /// </summary>
        public void ReloadSettings()
        {
            LoadSettings(currentFilename);
        }

		/// <summary>
		/// Reads the binary settings file in a fixed order: 20 booleans, two 256-character
		/// voice-name blocks, then two 32-bit integers for speed and volume. The task is told to
		/// load the file name even when the file does not exist.
		/// </summary>
		public void LoadSettings(string fileName){
			if(File.Exists(fileName)){
				FileStream settingsStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				BinaryReader settingsReader = new BinaryReader(settingsStream);
				currentFilename = fileName;
				settings.ActiveSpeech = settingsReader.ReadBoolean();
				settings.inChar = settingsReader.ReadBoolean();
				settings.inSoundM = settingsReader.ReadBoolean();
				settings.inSoundF = settingsReader.ReadBoolean();
				settings.inWord = settingsReader.ReadBoolean();
				settings.inSentence = settingsReader.ReadBoolean();
				settings.inEdit = settingsReader.ReadBoolean();
				settings.inMoveChar = settingsReader.ReadBoolean();
				settings.inMoveWord = settingsReader.ReadBoolean();
				settings.inMoveBlockWord = settingsReader.ReadBoolean();
				settings.inMoveRow = settingsReader.ReadBoolean();
				settings.inMoveSentence = settingsReader.ReadBoolean();
				settings.inMovePositionSentence = settingsReader.ReadBoolean();
				settings.inMoveBlockSentence = settingsReader.ReadBoolean();
				settings.inMove = settingsReader.ReadBoolean();
				settings.inSpeakMessage = settingsReader.ReadBoolean();
				settings.inSpeakMenu = settingsReader.ReadBoolean();
				settings.inSpeakNumber = settingsReader.ReadBoolean();
				settings.playContinueSound = settingsReader.ReadBoolean();
				settings.allowBreakSpeech = settingsReader.ReadBoolean();
				char[] cArray = new char[256];
				cArray = settingsReader.ReadChars(256);
				// The first character of each block holds the name length. For example, a value of
				// 5 copies characters 1..5 into the name and the rest of the 256 is ignored.
				int length = cArray[0];
				char[] cArray2 = new char[length];
				for(int i = 1; i<=length; i++) cArray2[i-1] = cArray[i];
				settings.voice1 = new string(cArray2);
				cArray = settingsReader.ReadChars(256);
				length = cArray[0];
				cArray2 = new char[length];
				for(int i = 1; i<=length; i++) cArray2[i-1] = cArray[i];
				settings.voice2 = new string(cArray2);
				settings.speed = settingsReader.ReadInt32();
				settings.volume = settingsReader.ReadInt32();

				settingsReader.Close();
				settingsStream.Close();
			}
			speakTask.SendMessage(fileName, wsMessages.mMessages.wsInPgm_LoadSettings);
		}

		
	
        /// <summary>
        /// Speaks the box text from `startIndex` on and passes that index along, so the task's
        /// selection offsets map back into the full text. When there is no section to speak, it
        /// moves the caret to the end and completes at once. It always returns an empty string, and
        /// it ignores calls while speech is pending.
        /// </summary>
        public string SpeakText(TextBoxBase tBB, int startIndex, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections){
			if(speechDone){
				this.textBoxBase = tBB;
				this.beepStyle = beepStyle;
				Fenvitra.Text t = new Fenvitra.Text((tBB.Text.Substring(startIndex)));
				if(t.GetFirstSection() == null){
					if(textBoxBase != null && !textBoxBase.IsDisposed){
						textBoxBase.SelectionLength = 0;
						textBoxBase.SelectionStart = tBB.Text.Length;
					}
					TalkCompleteHandler(false, speakTask.SocialStoryBeep);
					return "";
				}
				else{
					speechDone = false;
					speechAborted = false;
					speakTask.SpeakText(tBB.Text.Substring(startIndex), startIndex, msg, speakAllSections);
				}
			}
			return "";
		}

		/// <summary>
		/// Speaks a plain string with no highlighting target; same gating and empty-text handling
		/// as `SpeakText`, with `speakAllSections` false.
		/// </summary>
		public string Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle){
			if(speechDone){
				this.textBoxBase = null;
				this.beepStyle = beepStyle;
				Fenvitra.Text t = new Fenvitra.Text(text);
				if(t.GetFirstSection() == null){
					TalkCompleteHandler(false, speakTask.SocialStoryBeep);
					return "";
				}
				else{
					speechDone = false;
					speechAborted = false;
					speakTask.SpeakText(text, 0, msg, false);
				}
			}
			return "";
		}

        /// <summary>
        /// Same as the three-argument overload but lets the caller choose `speakAllSections`.
        /// </summary>
        public string Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections)
        {
            if (speechDone)
            {
                this.textBoxBase = null;
                this.beepStyle = beepStyle;
                Fenvitra.Text t = new Fenvitra.Text(text);
                if (t.GetFirstSection() == null)
                {
                    TalkCompleteHandler(false, speakTask.SocialStoryBeep);
                    return "";
                }
                else
                {
                    speechDone = false;
                    speechAborted = false;
                    speakTask.SpeakText(text, 0, msg, speakAllSections);
                }
            }
            return "";
        }

		/// <summary>
		/// Hides the service window after the constructor's `Show`, or maximizes it for inspection
		/// in test mode.
		/// </summary>
		private void WinSpeechService2_Shown(object sender, System.EventArgs e)
		{
			if(!TestRun)
				this.Hide();
			else
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}

		/// <summary>
		/// Clears the test log; `BeginUpdate`/`EndUpdate` avoid a redraw per removed item.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			LBTest.BeginUpdate();
			LBTest.Items.Clear();
			LBTest.EndUpdate();
		}
	}
}
