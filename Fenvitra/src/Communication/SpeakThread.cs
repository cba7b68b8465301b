using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

namespace Fenvitra.Communication
{
	/// <summary>
	/// The worker behind WinSpeechService2: splits a text into sections and hands them to the
	/// speech program's window one at a time (WM_COPYDATA), the next one when the speech program
	/// answers wsOut_SpeechDone through ProcessMessage. Sound clips, the picture book and the
	/// question program run on a worker thread; every event is raised on the thread that created
	/// the object (the UI thread of the hidden service form).
	/// </summary>
	public class SpeakThread
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

		private struct wsDataStruct
		{
			public uint dwData;
			public uint cbData;
			public IntPtr lpData;
		}

		private const int WM_COPYDATA = 0x004A;
		private static readonly char[] endChars = new char[] { '.', '!', '?' };

		public delegate void TalkCompleteHandler(bool speechAborted, bool socialStory);
		public delegate void VoiceChangedHandler(int voice);
		public delegate void WordPositionChangedHandler(int position);
		public delegate void WordSelectionChangedHandler(int start, int length);
		public delegate void BeforeExecuteExternalApplicationHandler();
		public delegate void AfterExecuteExternalApplicationHandler();
		public delegate void AfterExecuteQuestionHandler(string feedback, int start, int length);
		public delegate void UpdateListboxHandler(string item);

		public event TalkCompleteHandler TalkComplete;
		public event VoiceChangedHandler VoiceChanged;
		public event WordPositionChangedHandler WordPositionChanged;
		public event WordSelectionChangedHandler WordSelectionChanged;
		public event BeforeExecuteExternalApplicationHandler BeforeExecuteExternalApplication;
		public event AfterExecuteExternalApplicationHandler AfterExecuteExternalApplication;
		public event AfterExecuteQuestionHandler AfterExecuteQuestion;
		public event UpdateListboxHandler UpdateListbox;

		private IntPtr owner;
		private IntPtr winspeechWindow;
		private string userName;
		private ResourceManager resources;
		private SynchronizationContext uiContext;

		private Text textToSpeak;
		private Section currentSection;
		private int startIndex;
		// Added to every position after a question marker was replaced by the answer.
		private int shift;
		private wsMessages.mMessages message;
		private bool speakAllSections;
		private bool speaking;
		// What ProcessMessage waits for: a SpeechDone, or the voice the speech program reports.
		private bool waitingForDone;
		private int waitingForVoice;
		private bool secondVoiceActive;
		private bool socialStoryBeep;
		// Counts the texts started and stopped, so that late answers of a stopped text are dropped.
		private int generation;
		private Audio audioPlayer;

		private string defaultWavPath = "\\Wavfile\\";
		private string defaultMP3Path = "\\MP3file\\";
		private string defaultSocialStoryPath = "\\SocialStory\\";
		private string socialStoryFilename = "";
		private string defaultPictureBookPath = "\\PBookfile";
		private string defaultQuestionPath = "\\Questions";
		private string defaultQuestionSettingsFilename = "";
		private string defaultTalkSettingsPath = "";
		private string defaultWinspeechFilename = "";

		public SpeakThread(IntPtr owner, IntPtr winspeechWindow, string userName, WinSpeechService2 parent, ResourceManager resources)
		{
			this.owner = owner;
			this.winspeechWindow = winspeechWindow;
			this.userName = userName == null ? "" : userName;
			this.resources = resources;
			uiContext = SynchronizationContext.Current;
			if (uiContext == null) uiContext = new SynchronizationContext();
			defaultPictureBookPath = Application.StartupPath + "\\PBookFile";
			defaultQuestionPath = Application.StartupPath + "\\QuestionFile";
		}

		/// <summary>The setter adds the trailing backslash that the clip name is appended to.</summary>
		public string DefaultWavPath { get { return defaultWavPath; } set { defaultWavPath = WithBackslash(value); } }
		public string DefaultMP3Path { get { return defaultMP3Path; } set { defaultMP3Path = WithBackslash(value); } }
		public string DefaultSocialStoryPath { get { return defaultSocialStoryPath; } set { defaultSocialStoryPath = WithBackslash(value); } }
		/// <summary>The file of the last social story marker spoken.</summary>
		public string SocialStoryFilename { get { return socialStoryFilename; } set { socialStoryFilename = value; } }
		public string DefaultPictureBookPath { get { return defaultPictureBookPath; } set { defaultPictureBookPath = value; } }
		public string DefaultQuestionPath { get { return defaultQuestionPath; } set { defaultQuestionPath = value; } }
		public string DefaultQuestionSettingsFilename { get { return defaultQuestionSettingsFilename; } set { defaultQuestionSettingsFilename = value; } }
		public string DefaultTalkSettingsPath { get { return defaultTalkSettingsPath; } set { defaultTalkSettingsPath = value; } }
		public string DefaultWinspeechFilename { get { return defaultWinspeechFilename; } set { defaultWinspeechFilename = value; } }
		public IntPtr OwnerHandle { set { owner = value; } }
		/// <summary>True when the text spoken last held a social story marker: it ends with the social story beep.</summary>
		public bool SocialStoryBeep { get { return socialStoryBeep; } }

		private static string WithBackslash(string path)
		{
			if (path.Length > 0 && path[path.Length - 1] != '\\') path += "\\";
			return path;
		}

		/// <summary>
		/// Speaks text, which starts at startIndex in the caller's text box; positions reported to
		/// the events are indexes in that text box. Without speakAllSections it stops after the
		/// first sentence, with the caret on the next one.
		/// </summary>
		public void SpeakText(string text, int startIndex, wsMessages.mMessages msg, bool speakAllSections)
		{
			generation++;
			textToSpeak = new Text(text);
			this.startIndex = startIndex;
			shift = 0;
			message = msg;
			this.speakAllSections = speakAllSections;
			socialStoryBeep = false;
			speaking = true;
			WriteToTextfile("SpeakText: " + text);
			currentSection = textToSpeak.GetFirstSection();
			if (currentSection == null) Finish(false);
			else SpeakSection();
		}

		/// <summary>Stops the text being spoken; TalkComplete(true, …) follows at once.</summary>
		public void StopTask()
		{
			SendMessage("Close", wsMessages.mMessages.wsInPgm_QuitAllSpeech);
			if (audioPlayer != null) audioPlayer.Stop();
			if (speaking)
			{
				generation++;
				Finish(true);
			}
		}

		/// <summary>Sends data (a string, int or bool) to the speech program.</summary>
		public void SendMessage(object data, wsMessages.mMessages msg)
		{
			Send(data, msg);
		}

		/// <summary>Debug trace of the speech flow: to the trace listeners and the test list box.</summary>
		public void WriteToTextfile(string text)
		{
			Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text, "SpeakThread");
			if (UpdateListbox != null) UpdateListbox(text);
		}

		/// <summary>Takes the speech program's answers (WM_COPYDATA sent to the owner window).</summary>
		public void ProcessMessage(Message m)
		{
			if (m.Msg != WM_COPYDATA) return;
			wsDataStruct ds = (wsDataStruct)Marshal.PtrToStructure(m.LParam, typeof(wsDataStruct));
			switch ((wsMessages.mMessages)ds.dwData)
			{
				case wsMessages.mMessages.wsOut_SpeechPosition:
					if (!speaking || currentSection == null) return;
					int position = Marshal.ReadInt32(ds.lpData);
					int start = startIndex + shift + currentSection.Position + position;
					if (WordPositionChanged != null) WordPositionChanged(start);
					if (message == wsMessages.mMessages.wsIn_MoveBlockSentence)
						SelectWord(start, currentSection.getNextWordLength(position));
					else if (message == wsMessages.mMessages.wsIn_MovePositionSentence)
						SelectWord(start, 0);
					break;
				case wsMessages.mMessages.wsOut_SpeechDone:
					if (speaking && waitingForDone)
					{
						waitingForDone = false;
						SectionDone();
					}
					break;
				case wsMessages.mMessages.wsOut_VoiceOneActive:
				case wsMessages.mMessages.wsOut_VoiceTwoActive:
					int voice = (wsMessages.mMessages)ds.dwData == wsMessages.mMessages.wsOut_VoiceOneActive ? 1 : 2;
					secondVoiceActive = voice == 2;
					if (VoiceChanged != null) VoiceChanged(voice);
					if (speaking && waitingForVoice == voice)
					{
						waitingForVoice = 0;
						SectionDone();
					}
					break;
			}
		}

		private void SelectWord(int start, int length)
		{
			if (WordSelectionChanged != null) WordSelectionChanged(start, length);
		}

		private int SectionStart(Section section)
		{
			return startIndex + shift + section.Position;
		}

		/// <summary>Starts the current section; its end comes back through SectionDone.</summary>
		protected void SpeakSection()
		{
			Section section = currentSection;
			if (message == wsMessages.mMessages.wsIn_MoveSentence) SelectWord(SectionStart(section), section.Length);
			else if (message == wsMessages.mMessages.wsIn_MoveBlockSentence && section.SectionType != Section.SpecialSectionType.stNormal)
				SelectWord(SectionStart(section), section.getWordLength() - 2);
			else SelectWord(SectionStart(section), 0);

			switch (section.SectionType)
			{
				case Section.SpecialSectionType.stNormal:
					// A window that does not take the text (or no window) gives 0: the section is over.
					waitingForDone = Send(section.GetSectionText(true), message) != IntPtr.Zero;
					if (!waitingForDone) DoneLater();
					break;
				case Section.SpecialSectionType.stChangeToVoice1:
				case Section.SpecialSectionType.stChangeToVoice2:
					int voice = section.SectionType == Section.SpecialSectionType.stChangeToVoice1 ? 1 : 2;
					if ((voice == 2) != secondVoiceActive)
					{
						IntPtr taken = voice == 1
							? Send("Change to voice 1", wsMessages.mMessages.wsInPgm_ChangeToVoiceOne)
							: Send("Change to voice 2", wsMessages.mMessages.wsInPgm_ChangeToVoiceTwo);
						if (taken != IntPtr.Zero)
						{
							// The speech program answers wsOut_VoiceOneActive / wsOut_VoiceTwoActive.
							waitingForVoice = voice;
							break;
						}
						secondVoiceActive = voice == 2;
						if (VoiceChanged != null) VoiceChanged(voice);
					}
					DoneLater();
					break;
				case Section.SpecialSectionType.stWaveFile:
				case Section.SpecialSectionType.stMP3File:
					PlayClip(ClipFilename(section));
					break;
				case Section.SpecialSectionType.stSocialStory:
					socialStoryFilename = FilePath(section.GetSectionText(true), defaultSocialStoryPath, ".ssf");
					socialStoryBeep = true;
					DoneLater();
					break;
				case Section.SpecialSectionType.stPictureBookFile:
				case Section.SpecialSectionType.stQuestionFile:
					RunProgram(section);
					break;
			}
		}

		private static string FilePath(string name, string folder, string extension)
		{
			// A name without a drive colon is relative to the default folder and has no extension.
			if (name.IndexOf(':') == -1) return folder + name + extension;
			return name;
		}

		private string ClipFilename(Section section)
		{
			if (section.SectionType == Section.SpecialSectionType.stWaveFile)
				return FilePath(section.GetSectionText(true), defaultWavPath, ".wav");
			return FilePath(section.GetSectionText(true), defaultMP3Path, ".mp3");
		}

		/// <summary>Plays a clip to its end on a worker thread; a missing file is over at once.</summary>
		private void PlayClip(string filename)
		{
			WriteToTextfile("Play: " + filename);
			if (!File.Exists(filename))
			{
				DoneLater();
				return;
			}
			if (audioPlayer == null) audioPlayer = new Audio(filename, true);
			else audioPlayer.Open(filename, true);
			Audio player = audioPlayer;
			int started = generation;
			Thread worker = new Thread(delegate()
			{
				while (player.Playing && player.CurrentPosition < player.Duration - 0.01) Thread.Sleep(10);
				player.Stop();
				Later(delegate { if (started == generation) SectionDone(); });
			});
			worker.IsBackground = true;
			worker.Start();
		}

		/// <summary>
		/// Runs PictureBook.exe or Questions.exe for the marker ("/u user" "/f file" "/r true"); the
		/// question program's first output line is the answer that takes the marker's place.
		/// Without a user name the marker is passed over.
		/// </summary>
		private void RunProgram(Section section)
		{
			if (userName.Trim() == "")
			{
				DoneLater();
				return;
			}
			bool question = section.SectionType == Section.SpecialSectionType.stQuestionFile;
			string fileName = question
				? FilePath(section.GetSectionText(true), defaultQuestionPath + "\\", ".qfi")
				: FilePath(section.GetSectionText(true), defaultPictureBookPath + "\\", ".pbo");
			string arguments = "\"/u " + userName.Replace("\"", "") + "\"";
			arguments += " \"/f " + fileName.Replace("\"", "") + "\"";
			arguments += " \"/r true\"";

			FileInfo fileInfo = new FileInfo(Application.StartupPath + (question ? "\\Questions.exe" : "\\PictureBook.exe"));
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = fileInfo.FullName;
			startInfo.Arguments = arguments;
			startInfo.WorkingDirectory = fileInfo.DirectoryName;
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = question;

			WriteToTextfile("Run: " + startInfo.FileName + " " + arguments);
			if (BeforeExecuteExternalApplication != null) BeforeExecuteExternalApplication();
			int started = generation;
			Thread worker = new Thread(delegate()
			{
				string answer = null;
				try
				{
					using (Process process = Process.Start(startInfo))
					{
						if (question) answer = process.StandardOutput.ReadLine();
						process.WaitForExit();
					}
				}
				catch (Exception ex)
				{
					WriteLater("Could not run " + startInfo.FileName + ": " + ex.Message);
				}
				Later(delegate { ProgramDone(section, fileName, answer, started); });
			});
			worker.IsBackground = true;
			worker.Start();
		}

		private void WriteLater(string text)
		{
			Later(delegate { WriteToTextfile(text); });
		}

		private void ProgramDone(Section section, string fileName, string answer, int started)
		{
			if (section.SectionType == Section.SpecialSectionType.stQuestionFile && answer != null)
			{
				int start = SectionStart(section);
				OnQuestionAnswered(answer, start, section.Length, fileName);
				shift += answer.Length - section.Length;
			}
			else if (AfterExecuteExternalApplication != null) AfterExecuteExternalApplication();
			if (started == generation) SectionDone();
		}

		/// <summary>Raises AfterExecuteQuestion: the answer replaces the marker at start/length.</summary>
		protected virtual void OnQuestionAnswered(string answer, int start, int length, string fileName)
		{
			if (AfterExecuteQuestion != null) AfterExecuteQuestion(answer, start, length);
		}

		/// <summary>
		/// The current section is over: go on with the next one when all sections are to be
		/// spoken, or when the current one does not end a sentence and the next is text, a clip or
		/// a voice change; otherwise stop with the caret on the next section (or after the text).
		/// </summary>
		private void SectionDone()
		{
			if (!speaking) return;
			Section done = currentSection;
			Section next = textToSpeak.GetNextSection();
			if (next == null)
			{
				SelectWord(SectionStart(done) + done.Length + 1, 0);
				Finish(false);
				return;
			}
			currentSection = next;
			bool runOn = Array.IndexOf(endChars, done.EndChar) == -1
				&& (next.SectionType == Section.SpecialSectionType.stNormal
					|| next.SectionType == Section.SpecialSectionType.stWaveFile
					|| next.SectionType == Section.SpecialSectionType.stMP3File
					|| next.SectionType == Section.SpecialSectionType.stChangeToVoice1
					|| next.SectionType == Section.SpecialSectionType.stChangeToVoice2);
			if (speakAllSections || runOn) SpeakSection();
			else
			{
				SelectWord(SectionStart(next), 0);
				Finish(false);
			}
		}

		private void Finish(bool aborted)
		{
			speaking = false;
			waitingForDone = false;
			waitingForVoice = 0;
			WriteToTextfile("TalkComplete, aborted: " + aborted);
			if (TalkComplete != null) TalkComplete(aborted, socialStoryBeep);
		}

		/// <summary>Runs the action on the owner's thread after the present message.</summary>
		private void Later(Action action)
		{
			uiContext.Post(delegate { action(); }, null);
		}

		/// <summary>Ends the current section after the present message, unless the text was stopped meanwhile.</summary>
		private void DoneLater()
		{
			int started = generation;
			Later(delegate { if (started == generation) SectionDone(); });
		}

		/// <summary>The payload in unmanaged memory: an ANSI string with its NUL, or an int / bool.</summary>
		private static IntPtr TranslateData(object obj)
		{
			IntPtr ptrData = IntPtr.Zero;
			if (obj is int)
			{
				ptrData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
				Marshal.WriteInt32(ptrData, (int)obj);
			}
			else if (obj is bool)
			{
				ptrData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
				Marshal.WriteInt32(ptrData, (bool)obj ? 1 : 0);
			}
			else if (obj is string)
			{
				ptrData = Marshal.StringToHGlobalAnsi((string)obj + "\0");
			}
			return ptrData;
		}

		/// <summary>
		/// Sends WM_COPYDATA (dwData = the message code) to the speech program's window and returns
		/// its answer: 0 when nothing took the data (also when there is no window).
		/// </summary>
		private IntPtr Send(object data, wsMessages.mMessages msg)
		{
			WriteToTextfile("Send " + msg + ": " + data);
			if (winspeechWindow == IntPtr.Zero) return IntPtr.Zero;
			wsDataStruct ds = new wsDataStruct();
			IntPtr ptrData = TranslateData(data);
			ds.dwData = (uint)msg;
			if (data is string) ds.cbData = (uint)((string)data).Length + 1;
			else ds.cbData = (uint)Marshal.SizeOf(data);
			ds.lpData = ptrData;
			IntPtr dsPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(wsDataStruct)));
			Marshal.StructureToPtr(ds, dsPtr, false);
			// SendMessage returns when the window has copied the data, so both blocks can go now.
			IntPtr result = SendMessage(winspeechWindow, WM_COPYDATA, owner, dsPtr);
			Marshal.FreeHGlobal(ptrData);
			Marshal.FreeHGlobal(dsPtr);
			return result;
		}
	}
}
