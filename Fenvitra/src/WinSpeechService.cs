/*
 * Drives a separate speech program over WM_COPYDATA messages and shows its progress by moving the
 * selection in a text box. SpeakText splits the text from a start index into sections and handles
 * only the first one: it sends normal text to the speech window, plays wave or MP3 clips, runs
 * helper programs for picture book and question sections, or asks for a voice change. Replies
 * reach ProcessMessage, which moves the selection, and SpeechDone, which starts the next section
 * by calling SpeakText again. The fields speechDone, speechAborted, currentSection, textStartIndex
 * and textToSpeak carry state between these calls. StopAll raises speechAborted so pending steps
 * end, then pumps messages until speechDone is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using Microsoft.DirectX.AudioVideoPlayback;
using static Fenvitra.wsMessages;

namespace Fenvitra
{
	public class WinSpeechService : System.Windows.Forms.Form
	{		
		#region WIN32-import
		/// <summary>
		/// Win32 SendMessage waits until the receiving window has handled the message, so the
		/// WM_COPYDATA buffers stay valid for the whole call and can be freed as soon as it
		/// returns.
		/// </summary>
		[DllImport( "user32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		private static extern IntPtr SendMessage( IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam );
		[DllImport("user32.dll")]

		public static extern bool SetForegroundWindow(IntPtr hWnd);

		#endregion

		#region Definitioner

		/// <summary>
		/// Follows the field order of the Win32 COPYDATASTRUCT: dwData holds the mMessages code,
		/// cbData the payload size in bytes and lpData a pointer to the payload.
		/// </summary>
		public struct wsDataStruct
		{
			public uint    dwData;
			public uint    cbData;
			public IntPtr  lpData;
		}
		#endregion

		#region Variable

		// Windows message values
		private const int WM_COPYDATA = 0x4A;

		// Owner is this application
		private IntPtr owner;

		// Winspeech receiver window
		private IntPtr winspeechWindow;

		/// <summary>
		/// The text box whose selection follows the speech; SpeakText sets it, and it is null until
		/// that first call.
		/// </summary>
		TextBoxBase textBoxBase;
		/// <summary>
		/// A wave, MP3 or voice-change section ending in any other character runs straight on into
		/// a following section instead of finishing there.
		/// </summary>
		private char[] endChars = new char[3]{'.','!','?'};

		/// <summary>
		/// The first section of the most recent SpeakText call; the selection formulas and
		/// getNextWordLength are measured against it.
		/// </summary>
		private Section currentSection;
		/// <summary>
		/// Absolute index in the text box where currentSection starts; section positions are
		/// relative to the substring SpeakText parsed.
		/// </summary>
		private int textStartIndex = 0;
		private Text textToSpeak;
		/// <summary>
		/// The request code of the current speech; it decides whether the selection covers a word,
		/// only moves, or covers the whole section.
		/// </summary>
		private wsMessages.mMessages message;
		private BeepStyle beepStyle = BeepStyle.NoBeep;
		private bool speakAllSections = false;
		/// <summary>
		/// The constructor sets these under the startup folder; PlayBeep picks from them by
		/// BeepStyle.
		/// </summary>
		private string Beep1Filename = "";
		private string Beep2Filename = "";
		private string Beep3Filename = "";
		private string Beep4Filename = "";
		private string Beep5Filename = "";

		/// <summary>
		/// SpeakText sets this to false and the end of a section chain sets it to true; StopAll
		/// pumps messages until it is true again.
		/// </summary>
		public  bool speechDone = true;
		/// <summary>
		/// Offset inside the current section most recently reported by the speech program.
		/// </summary>
		private int speechPosition = 0;
		/// <summary>
		/// StopAll raises this; the wave and voice-change branches consume one, and the chaining
		/// code resets it to stop instead of continuing.
		/// </summary>
		private int speechAborted = 0;
		private bool moveToNextWordAfterAbortSpeech = true;

		private Microsoft.DirectX.AudioVideoPlayback.Audio audioPlayer;

		/// <summary>
		/// LoadSettings fills this; SpeakText and the continuation code read ActiveSpeech and
		/// playContinueSound.
		/// </summary>
		public wsSettings settings;
		private string userName = "";

		private string defaultWavPath ="\\Wavfile\\";
		/// <summary>
		/// The setter appends a trailing backslash when it is missing, so "C:\Sounds" becomes
		/// "C:\Sounds\" and an empty value stays empty; SpeakText puts this folder in front of wave
		/// names that have no colon.
		/// </summary>
		public string DefaultWavPath
		{
			get{ return defaultWavPath;}
			set
			{
				defaultWavPath = value; 
				if (defaultWavPath.Length > 0)
					if (defaultWavPath[defaultWavPath.Length-1]!= '\\')
						defaultWavPath += "\\";
			}
		}

		private string defaultMP3Path = "\\MP3file\\";
		public string DefaultMP3Path
		{
			get{ return defaultMP3Path;}
			set
			{
				defaultMP3Path = value;
				if (defaultMP3Path.Length > 0)
					if (defaultMP3Path[defaultMP3Path.Length-1]!= '\\')
						defaultMP3Path += "\\";
			}
		}

		/// <summary>
		/// No trailing backslash is added here, because SpeakText inserts one between this folder
		/// and the file name.
		/// </summary>
		private string defaultPictureBookPath = "\\PBookfile";
		public string DefaultPictureBookPath
		{
			get{ return defaultPictureBookPath;}
			set{ defaultPictureBookPath = value;}
		}

		private string defaultQuestionPath = "\\Questions";
		public string DefaultQuestionPath
		{
			get{ return defaultQuestionPath;}
			set{ defaultQuestionPath = value;}
		}

		/// <summary>
		/// Only ProcessMessage changes this, on the voice-one and voice-two replies; the
		/// voice-change branch of SpeakText waits on it.
		/// </summary>
		private bool secondVoiceActive = false;
		public bool SecondVoiceActive
		{
			get{ return secondVoiceActive;}
		}

		private bool speaking = false;

		#endregion

		/// <summary>
		/// A hidden rich text box that receives the text given to Speak, so SpeakText can work on a
		/// TextBoxBase.
		/// </summary>
		private System.Windows.Forms.RichTextBox RTBBuffer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// With an empty user name, picture book and question sections return without starting
		/// anything.
		/// </summary>
		public WinSpeechService(IntPtr owner, IntPtr winspeechWindow) : this( owner, winspeechWindow, "" ){}

		/// <summary>
		/// The owner handle goes out as wParam to identify the sender; winspeechWindow receives the
		/// messages, and a zero handle means nothing is sent.
		/// </summary>
		public WinSpeechService(IntPtr owner, IntPtr winspeechWindow, string userName)
		{
			InitializeComponent();
			this.userName = userName;
			this.owner = owner;
			this.winspeechWindow = winspeechWindow;

			// Questions
			defaultPictureBookPath = Application.StartupPath +"\\PBookFile";
			defaultQuestionPath = Application.StartupPath + "\\QuestionFile";

			Beep1Filename = Application.StartupPath + "\\StrukturSystem\\Beep1.wav";
			Beep2Filename = Application.StartupPath + "\\StrukturSystem\\Beep2.wav";
			Beep3Filename = Application.StartupPath + "\\StrukturSystem\\Beep3.wav";
			Beep4Filename = Application.StartupPath + "\\StrukturSystem\\Beep4.wav";
			Beep5Filename = Application.StartupPath + "\\StrukturSystem\\Beep5.wav";
		}

		/// <summary>
		/// Översätter data till en minnespekare.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private IntPtr TranslateData(object obj) 
		{ 
			// The memory comes from AllocHGlobal and the caller must release it with FreeHGlobal;
			// Int32 and bool get a pointer-sized block, and other non-string types get a zero
			// pointer.
			IntPtr ptrData = new IntPtr(); 
			if (obj is Int32) 
			{ 
				int integerValue = 0;
				ptrData = Marshal.AllocHGlobal( Marshal.SizeOf( typeof(IntPtr) ) ); 
				Marshal.StructureToPtr(integerValue,ptrData,false); 
			}
			else if (obj is bool)
			{ 
				bool booleanValue = true;
				ptrData = Marshal.AllocHGlobal( Marshal.SizeOf( typeof(IntPtr) ) ); 
				Marshal.StructureToPtr(booleanValue,ptrData,false); 
			} 
			else if (obj is string) 
			{ 
				// StringToHGlobalAnsi also adds its own terminator, so the block always ends in at
				// least one zero byte.
				string stringValue = (string)obj + "\0"; 
				ptrData = Marshal.StringToHGlobalAnsi(stringValue); 
			} else {
				ptrData=(IntPtr)0;
			}
			return ptrData; 
		}

		/// <summary>
		/// Sends string data to the process you specified.
		/// </summary>
		/// <param name="data">The string to send.</param>
		/// <param name="msg">The recieving application should use this to determine what to do with the string.</param>
		public void SendMessage( object data, mMessages msg )
		{
			// The payload and the struct pointing to it are built in unmanaged memory, sent
			// synchronously, and freed again before the method returns.
			try
			{
				wsDataStruct ds					= new wsDataStruct();
				IntPtr ptrData					= TranslateData(data);
				// The receiver dispatches on this code.
				ds.dwData						= (uint)msg;

				// A string counts one byte per character plus the terminator, so "Close" gives a
				// cbData of 6.
				if (data is string)
					ds.cbData					= (uint)((string)data).Length + 1;
				else
					ds.cbData					= (uint)Marshal.SizeOf( data );

				ds.lpData						= ptrData;

				// lParam must point to the struct itself, so the struct gets its own unmanaged
				// block.
				IntPtr  dsPtr					= Marshal.AllocHGlobal( Marshal.SizeOf( typeof(wsDataStruct) ) );
				Marshal.StructureToPtr(ds, dsPtr, false);

				// With no receiver window the buffers are still built and freed, but nothing is
				// sent.
				if (((IntPtr)winspeechWindow).ToInt32() != 0)
					SendMessage( winspeechWindow, WM_COPYDATA, owner, dsPtr );

				Marshal.FreeHGlobal(ptrData);
				Marshal.FreeHGlobal(dsPtr);
			}
			catch(ArgumentNullException ane)
			{
				// A null data value reaches Marshal.SizeOf, which throws ArgumentNullException;
				// the error is shown in a message box instead of being passed on.
				MessageBox.Show("Tecknet saknar översättning i språkresursfilen.\nFelmeddelande: " + ane.Message,
					"Kunde inte sända data till talsyntes!");
			}
		}

		/// <summary>
		/// The host must pass its window messages here; only WM_COPYDATA is handled, and its dwData
		/// holds the reply code from the speech program.
		/// </summary>
		public void ProcessMessage( Message m )
		{
			if (m.Msg == WM_COPYDATA)
			{
				wsDataStruct ds					= (wsDataStruct)Marshal.PtrToStructure(m.LParam, typeof(wsDataStruct));
				Section nextSection;

				switch( (mMessages)ds.dwData )
				{
					// Clearing secondVoiceActive ends the wait in SpeakText's voice-one branch;
					// SpeechDone then carries on, and if speech is still running the selection
					// moves to the next section.
					case mMessages.wsOut_VoiceOneActive:
						secondVoiceActive = false;
						SpeechDone();
						
						if (!speechDone)
						{
							textBoxBase.SelectionLength = 0;
							nextSection = textToSpeak.GetNextSection();
							if (nextSection != null)
								textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
							else
								textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 1;

							if (settings.playContinueSound) PlayBeep(this.beepStyle);
						}
						break;
					// Setting the flag ends the wait in SpeakText's voice-two branch.
					case mMessages.wsOut_VoiceTwoActive:
						secondVoiceActive = true;
						if (!speechDone)
						{
							textBoxBase.SelectionLength = 0;
							nextSection = textToSpeak.GetNextSection();
							if (nextSection != null)
								textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
							else
								textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 1;

							if (settings.playContinueSound) PlayBeep(this.beepStyle);
						}
						break;
					case mMessages.wsOut_SpeechPosition:
						// lpData points to an int offset within the current section; for example,
						// textStartIndex 22 and offset 5 put the selection start at 27.
						speechPosition = (int)Marshal.PtrToStructure(ds.lpData, typeof(int));
						if (this.message == mMessages.wsIn_MoveBlockSentence)
						{
							textBoxBase.SelectionStart = textStartIndex + speechPosition;
							// For block-sentence movement the word starting at that offset is
							// highlighted; position-sentence movement only moves the caret.
							textBoxBase.SelectionLength = currentSection.getNextWordLength( speechPosition );
						}
						else if (this.message == mMessages.wsIn_MovePositionSentence)
						{
							textBoxBase.SelectionStart = textStartIndex + speechPosition;
						}
						if (speechPosition == currentSection.Length)
						{
						}
						break;
					case mMessages.wsOut_SpeechDone:
						SpeechDone();
						break;
				}
			}
		}

		/// <summary>
		/// Runs when the speech program reports that a section is finished, and decides whether to
		/// stop or go on. The next section's absolute start is textStartIndex -
		/// currentSection.Position + nextSection.Position; for start index 20 and a first section
		/// at 2, textStartIndex is 22, and a next section at 15 gives 22 - 2 + 15 = 35.
		/// </summary>
		private void SpeechDone()
		{
			if (!speechDone)
			{
				speaking = true;
				textBoxBase.SelectionLength = 0;
				Section nextSection = textToSpeak.GetNextSection();
			
				if (nextSection != null)
				{
					textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
					// Sections that end in a space run on into a following wave or MP3 section or a
					// voice change without a pause.
					if (currentSection.EndChar == ' ')
					{
						if (nextSection.SectionType == Section.SpecialSectionType.stWaveFile  ||  
							nextSection.SectionType == Section.SpecialSectionType.stMP3File )
						{
							// If StopAll raised the abort count, the chain ends here: the count is
							// reset and speechDone is set, which releases StopAll's wait loop.
							if (speechAborted == 0) 
								SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
							else
							{
								speechAborted = 0;
								speechDone = true;
							}
							return;
						}
						else if (nextSection.SectionType == Section.SpecialSectionType.stChangeToVoice2)
						{
							// A change request goes out only when the wanted voice is not already
							// active; the reply comes back through ProcessMessage.
							if (!secondVoiceActive)
								this.SendMessage((object)"Change to voice 2", mMessages.wsInPgm_ChangeToVoiceTwo); 
							return;
						}
						else if (nextSection.SectionType == Section.SpecialSectionType.stChangeToVoice1)
						{
							if (secondVoiceActive)
								this.SendMessage((object)"Change to voice 1", mMessages.wsInPgm_ChangeToVoiceOne); 
							return;
						}
					}
					// In all-sections mode the next section is started; a beep follows only when
					// that call has already finished the chain, as a clip played in full does, and
					// nothing was aborted.
					if (speakAllSections)
					{
						if (speechAborted == 0)
						{
							SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
							if (speechDone)
							{
								if (speechAborted == 0) 
								{
									if (settings.playContinueSound) PlayBeep(this.beepStyle);
								}
							}
						}
						else
						{
							speechAborted = 0;
							speechDone = true;
						}
						return;
					}
			
				}
				else
					textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 1;
				// No next section, or single-section mode: the chain ends here with the continue
				// sound unless it was aborted.
				speechDone = true;
				if (speechAborted == 0) 
				{
					if (settings.playContinueSound) PlayBeep(this.beepStyle);
				}
			}
		}

		/// <summary>
		/// Raising speechAborted makes pending continuations stop instead of chaining, and NoBeep
		/// suppresses their continue sound. Audio is stopped, the speech program is told to quit,
		/// and the caret is then placed at the last reported speech position.
		/// </summary>
		public void StopAll()
		{
			if (!speechDone) 
			{
				speechAborted++;
				this.beepStyle = BeepStyle.NoBeep;
			}

			if (audioPlayer != null)
			{
				audioPlayer.Stop();
				// Spins until DirectX reports that playback has stopped, before the quit request
				// is sent.
				while (audioPlayer.Playing)	{}
				this.SendMessage((object)"Close", mMessages.wsInPgm_QuitAllSpeech);

				// If nothing was being spoken, the quit request is all that is needed.
				if (speechDone) return;

				speechDone = true;
			}
			else
			{
				this.SendMessage((object)"Close", mMessages.wsInPgm_QuitAllSpeech);

				if (speechDone) return;
			}

			// Pumps messages so ProcessMessage can deliver the reply that sets speechDone; the
			// loop runs until that happens.
			while (!speechDone)
			{
				Application.DoEvents();
			}
			if (textBoxBase != null)
			{
				textBoxBase.SelectionLength = 0;
				// Falls back to the section start when the sum would be negative.
				if (textStartIndex + this.speechPosition >= 0)
					textBoxBase.SelectionStart = textStartIndex + this.speechPosition;
				else
					textBoxBase.SelectionStart = textStartIndex;

				if (moveToNextWordAfterAbortSpeech)
				{
					// MP3, picture book and question sections move one character further; for
					// example, a caret at 30 with a word length of 4 ends at 34, or 35 for MP3.
					if (this.currentSection.SectionType == Section.SpecialSectionType.stNormal 
						||  this.currentSection.SectionType == Section.SpecialSectionType.stWaveFile  
						||  this.currentSection.SectionType == Section.SpecialSectionType.stChangeToVoice1 
						||  this.currentSection.SectionType == Section.SpecialSectionType.stChangeToVoice2 )
						textBoxBase.SelectionStart = textBoxBase.SelectionStart + currentSection.getNextWordLength( speechPosition );
					else
						textBoxBase.SelectionStart = textBoxBase.SelectionStart + currentSection.getNextWordLength( speechPosition ) + 1;
				}
			}
			// Clearing the text makes a nested SpeakText still in a wave or voice branch return at
			// its null check.
			textToSpeak = null;
			speechDone = true;
		}

		/// <summary>
		/// Reads a binary settings file in a fixed order that must match the writer: 20 booleans,
		/// two length-prefixed voice names and two Int32 values. The file name goes to the speech
		/// program whether or not the file exists.
		/// </summary>
		public void LoadSettings(string fileName)
		{

			if (File.Exists(fileName))
			{
				FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				System.IO.BinaryReader reader = new BinaryReader(fs);
		
				settings.ActiveSpeech = reader.ReadBoolean();
				
				settings.inChar		   = reader.ReadBoolean();
				settings.inSoundM		   = reader.ReadBoolean();
				settings.inSoundF		   = reader.ReadBoolean();
				settings.inWord		   = reader.ReadBoolean();
				settings.inSentence	   = reader.ReadBoolean();
				settings.inEdit		   = reader.ReadBoolean();
				settings.inMoveChar    = reader.ReadBoolean();
				settings.inMoveWord	   = reader.ReadBoolean();
				settings.inMoveBlockWord		   = reader.ReadBoolean();
				settings.inMoveRow		   = reader.ReadBoolean();
				settings.inMoveSentence		   = reader.ReadBoolean();
				settings.inMovePositionSentence = reader.ReadBoolean();
				settings.inMoveBlockSentence = reader.ReadBoolean();
				settings.inMove		   = reader.ReadBoolean();
				settings.inSpeakMessage	   = reader.ReadBoolean();
				settings.inSpeakMenu		   = reader.ReadBoolean();
				settings.inSpeakNumber		   = reader.ReadBoolean();
				settings.playContinueSound		   = reader.ReadBoolean();
				settings.allowBreakSpeech   = reader.ReadBoolean();
			
				// Each voice name fills a 256-character block: the first character holds the
				// length and the name follows, so 3 followed by "abc" gives "abc"; the length must
				// be at most 255.
				char[] cTemp = new char[256];
				cTemp =  reader.ReadChars(256);
				int nTemp = (int)cTemp[0];
				char[] cTemp1 = new char[nTemp];
				for (int i = 1; i <= nTemp; i++)
					cTemp1[i-1] = cTemp[i];
				settings.voice1       = new string(cTemp1);

				cTemp =  reader.ReadChars(256);
				nTemp = (int)cTemp[0];
				cTemp1 = new char[nTemp];
				for (int i = 1; i <= nTemp; i++)
					cTemp1[i-1] = cTemp[i];
				settings.voice2       = new string(cTemp1);

				settings.speed              = reader.ReadInt32();
				settings.volume             = reader.ReadInt32();

				reader.Close();
				fs.Close();
			}
			this.SendMessage(fileName, mMessages.wsInPgm_LoadSettings);
		}

		/// <summary>
		/// Copies the text into the hidden buffer and speaks from index 0, one section only.
		/// </summary>
		public string Speak( string text, wsMessages.mMessages msg, BeepStyle beepStyle )
		{
			this.RTBBuffer.Text = text;
			this.RTBBuffer.SelectionStart = 0;
			return SpeakText(this.RTBBuffer, this.RTBBuffer.SelectionStart, msg, beepStyle, false);
		}

		public string Speak( string text, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections  )
		{
			this.RTBBuffer.Text = text;
			this.RTBBuffer.SelectionStart = 0;

			return SpeakText(this.RTBBuffer, this.RTBBuffer.SelectionStart, msg, beepStyle, speakAllSections);
		}

		/// <summary>
		/// Reuses the one shared player and creates it on first use; the true argument starts
		/// playback at once. A missing file leaves the player as it was.
		/// </summary>
		private void PlayFile(string filename)
		{
			if (File.Exists(filename))
			{
				if(audioPlayer == null)
					audioPlayer = new Audio( filename, true );
				else
					audioPlayer.Open( filename, true );
			}
		}

		/// <summary>
		/// Each style plays one beep file and waits for it while pumping messages; the Double
		/// styles then play Beep1 as well. NoBeep and unlisted styles play nothing.
		/// </summary>
		private void PlayBeep(BeepStyle beepStyle)
		{
			switch (beepStyle)
			{
				case BeepStyle.FirstInList:
					PlayFile(this.Beep3Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;

				case BeepStyle.InTheMiddleOfList:
					PlayFile(this.Beep2Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;

				case BeepStyle.LastInList:
					PlayFile(this.Beep4Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;

				case BeepStyle.DoubleFirstInList:
					PlayFile(this.Beep3Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					PlayFile(this.Beep1Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;

				case BeepStyle.DoubleInTheMiddleOfList:
					PlayFile(this.Beep2Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					PlayFile(this.Beep1Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;

				case BeepStyle.DoubleLastInList:
					PlayFile(this.Beep4Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					PlayFile(this.Beep1Filename);
					if (audioPlayer != null)
						while (  !audioPlayer.Paused
							&&  !audioPlayer.Stopped
							&&   audioPlayer.CurrentPosition < audioPlayer.Duration )
						{
							Application.DoEvents();
						}
					break;
			}
		}


		/// <summary>
		/// Starts speaking at startIndex and handles only the first section; later sections follow
		/// through SpeechDone or through recursive calls made here. The return value is empty
		/// except for a question section, which returns the answer line.
		/// </summary>
		public string SpeakText(TextBoxBase tBB, int startIndex, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections  )

		{
			string returnValue = "";
			if (!speechDone) 
			{
			}
			speechAborted = 0;
			speechDone = false;
			this.textBoxBase = tBB;
			this.message = msg;
			this.beepStyle = beepStyle;
			this.speakAllSections = speakAllSections;

			// Section positions are relative to this substring; adding startIndex makes them
			// absolute.
			textToSpeak = new Text(textBoxBase.Text.Substring(startIndex));

			// Text with no sections ends the speech at once.
			if (textToSpeak.GetFirstSection() == null)
			{
				speechDone = true;
				return returnValue;
			}

			currentSection = textToSpeak.GetFirstSection();
			textStartIndex = startIndex + currentSection.Position;

			textBoxBase.SelectionStart = textStartIndex;
			// Sentence movement selects the whole section.
			if (this.message == mMessages.wsIn_MoveSentence)
				textBoxBase.SelectionLength = currentSection.Length;

			if (currentSection == null)
				return returnValue;

			switch (currentSection.SectionType)
			{
				case Section.SpecialSectionType.stNormal:
				{
					// With speech active, the section text is sent and the rest happens later, in
					// SpeechDone, when the reply arrives; otherwise the same stepping runs here
					// without speaking.
					if (settings.ActiveSpeech)
					{
						this.SendMessage(currentSection.GetSectionText(true), message);
					}
					else
					{
						textBoxBase.SelectionLength = 0;
						Section nextSection = textToSpeak.GetNextSection();
				
						if (nextSection != null)
						{
							textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
							if (currentSection.EndChar == ' ')
							{
								if (nextSection.SectionType == Section.SpecialSectionType.stWaveFile  ||  
									nextSection.SectionType == Section.SpecialSectionType.stMP3File )
								{
									if (speechAborted == 0) 
										SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
									else
										speechAborted = 0;
									break;
								}
							}
							if (speakAllSections)
							{
								if (speechAborted == 0) 
									SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
								else
									speechAborted = 0;
								break;
							}
						}
						else
							textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 1;
						speechDone = true;
						if (settings.playContinueSound) PlayBeep(this.beepStyle);
					}
					break;
				}
				case Section.SpecialSectionType.stWaveFile:
				case Section.SpecialSectionType.stMP3File:
				{
					// Block-sentence movement selects getWordLength() - 2 characters; sentence
					// movement selects the whole section.
					if (message == mMessages.wsIn_MoveBlockSentence)
						textBoxBase.SelectionLength = currentSection.getWordLength() - 2;
					else if (message == mMessages.wsIn_MoveSentence)
						textBoxBase.SelectionLength = currentSection.Length;

					string wavFile = currentSection.GetSectionText(true);

					// A name without a colon counts as relative: "ding" becomes defaultWavPath +
					// "ding.wav", or the MP3 folder with ".mp3".
					if (wavFile.IndexOf(':') == -1)
					{
						if (currentSection.GetSpecialSectionType() == Section.SpecialSectionType.stWaveFile)
						{
							wavFile = this.defaultWavPath + wavFile + ".wav";
						}
						else
						{
							wavFile = this.defaultMP3Path + wavFile + ".mp3";
						}
					}
					
					// Plays the clip to within 0.01 s of its end while pumping messages; any
					// exception drops the player so the next use creates a new one.
					try
					{
						if (File.Exists(wavFile))
						{
							if(audioPlayer == null)
								audioPlayer = new Audio( wavFile, true );
							else
								audioPlayer.Open( wavFile, true );
					
							while (  audioPlayer.Playing
								  && audioPlayer.CurrentPosition < audioPlayer.Duration-0.01 )
							{
								Application.DoEvents();
							}
							audioPlayer.Stop();
						}
					}
					catch 
					{
						this.audioPlayer = null;
					}
					// A stop during playback uses up one abort count and returns; otherwise the
					// count goes down, but not below zero.
					if (speechAborted > 0)
					{
						speechAborted--;
						return returnValue;
					}
					else
					{
						speechAborted--;
						if (speechAborted<0)
						{
							speechAborted = 0;
						}
					}
					if (textToSpeak == null) return returnValue;

					Section nextSection = textToSpeak.GetNextSection();
				
					if (nextSection != null)
					{
						if (textBoxBase == null) return "";
						textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
						// A clip not ending in a sentence mark runs on into a following clip or
						// text section.
						if (Array.IndexOf(this.endChars, currentSection.EndChar) == -1)
						{
							if (nextSection.SectionType == Section.SpecialSectionType.stWaveFile  ||  
								nextSection.SectionType == Section.SpecialSectionType.stMP3File ||
								nextSection.SectionType == Section.SpecialSectionType.stNormal )
							{
								if (speechAborted == 0) 
									SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
								else
									speechAborted = 0;
								return returnValue;;
							}
						}
					}
					else
					{
						textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 2;
						if (currentSection.SectionType == Section.SpecialSectionType.stMP3File)
							textBoxBase.SelectionStart += 1;
					}
					speechDone = true;
					textBoxBase.SelectionLength = 0;
					if (settings.playContinueSound) PlayBeep(this.beepStyle);
					break;
				}
				case Section.SpecialSectionType.stPictureBookFile:
				{
					// Needs a user name; builds quoted arguments with quotes removed from the
					// values, for example "/u u1" "/f ...\x.pbo" "/r true".
					if (userName.Trim() == "") return returnValue;

					string fileName = currentSection.GetSectionText(true);

					if (fileName.IndexOf(":") == -1)
						fileName = this.defaultPictureBookPath +  "\\" + fileName + ".pbo";

					string arguments = "\"/u " + userName.Replace("\"", "") + "\"";
					arguments = arguments + " \"/f " + fileName.Replace("\"", "") + "\"";
					arguments += " \"/r true\"";

					FileInfo fileInfo = new FileInfo(Application.StartupPath + "\\PictureBook.exe");

					ProcessStartInfo startInfo = new ProcessStartInfo();
					startInfo.FileName = fileInfo.FullName;
					startInfo.Arguments = arguments;
					startInfo.WorkingDirectory = fileInfo.DirectoryName;
					startInfo.UseShellExecute = false;
					startInfo.RedirectStandardOutput = false;

					// Start the process.
					Process ddStartTest = Process.Start(startInfo);
					if (ddStartTest == null)
					{	// error, could not start the process
						MessageBox.Show("Kunde inte starta programmet.","Fel vid körning av program");
					}
					else
					{
						// The owning form is disabled while WaitForExit blocks on the helper, then
						// enabled again and brought to the front.
						this.textBoxBase.FindForm().Enabled = false;
						ddStartTest.WaitForExit();
						this.textBoxBase.FindForm().Enabled = true;

						SetForegroundWindow(this.textBoxBase.FindForm().Handle);

						Section nextSection = textToSpeak.GetNextSection();
				
						if (nextSection != null)
						{
							// startIndex + nextSection.Position gives the same absolute index as
							// the formula used elsewhere.
							textBoxBase.SelectionStart = (int) startIndex + nextSection.Position;
						}
						else
							textBoxBase.SelectionStart = textStartIndex + currentSection.Position + currentSection.Length + 2;
						speechDone = true;
						textBoxBase.SelectionLength = 0;
						if (settings.playContinueSound) PlayBeep(this.beepStyle);
					}
					break;
				}
				// Same launch as the picture book, but standard output is redirected and its first
				// line is the answer.
				case Section.SpecialSectionType.stQuestionFile:
				{
					if (userName.Trim() == "") return returnValue;

					string fileName = currentSection.GetSectionText(true);

					if (fileName.IndexOf(":") == -1)
						fileName = this.defaultQuestionPath +  "\\" + fileName + ".qfi";

					
					string arguments = "\"/u " + userName.Replace("\"", "") + "\"";
					arguments = arguments + " \"/f " + fileName.Replace("\"", "") + "\"";
					arguments += " \"/r true\"";

					FileInfo fileInfo = new FileInfo(Application.StartupPath + "\\Questions.exe");

					ProcessStartInfo startInfo = new ProcessStartInfo();
					startInfo.FileName = fileInfo.FullName;
					startInfo.Arguments = arguments;
					startInfo.WorkingDirectory = fileInfo.DirectoryName;
					startInfo.UseShellExecute = false;
					startInfo.RedirectStandardOutput = true;

					// Start the process.
					Process ddStartTest = Process.Start(startInfo);
					if (ddStartTest == null)
					{	// error, could not start the process
						MessageBox.Show("Kunde inte starta programmet.","Fel vid körning av program");
					}
					else
					{
						this.textBoxBase.FindForm().Enabled = false;
						StreamReader stream = ddStartTest.StandardOutput;
						// ReadLine blocks until the helper writes a line or closes its output; no
						// output gives an empty answer.
						returnValue = stream.ReadLine();
						if (returnValue == null) returnValue = "";
						this.textBoxBase.FindForm().Enabled = true;

						SetForegroundWindow(this.textBoxBase.FindForm().Handle);

						this.textBoxBase.FindForm().Focus();
						this.textBoxBase.Focus();

						// The section's characters are replaced by the answer, so the positions
						// after it shift by the difference in length.
						textBoxBase.Text = textBoxBase.Text.Remove(textStartIndex, currentSection.Length);
						textBoxBase.Text = textBoxBase.Text.Insert(textStartIndex, returnValue);

						Section nextSection = textToSpeak.GetNextSection();
				
						if (nextSection != null)
						{
							// The length difference moves the next section's position; the
							// section's length counts its brackets. Example: start 10, answer 3,
							// section 8 at position 0, next at 9 gives 10+3-8-0+9 = 14.
							textBoxBase.SelectionStart = (int) textStartIndex + returnValue.Length - currentSection.Length - currentSection.Position + nextSection.Position;
						}
						else
							textBoxBase.SelectionStart = (int) textStartIndex + returnValue.Length ;
						speechDone = true;
						textBoxBase.SelectionLength = 0;
						if (settings.playContinueSound) PlayBeep(this.beepStyle);
					}
					break;
				}

				// Sends the change request and pumps messages until ProcessMessage flips
				// secondVoiceActive.
				case Section.SpecialSectionType.stChangeToVoice1:
				case Section.SpecialSectionType.stChangeToVoice2:
				{
					if (currentSection.SectionType == Section.SpecialSectionType.stChangeToVoice1)
					{
						if (secondVoiceActive)
						{
							this.SendMessage((object)"Change to voice 1", mMessages.wsInPgm_ChangeToVoiceOne); 
							while (secondVoiceActive)
							{
								Application.DoEvents();
							}
						}
					}
					else
					{
						if (!secondVoiceActive)
						{
							this.SendMessage((object)"Change to voice 2", mMessages.wsInPgm_ChangeToVoiceTwo); 
							while (!secondVoiceActive)
							{
								Application.DoEvents();
							}
						}
					}
					if (speechAborted > 0)
					{
						speechAborted--;
						return returnValue;
					}
					else
					{
						speechAborted--;
						if (speechAborted<0)
						{
							speechAborted = 0;
						}
					}
					if (textToSpeak == null) return returnValue;

					Section nextSection = textToSpeak.GetNextSection();
				
					if (nextSection != null)
					{
						textBoxBase.SelectionStart = textStartIndex - currentSection.Position + nextSection.Position;
						// A voice section not ending in a sentence mark runs on into a following
						// clip, text or voice section.
						if (Array.IndexOf(this.endChars, currentSection.EndChar) == -1)
						{
							if (nextSection.SectionType == Section.SpecialSectionType.stWaveFile  ||  
								nextSection.SectionType == Section.SpecialSectionType.stMP3File ||
								nextSection.SectionType == Section.SpecialSectionType.stChangeToVoice1 ||
								nextSection.SectionType == Section.SpecialSectionType.stChangeToVoice2 ||
								nextSection.SectionType == Section.SpecialSectionType.stNormal )
							{
								if (speechAborted == 0) 
									SpeakText(this.textBoxBase, textBoxBase.SelectionStart, this.message, beepStyle, speakAllSections);
								else
									speechAborted = 0;
								return returnValue;;
							}
						}
					}
					else
					{
						// Without a next section the caret goes two characters past the section's
						// recorded end.
						textBoxBase.SelectionStart = (int) textStartIndex + currentSection.Position + currentSection.Length + 2;
						if (currentSection.SectionType == Section.SpecialSectionType.stMP3File)
							textBoxBase.SelectionStart += 1;
					}
					speechDone = true;
					textBoxBase.SelectionLength = 0;
					if (settings.playContinueSound) PlayBeep(this.beepStyle);
					break;
				}
			}
			return returnValue;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.RTBBuffer = new System.Windows.Forms.RichTextBox();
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
			// WinSpeechService
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(115, 61);
			this.Controls.Add(this.RTBBuffer);
			this.Name = "WinSpeechService";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
