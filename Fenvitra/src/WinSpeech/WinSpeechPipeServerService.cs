using System;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.WinSpeech.Enums;

namespace Fenvitra.WinSpeech.Communication
{
	/// <summary>
	/// The speech client of the v2 screens: WinSpeechService2, taking the kinds of text as
	/// WinSpeechMessageTypeEnums. No v2 screen passes the speech program's answers on, so it is
	/// its own owner window and takes them itself.
	/// </summary>
	public class WinSpeechPipeServerService : WinSpeechService2
	{
		/// <summary>
		/// The speech program's answers reach this window as WM_COPYDATA (0x004A), the Windows
		/// message that carries a block of data from another process.
		/// </summary>
		private const int WM_COPYDATA = 0x004A;

		public WinSpeechPipeServerService(Form parent, IntPtr winspeechWindow, string userName, ResourceManager resources)
			: base(parent, IntPtr.Zero, winspeechWindow, userName, resources)
		{
			SetOwnerHandle(Handle);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_COPYDATA)
			{
				ProcessMessage(m);
				// A nonzero result tells the sender of WM_COPYDATA that the data was taken; every
				// other message keeps the base handling.
				m.Result = (IntPtr)1;
			}
			else base.WndProc(ref m);
		}

		public string Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle)
		{
			return Speak(text, ToMessage(msg), beepStyle);
		}

		public string Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle, bool speakAllSections)
		{
			return Speak(text, ToMessage(msg), beepStyle, speakAllSections);
		}

		public string SpeakText(TextBoxBase tBB, int startIndex, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle, bool speakAllSections)
		{
			return SpeakText(tBB, startIndex, ToMessage(msg), beepStyle, speakAllSections);
		}

		/// <summary>
		/// The code each kind of text is sent as; the pairs come from the v1 and v2 copies of the
		/// same screens. Kinds of messages with no own code are sent as wsInPgm_SpeakMessage.
		/// </summary>
		public static wsMessages.mMessages ToMessage(WinSpeechMessageTypeEnums msg)
		{
			// Several names share each code because the v1 and v2 screens name the same kinds
			// differently; keep both names of a pair on the same code.
			switch (msg)
			{
				case WinSpeechMessageTypeEnums.INCHAR:
				case WinSpeechMessageTypeEnums.Char:
				// Priority kinds use the character and sound codes: low is sent as a character,
				// high as the male sound and medium as the female sound.
				case WinSpeechMessageTypeEnums.MessageTypeLowPriority:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_CHARACTER:
					return wsMessages.mMessages.wsIn_Char;
				case WinSpeechMessageTypeEnums.CharM:
				case WinSpeechMessageTypeEnums.MessageTypeHighPriority:
					return wsMessages.mMessages.wsIn_SoundMale;
				case WinSpeechMessageTypeEnums.CharF:
				case WinSpeechMessageTypeEnums.MessageTypeMediumPriority:
					return wsMessages.mMessages.wsIn_SoundFemale;
				case WinSpeechMessageTypeEnums.NAMEORTIME:
				case WinSpeechMessageTypeEnums.Word:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_WORD:
					return wsMessages.mMessages.wsIn_Word;
				case WinSpeechMessageTypeEnums.READLATESTSENTENCE:
				case WinSpeechMessageTypeEnums.Sentence:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_SENTENCE:
					return wsMessages.mMessages.wsIn_Sentence;
				case WinSpeechMessageTypeEnums.WORDORCHAR:
				case WinSpeechMessageTypeEnums.Edit:
				case WinSpeechMessageTypeEnums.MessageTypeHighestPriority:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_EDIT:
					return wsMessages.mMessages.wsIn_Edit;
				case WinSpeechMessageTypeEnums.ONCHAR:
					return wsMessages.mMessages.wsIn_MoveChar;
				case WinSpeechMessageTypeEnums.READWORDORCHAR:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVEWORD:
					return wsMessages.mMessages.wsIn_MoveWord;
				case WinSpeechMessageTypeEnums.READBOLDWORDORCHAR:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKWORD:
					return wsMessages.mMessages.wsIn_MoveBlockWord;
				case WinSpeechMessageTypeEnums.READROW:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_ROW:
					return wsMessages.mMessages.wsIn_MoveRow;
				case WinSpeechMessageTypeEnums.READSENTENCE:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVESENTENCE:
					return wsMessages.mMessages.wsIn_MoveSentence;
				case WinSpeechMessageTypeEnums.READSTRING:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_READSENTENCE:
					return wsMessages.mMessages.wsIn_MovePositionSentence;
				case WinSpeechMessageTypeEnums.READBLOCK:
				case WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKSENTENCE:
					return wsMessages.mMessages.wsIn_MoveBlockSentence;
				case WinSpeechMessageTypeEnums.READWORDINCHARS:
					return wsMessages.mMessages.wsInPgm_SpeakNumber;
				case WinSpeechMessageTypeEnums.Text:
					return wsMessages.mMessages.wsInPgm_SpeakAllways;
				// Any kind not listed, including one added to the enum later, is spoken as a plain
				// message rather than failing.
				default:
					return wsMessages.mMessages.wsInPgm_SpeakMessage;
			}
		}
	}
}
