/*
 * Drives an external speech window through WM_COPYDATA messages and reads the text of a text box
 * aloud one section at a time. SpeakText stops any earlier session and its thread. It then creates
 * a SpeakClass that splits the text from startIndex into sections and runs its SpeakText loop on a
 * new thread. For each section the worker sends the text to the speech window, or plays a wav/mp3
 * file, and then spins until sectionDone is set. The owner's window procedure must pass messages
 * to ProcessMessage, which raises the static WSPosition/WSDone events; ON_WSDone moves the caret,
 * picks the next section and releases the worker. LoadSettings reads a binary settings record and
 * then notifies the speech window.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using Microsoft.DirectX;
using Microsoft.DirectX.AudioVideoPlayback;

namespace Fenvitra.Communication
{
	public class NewWinSpeechService
	{
		/// <summary>
		/// The current speaking session; it is replaced on every SpeakText call and stays null
		/// until the first one, so ProcessMessage does nothing before then.
		/// </summary>
		private SpeakClass sc=null;

		private string userName="";
		/// <summary>
		/// Filled by LoadSettings in the exact field order of the settings file.
		/// </summary>
		public wsSettings settings;
		/// <summary>
		/// Layout of the COPYDATASTRUCT that WM_COPYDATA's lParam points to: dwData carries the
		/// mMessages command, cbData the payload byte count and lpData the payload.
		/// </summary>
		private struct wsDataStruct
		{
			public uint dwData;
			public uint cbData;
			public IntPtr lpData;
		}
		private const int WM_COPYDATA = 0x004A;

		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern IntPtr SendMessage(IntPtr hwnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Handle of the window that receives replies; it is passed as wParam of WM_COPYDATA, which
		/// identifies the sending window.
		/// </summary>
		private IntPtr owner;
		private IntPtr winspeechWindow;
		private string defaultWavPath="\\Wavfile\\";
		private string defaultMP3Path="\\MP3file\\";
		private string defaultPictureBookPath="\\PBookfile";
		private string defaultQuestionPath="\\Questions";
		/// <summary>
		/// The setter appends a backslash so that callers can concatenate a bare file name, e.g.
		/// "C:\Sounds" becomes "C:\Sounds\"; an empty value stays empty.
		/// </summary>
		public string DefaultWavPath
		{
			set 
			{ 
				defaultWavPath=value;
				if (defaultWavPath.Length>0)
					if (defaultWavPath[defaultWavPath.Length-1]!='\\')
						defaultWavPath=defaultWavPath+"\\";
			}
			get 
			{
				return defaultWavPath;
			}

		}
		public string DefaultMP3Path
		{
			set 
			{ 
				defaultMP3Path=value;
				if (defaultMP3Path.Length>0)
					if (defaultMP3Path[defaultMP3Path.Length-1]!='\\')
						defaultMP3Path=defaultMP3Path+"\\";
			}
			get 
			{
				return defaultMP3Path;
			}

		}
		/// <summary>
		/// Unlike the wav and MP3 setters, no trailing backslash is added here.
		/// </summary>
		public string DefaultPictureBookPath
		{
			set 
			{ 
				defaultPictureBookPath=value;
			}
			get 
			{
				return defaultPictureBookPath;
			}
		}
		public string DefaultQuestionPath
		{
			set 
			{ 
				defaultQuestionPath=value;
			}
			get 
			{
				return defaultQuestionPath;
			}
		}
		/// <summary>
		/// Replaces the field defaults with folders under the application startup directory. The
		/// wav and MP3 fields are assigned directly, bypassing the setters, so they have no
		/// trailing backslash until SpeakText copies them into SpeakClass, whose setters add it.
		/// </summary>
		public NewWinSpeechService(IntPtr owner,IntPtr winspeechWindow)
		{
			this.owner=owner;
			this.winspeechWindow=winspeechWindow;
			defaultPictureBookPath=Application.StartupPath+"\\PBookFile";
			defaultQuestionPath=Application.StartupPath+"\\QuestionFile";
			defaultWavPath=Application.StartupPath+"\\Wavfile";
			defaultMP3Path=Application.StartupPath+"\\MP3file";
		}

		public NewWinSpeechService(IntPtr owner,IntPtr winspeechWindow,string userName):this(owner,winspeechWindow)

		{
			this.userName=userName;
		}


		private Thread t=null;
		/// <summary>
		/// startIndex is a character offset into tBB.Text where reading starts; msg is the command
		/// sent with every normal section and also chooses how positions are shown in the text box.
		/// </summary>
		public void SpeakText(TextBoxBase tBB,int startIndex,wsMessages.mMessages msg,wsBeepMode beepMode,bool speakAllSections)
		{
			// The old session is stopped first: StopAll sets the flags that end the old worker's
			// wait loop and make its event handlers ignore later messages, and it tells the speech
			// window to quit.
			if (sc!=null) 
			{
				sc.StopAll();
				sc=null;
				while (sc!=null){}
			}
			// The old worker thread is then aborted and joined, so no more than one worker runs
			// when the new one starts.
			if (t!=null)
			{
				
				t.Abort();
				t.Join();
				t=null;
			}
			sc=new SpeakClass(owner,winspeechWindow,tBB,startIndex,msg,beepMode,speakAllSections);					
			// The paths are copied before the thread starts because the worker reads them when it
			// builds file names.
			sc.DefaultMP3Path=DefaultMP3Path;
			sc.DefaultWavPath=DefaultWavPath;
			sc.DefaultPictureBookPath=DefaultPictureBookPath;
			sc.DefaultQuestionPath=DefaultQuestionPath;
			ThreadStart ts=new ThreadStart(sc.SpeakText);
			t=new Thread(ts);
			t.Priority=System.Threading.ThreadPriority.AboveNormal;
			t.Start();
		}
		~NewWinSpeechService(			)
		{
			sc=null;
		}
		/// <summary>
		/// Must be called from the owner's window procedure for each message; it is the only route
		/// by which done and position replies reach the session, so without it the worker stays in
		/// its wait until StopAll.
		/// </summary>
		public void ProcessMessage(Message m)
		{
			if (sc!=null)
			sc. ProcessMessage(m);  
		}
		/// <summary>
		/// Record layout: 20 booleans, two 256-character voice blocks, then speed and volume as
		/// Int32. If the file is missing, nothing is read and settings keep their values.
		/// </summary>
		public void LoadSettings(string fileName)
		{
			if (File.Exists(fileName))
			{
				FileStream f=new FileStream(fileName,FileMode.Open,FileAccess.Read);
				BinaryReader br=new BinaryReader(f);
				settings.ActiveSpeech=br.ReadBoolean();
				settings.inChar=br.ReadBoolean();
				settings.inSoundM=br.ReadBoolean();
				settings.inSoundF=br.ReadBoolean();
				settings.inWord=br.ReadBoolean();
				settings.inSentence=br.ReadBoolean();
				settings.inEdit=br.ReadBoolean();
				settings.inMoveChar=br.ReadBoolean();
				settings.inMoveWord=br.ReadBoolean();
				settings.inMoveBlockWord=br.ReadBoolean();
				settings.inMoveRow=br.ReadBoolean();
				settings.inMoveSentence=br.ReadBoolean();
				settings.inMovePositionSentence=br.ReadBoolean();
				settings.inMoveBlockSentence=br.ReadBoolean();
				settings.inMove=br.ReadBoolean();
				settings.inSpeakMessage=br.ReadBoolean();
				settings.inSpeakMenu=br.ReadBoolean();
				settings.inSpeakNumber=br.ReadBoolean();
				settings.playContinueSound=br.ReadBoolean();
				settings.allowBreakSpeech=br.ReadBoolean();
				// Each voice block is length-prefixed: its first char holds the length and the
				// next chars hold the name, e.g. (char)5 followed by "Voice" yields "Voice".
				char[] ts=new char[256];
				ts=br.ReadChars(256);
					
				int len=ts[0];
				char[] s=new char[len];
				int i=1;
				while (i<=len)
				{
					s[i-1]=ts[i];
					i=i+1;
				}
				settings.voice1=new string(s);
				ts=br.ReadChars(256);

				
				len=ts[0];
				s=new char[len];
				i=1;
				while (i<=len)
				{
					s[i-1]=ts[i];
					i=i+1;
				}
				settings.voice2=new string(s);

				settings.speed=br.ReadInt32();
				settings.volume=br.ReadInt32();
                
				br.Close();
				f.Close();
			}
			// Sent whether or not the file existed, so the speech window always receives the path.
			SendMessage(fileName,wsMessages.mMessages.wsInPgm_LoadSettings);
		}
		/// <summary>
		/// Copies a payload into unmanaged memory: int and bool go into a pointer-sized block, and
		/// a string goes in as ANSI text with an extra NUL appended. Any other type gives a zero
		/// pointer. The caller frees the block.
		/// </summary>
		private IntPtr TranslateData(object obj)
		{
			IntPtr pData;
			pData=(System.IntPtr) 0;
			if (obj is int) 
			{
				int i=0;
				pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				Marshal.StructureToPtr(i, pData, false);
			}
			else if (obj is bool)
			{
				bool b=true;
				pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				Marshal.StructureToPtr(b, pData, false);
			}
			else if (obj is string)
			{
				string msg=(string)obj+"\0";
				pData = Marshal.StringToHGlobalAnsi(msg);
			}
			else
				pData=(System.IntPtr) 0;
			return pData;
			}
			/// <summary>
			/// Builds the COPYDATASTRUCT in unmanaged memory and sends it. The Win32 SendMessage
			/// returns only after the receiver has handled the message, so both blocks can be freed
			/// right afterwards. Nothing is sent while winspeechWindow is zero.
			/// </summary>
			private void SendMessage(object data,wsMessages.mMessages msg)
			{
				try
				{
					wsDataStruct dataStruct=new wsDataStruct();
					IntPtr pData=TranslateData(data);
					dataStruct.dwData=(uint)msg;
					if (data is string)
						dataStruct.cbData=(uint)((string)data).Length+1;
					else
						dataStruct.cbData=(uint)Marshal.SizeOf(data);
					dataStruct.lpData=pData;

					IntPtr mem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(wsDataStruct)));
					Marshal.StructureToPtr(dataStruct, mem, false);
					//send actual message
					if ((int)winspeechWindow!=0)
						SendMessage(winspeechWindow,WM_COPYDATA,owner, mem);
					Marshal.FreeHGlobal(pData);
					Marshal.FreeHGlobal(mem);
				}
				catch (ArgumentNullException e)
				{
					MessageBox.Show("Tecknet saknar översättning i språkresursfilen.\nFelmeddelande: "+e.Message,"Kunde inte sända data till talsyntes!");
				}
			}

			#region SpeakClass
			/// <summary>
			/// One speaking session. It keeps its own copies of the handles and paths because its
			/// SpeakText runs on the worker thread.
			/// </summary>
			private class SpeakClass
		{

					
			private const int WM_COPYDATA = 0x004A;
			private IntPtr winspeechWindow;
			private IntPtr owner;
			private wsMessages.mMessages msg;
			private Audio audioPlayer;
			/// <summary>
			/// Volatile because it is written by the handlers on the thread that processes window
			/// messages, and by StopAll, while the worker polls it in busy loops.
			/// </summary>
			private volatile bool sectionDone = false;

			[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=CharSet.Auto, SetLastError=true)]
			private static extern IntPtr SendMessage(IntPtr hwnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

			public struct wsDataStruct
			{
				public uint dwData;
				public uint cbData;
				public IntPtr lpData;
			}

			private string defaultWavPath="\\Wavfile\\";
			private string defaultMP3Path="\\MP3file\\";
			private string defaultPictureBookPath="\\PBookfile";
			private string defaultQuestionPath="\\Questions";
			public string DefaultWavPath
			{
				set 
				{ 
					defaultWavPath=value;
					if (defaultWavPath.Length>0)
						if (defaultWavPath[defaultWavPath.Length-1]!='\\')
							defaultWavPath=defaultWavPath+"\\";
				}
				get 
				{
					return defaultWavPath;
				}

			}
			public string DefaultMP3Path
			{
				set 
				{ 
					defaultMP3Path=value;
					if (defaultMP3Path.Length>0)
						if (defaultMP3Path[defaultMP3Path.Length-1]!='\\')
							defaultMP3Path=defaultMP3Path+"\\";
				}
				get 
				{
					return defaultMP3Path;
				}

			}
			public string DefaultPictureBookPath
			{
				set 
				{ 
					defaultPictureBookPath=value;
				}
				get 
				{
					return defaultPictureBookPath;
				}
			}
			public string DefaultQuestionPath
			{
				set 
				{ 
					defaultQuestionPath=value;
				}
				get 
				{
					return defaultQuestionPath;
				}
			}
			/// <summary>
			/// Loops until currentSection is null. For each section it clears sectionDone, starts
			/// the section, and spins until ON_WSDone or StopAll sets the flag; ON_WSDone is what
			/// advances currentSection.
			/// </summary>
			public void SpeakText()
			{
				while (currentSection!=null)
				{
					sectionDone=false;

					switch (currentSection.SectionType)
					{
						case Section.SpecialSectionType.stNormal:
									// The speech window answers with position and done messages,
									// which arrive through ProcessMessage.
									SendMessage(currentSection.GetSectionText(true),msg);
							while (!sectionDone);
							break;
						case Section.SpecialSectionType.stWaveFile:
						case Section.SpecialSectionType.stMP3File:
							string s=currentSection.GetSectionText(true);
							// A name without a colon is taken as relative, e.g. "bell" in a wave
							// section becomes defaultWavPath + "bell.wav"; a name with a colon is
							// used unchanged, without an added extension.
							if (s.IndexOf(':')==-1)
							{
								if (currentSection.GetSpecialSectionType()==Section.SpecialSectionType.stWaveFile)
								{
									s=this.defaultWavPath+s+".wav";
								}
								else
								{
									 s=this.defaultMP3Path+s+".mp3";
								}

							}
							
							if (File.Exists(s))
							{
								if (audioPlayer==null)
									audioPlayer=new Audio(s,true);
								else
									audioPlayer.Open(s,true);
								while ((audioPlayer.Playing)&&(audioPlayer.CurrentPosition<audioPlayer.Duration-0.01));
								audioPlayer.Stop();
								bool b=true;
								// No speech window takes part in playback, so SpeechDone is sent
								// to the owner directly. It loops back through ProcessMessage to
								// ON_WSDone, just as for a spoken section.
								this.SendMessageToSelf(b,wsMessages.mMessages.wsOut_SpeechDone);
								while (!sectionDone);
							}
							else
							{
								// A missing file is skipped in the same way, so the loop still
								// advances.
								this.SendMessageToSelf(true,wsMessages.mMessages.wsOut_SpeechDone);
								while (!sectionDone);
							}

							break;
						default:
							this.SendMessageToSelf(true,wsMessages.mMessages.wsOut_SpeechDone);
							while (!sectionDone);
							break;

					}
				}
				textStartIndex=0;
			}
			

			/// <summary>
			/// Parses the text from startIndex on. textStartIndex is the absolute text-box index of
			/// the current section, e.g. startIndex 10 with a first section at position 3 gives 13.
			/// </summary>
			public SpeakClass(IntPtr owner,IntPtr wsWindow,TextBoxBase tBB,int startIndex,wsMessages.mMessages msg, wsBeepMode beepMode,bool speakAllSections)
			{
				this.owner=owner;
				this.winspeechWindow=wsWindow;
				this.speakAllSections=speakAllSections;
				textToSpeak=new Text(tBB.Text.Substring(startIndex));
				currentSection=textToSpeak.GetFirstSection();
				if (currentSection!=null)
					textStartIndex=startIndex+currentSection.Position;
				this.textBoxBase=tBB;
				Section s=textToSpeak.GetFirstSection();
				this.msg=msg;
				// WSPosition and WSDone are static, so handlers of earlier sessions stay
				// subscribed; their speechAborted flag makes them return at once.
				WSPosition+=new WSEventHandler(this.ON_WSPosition);
				WSDone+=new WSEventHandler(this.ON_WSDone);
				
			}
			~SpeakClass()
			{
				sectionDone=true;
				this.SendMessage("Close",wsMessages.mMessages.wsInPgm_QuitAllSpeech);
			}
			/// <summary>
			/// The flags are set first so that handlers stop reacting and the worker leaves its
			/// wait; then the speech window is told to quit and any audio is stopped.
			/// </summary>
			public void StopAll()
			{
				speechAborted=true;
				sectionDone=true;
				this.SendMessage("Close",wsMessages.mMessages.wsInPgm_QuitAllSpeech);
				if (audioPlayer!=null)
					audioPlayer.Stop();
			}
			private IntPtr TranslateData(object obj)
			{
				IntPtr pData;
				pData=(System.IntPtr) 0;
				if (obj is int) 
				{
					int i=0;
					pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
					Marshal.StructureToPtr(i, pData, false);
				}
				else if (obj is bool)
				{
					bool b=true;
					pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
					Marshal.StructureToPtr(b, pData, false);
				}
				else if (obj is string)
				{
					string msg=(string)obj+"\0";
					pData = Marshal.StringToHGlobalAnsi(msg);
				}
				else
					pData=(System.IntPtr) 0;
				
				return pData;

			}

			/// <summary>
			/// Sends signal to owner window that the read-thread stopped
			/// </summary>
			/// <param name="msg">message specifying whether the stop was call from wswindow or was calculated from the read module</param>
			public void SendMessageToSelf(object data,wsMessages.mMessages msg)
			{
				// Same packing as SendMessage, but the target is the owner window, so the message
				// comes back through ProcessMessage on the owner's thread; there is no zero-handle
				// check.
				try
				{
					wsDataStruct dataStruct=new wsDataStruct();
					IntPtr pData=TranslateData(data);
					dataStruct.dwData=(uint)msg;
					if (data is string)
						dataStruct.cbData=(uint)((string)data).Length+1;
					else
						dataStruct.cbData=(uint)Marshal.SizeOf(data);
					dataStruct.lpData=pData;

					IntPtr mem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(wsDataStruct)));
					Marshal.StructureToPtr(dataStruct, mem, false);
					//send actual message
					SendMessage(owner,WM_COPYDATA,owner, mem);
					Marshal.FreeHGlobal(pData);
					Marshal.FreeHGlobal(mem);
				}
				catch (ArgumentNullException e)
				{
					MessageBox.Show("Tecknet saknar översättning i språkresursfilen.\nFelmeddelande: "+e.Message,"Kunde inte sända data till talsyntes!");
				}
			}
			/// <summary>
			/// Sends a command message to winspeech-window
			/// </summary>
			/// <param name="data">a string or an int or a bool</param>
			/// <param name="msg">a mMessages-command specifying what to do with the data-param</param>
			public void SendMessage(object data,wsMessages.mMessages msg)
			{
				try
				{
					wsDataStruct dataStruct=new wsDataStruct();
					IntPtr pData=TranslateData(data);
					dataStruct.dwData=(uint)msg;
					if (data is string)
						dataStruct.cbData=(uint)((string)data).Length+1;
					else
						dataStruct.cbData=(uint)Marshal.SizeOf(data);
					dataStruct.lpData=pData;

					IntPtr mem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(wsDataStruct)));
					Marshal.StructureToPtr(dataStruct, mem, false);
					//send actual message
					if ((int)winspeechWindow!=0)
						SendMessage(winspeechWindow,WM_COPYDATA,owner, mem);
					Marshal.FreeHGlobal(pData);
					Marshal.FreeHGlobal(mem);
				}
				catch (ArgumentNullException e)
				{
					MessageBox.Show("Tecknet saknar översättning i språkresursfilen.\nFelmeddelande: "+e.Message,"Kunde inte sända data till talsyntes!");
				}
			}
			#region Events

			/// <summary>
			/// Processes an incoming message from winspeech-window
			/// </summary>
			/// <param name="m">A message</param>
			public void ProcessMessage(Message m)
			{
				// lParam points to sender memory that is valid only during the SendMessage call,
				// so the struct is copied out at once.
				if (m.Msg==WM_COPYDATA)
				{
					wsDataStruct dataStruct=(wsDataStruct)Marshal.PtrToStructure(m.LParam,typeof(wsDataStruct));
					uint msg=dataStruct.dwData;

					switch ((wsMessages.mMessages)msg)
					{
						case wsMessages.mMessages.wsOut_SpeechPosition:
							// The payload is an int offset within the current section's text.
							int pos=(int)Marshal.PtrToStructure(dataStruct.lpData,typeof(int));

							OnWSPosition(new WSPostionEventArgs(DateTime.Now,pos));
  							break;
						case wsMessages.mMessages.wsOut_SpeechDone:
							OnWSDone(new WSEventArgs(DateTime.Now));
							break;
					} // end of switch(msg)
				}// end of if Msg==WM_COPYDATA
			} // end of ProcessMessage()

			private Text textToSpeak=null;
			private Section currentSection=null;
			private bool speakAllSections=false;
			private TextBoxBase textBoxBase=null;
			private int textStartIndex=0;
			public bool speechAborted=false;


		


			public class WSEventArgs: EventArgs
			{
				public DateTime time;
				public WSEventArgs(DateTime time)
				{
					this.time=time;
				}
			}

			public class WSPostionEventArgs: WSEventArgs
			{
				public int position;
				public WSPostionEventArgs(DateTime time, int position):base(time)
				{
					this.position=position;
				}
			}


			public static event WSEventHandler WSPosition;
			public static event WSEventHandler WSDone;


			public delegate void WSEventHandler(object o,WSEventArgs e);


			/// <summary>
			/// Static raisers; every subscribed handler is invoked with a new Object as sender.
			/// </summary>
			public static void OnWSPosition(WSPostionEventArgs e)
			{
				if (WSPosition!=null)
					WSPosition(new Object (),e);
			}
			public static void OnWSDone(WSEventArgs e)
			{
				if (WSDone!=null)
					WSDone(new Object(),e);
			}
			
			/// <summary>
			/// For MoveBlockSentence it selects the word at the spoken position, e.g.
			/// textStartIndex 13 and position 4 put the selection start at 17. For
			/// MovePositionSentence it only moves the caret; other commands change nothing.
			/// </summary>
			public void ON_WSPosition(object o,WSEventArgs e)
			{
				if (speechAborted) return;
					

				WSPostionEventArgs pos=(WSPostionEventArgs)e;
				if (msg==wsMessages.mMessages.wsIn_MoveBlockSentence)
				{
					textBoxBase.SelectionStart=textStartIndex+pos.position;
				
					textBoxBase.SelectionLength=currentSection.getNextWordLength(pos.position);
				}
				else if (msg==wsMessages.mMessages.wsIn_MovePositionSentence)
					textBoxBase.SelectionStart=textStartIndex+pos.position;
			}

			public void ON_WSDone(object o,WSEventArgs e)
			{
				if (speechAborted) return;
				// Advances the Text object's own cursor, so it is called exactly once per finished
				// section.
				Section next=textToSpeak.GetNextSection();
				//set cursorposition to startposition of next section
				if (next!=null)
				{
					// textStartIndex minus currentSection.Position is the absolute index where the
					// parsed text began, e.g. 13 - 3 + 20 = 30 for a next section at 20.
					textBoxBase.SelectionStart=textStartIndex-currentSection.Position+next.Position;
					textStartIndex=textBoxBase.SelectionStart;
				}
				else // else send cursor to end of text
					textBoxBase.SelectionStart=textStartIndex+currentSection.Position+currentSection.Length+1;
				// Reading continues only when the section ends with a space or speakAllSections is
				// set; otherwise the null section ends the worker loop.
				if (currentSection.EndChar==' ')
					currentSection=next;
				else if (speakAllSections)
					currentSection=next;
				else 
					currentSection=null;
				// Set last, as a volatile write, so the worker sees the updated currentSection
				// once it leaves its wait.
				sectionDone=true;
			}
			

			#endregion
		}
			#endregion




	}
}
