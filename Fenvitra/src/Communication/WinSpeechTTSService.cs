/*
 * Adapts WinSpeechService2 to the speech library's ITTSService, so screens built for that
 * interface can speak through the speech program. Every Speak overload ends in one of two Speak
 * methods, which record the text and beep for SpeakLatest. Both hand the text to wsService with
 * wsInPgm_SpeakMessage. Voice, talking state, stopping and the Settings property read and write
 * the service's own fields. A replacement set by SpeakInstead stays in force across calls until it
 * is cleared with "".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Settings;

namespace Fenvitra.Communication
{
	/// <summary>
	/// WinSpeechService2 as an ITTSService, for the screens written for the speech library (005),
	/// such as frmCustomMessageBox. Text goes to the speech program as wsInPgm_SpeakMessage; the
	/// speech program reports no words, visemes or phonemes, so those events do not come.
	/// </summary>
	public class WinSpeechTTSService : ITTSService
	{
		/// <summary>
		/// The service all calls go to; it also holds the settings and voice state read here.
		/// </summary>
		private readonly WinSpeechService2 wsService;
		/// <summary>
		/// The text before any SpeakInstead replacement, so SpeakLatest replays what the caller
		/// passed.
		/// </summary>
		private string latestText = "";
		private BeepStyles latestBeep = BeepStyles.NoBeep;
		/// <summary>
		/// The text prefix to replace; "" turns the replacement off.
		/// </summary>
		private string replaced = "";
		private string replacement = "";

		public WinSpeechTTSService(WinSpeechService2 wsService)
		{
			this.wsService = wsService;
		}

		public event WordSpokenEventHandler WordSpoken;
		public event VisemeReachedEventHandler VisemeReached;
		public event VoiceChangeEventHandler VoiceChange;
		public event PhonemeReachedEventHandler PhonemeReached;
		public event SpeakCompletedEventHandler SpeakCompleted;

		/// <summary>From now on a text starting with text is spoken with speakInstead in its place ("" ends this).</summary>
		public void SpeakInstead(string text, string speakInstead)
		{
			replaced = text;
			replacement = speakInstead;
		}

		/// <summary>Voice 1 or voice 2 of the speech program's settings.</summary>
		public string ActiveVoiceName
		{
			// Follows the service's SecondVoiceActive flag, so the name reported is whichever of
			// the two voices is active.
			get { return wsService.SecondVoiceActive ? wsService.settings.voice2 : wsService.settings.voice1; }
			set { SetVoice(value); }
		}

		public void SetVoice(string voiceName)
		{
			// Voice 2 is chosen only for voice2's name when it differs from voice1's. Any other
			// name, including an unknown one, selects voice 1. With both voices named "A", "A"
			// gives voice 1.
			wsService.ChangeVoice(voiceName == wsService.settings.voice2 && voiceName != wsService.settings.voice1 ? 2 : 1);
		}

		public List<string> GetVoiceNames()
		{
			return new List<string> { wsService.settings.voice1, wsService.settings.voice2 };
		}

		public bool IsTalking
		{
			// Talking means the service has not yet set speechDone.
			get { return !wsService.speechDone; }
		}

		public void StopSpeech()
		{
			wsService.StopAll();
		}

		public void SpeakLatest()
		{
			// Always speaks all of the text. Because this goes through Speak, a replacement still
			// set is applied again.
			Speak(latestText, latestBeep, true);
		}

		/// <summary>The speech program's settings under the speech library's names.</summary>
		public ITextToSpeechSettings Settings
		{
			get
			{
				wsSettings s = wsService.settings;
				TextToSpeechSettings settings = new TextToSpeechSettings();
				settings.ActiveSpeech = s.ActiveSpeech;
				// inChar is checked before inSoundM, and inSoundM before inSoundF. When none is
				// set, the result is NotDefined.
				settings.InputCharOutput = s.inChar ? InputCharOutputSettingsEnum.TextToSpeech
					: s.inSoundM ? InputCharOutputSettingsEnum.SoundMale
					: s.inSoundF ? InputCharOutputSettingsEnum.SoundFemale : InputCharOutputSettingsEnum.NotDefined;
				settings.SpeakInputWord = s.inWord;
				settings.SpeakInputSentence = s.inSentence;
				settings.SpeakInputEdit = s.inEdit;
				settings.SpeakMoveChar = s.inMoveChar;
				settings.SpeakMoveWord = s.inMoveWord;
				settings.SpeakMoveBlockWord = s.inMoveBlockWord;
				settings.SpeakMoveRow = s.inMoveRow;
				settings.SpeakMoveSentence = s.inMoveSentence;
				settings.SpeakMovePositionSentence = s.inMovePositionSentence;
				settings.SpeakMoveBlockSentence = s.inMoveBlockSentence;
				settings.SpeechInMenu = s.inSpeakMenu;
				settings.PlaySpeechCompletedSound = s.playContinueSound;
				settings.AllowBreakSpeech = s.allowBreakSpeech;
				// Only voice1 is reported as the default; Voices lists both names.
				settings.DefaultVoice = s.voice1;
				settings.Voices = GetVoiceNames();
				settings.Speed = s.speed;
				settings.Volume = s.volume;
				return settings;
			}
			set
			{
				// The fields are changed and then assigned back to wsService.settings in one step.
				wsSettings s = wsService.settings;
				s.ActiveSpeech = value.ActiveSpeech;
				// NotDefined clears all three flags.
				s.inChar = value.InputCharOutput == InputCharOutputSettingsEnum.TextToSpeech;
				s.inSoundM = value.InputCharOutput == InputCharOutputSettingsEnum.SoundMale;
				s.inSoundF = value.InputCharOutput == InputCharOutputSettingsEnum.SoundFemale;
				s.inWord = value.SpeakInputWord;
				s.inSentence = value.SpeakInputSentence;
				s.inEdit = value.SpeakInputEdit;
				s.inMoveChar = value.SpeakMoveChar;
				s.inMoveWord = value.SpeakMoveWord;
				s.inMoveBlockWord = value.SpeakMoveBlockWord;
				s.inMoveRow = value.SpeakMoveRow;
				s.inMoveSentence = value.SpeakMoveSentence;
				s.inMovePositionSentence = value.SpeakMovePositionSentence;
				s.inMoveBlockSentence = value.SpeakMoveBlockSentence;
				s.inSpeakMenu = value.SpeechInMenu;
				s.playContinueSound = value.PlaySpeechCompletedSound;
				s.allowBreakSpeech = value.AllowBreakSpeech;
				// DefaultVoice only sets voice1; voice2 and the Voices list are not written back.
				s.voice1 = value.DefaultVoice;
				s.speed = value.Speed;
				s.volume = value.Volume;
				wsService.settings = s;
			}
		}

		/// <summary>The first eight beeps are Fenvitra.BeepStyle's; Select and Soft have no sound of their own.</summary>
		private static BeepStyle ToBeepStyle(BeepStyles beepStyle)
		{
			// Values past SocialStory have no counterpart. Every other value becomes the BeepStyle
			// with the same number.
			if (beepStyle > BeepStyles.SocialStory) return BeepStyle.NoBeep;
			return (BeepStyle)(int)beepStyle;
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll)
		{
			latestText = textToSpeak;
			latestBeep = beepStyle;
			// With replaced "Hello" and replacement "[x.wav]", the text "Hello there" is spoken as
			// "[x.wav] there". A text not starting with "Hello" is spoken unchanged.
			if (replaced != "" && textToSpeak.StartsWith(replaced))
				textToSpeak = replacement + textToSpeak.Substring(replaced.Length);
			wsService.Speak(textToSpeak, wsMessages.mMessages.wsInPgm_SpeakMessage, ToBeepStyle(beepStyle), speakAll);
		}

		public void Speak(string textToSpeak) { Speak(textToSpeak, BeepStyles.NoBeep, false); }
		public void Speak(string textToSpeak, bool speakAll) { Speak(textToSpeak, BeepStyles.NoBeep, speakAll); }
		public void Speak(string textToSpeak, BeepStyles beepStyle) { Speak(textToSpeak, beepStyle, false); }
		/// <summary>
		/// The voice name is not used: the active voice speaks.
		/// </summary>
		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName) { Speak(textToSpeak, beepStyle, speakAll); }
		public void Speak(ISpeakOptions speakOptions) { Speak(speakOptions.TextToSpeak, speakOptions.BeepStyle, speakOptions.SpeakAll); }

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll)
		{
			// latestText keeps the whole box text, although speaking starts at the caret. No
			// SpeakInstead replacement is applied on this path.
			latestText = textBox.Text;
			latestBeep = beepStyle;
			// The service reads the text box from its selection start, so positions it reports
			// match that box.
			wsService.SpeakText(textBox, textBox.SelectionStart, wsMessages.mMessages.wsInPgm_SpeakMessage, ToBeepStyle(beepStyle), speakAll);
		}

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName) { Speak(textBox, beepStyle, speakAll); }

		// The speech program follows no links: the text is spoken as it is.
		public void Speak(string textToSpeak, List<IFenvitraSentenceLink> links) { Speak(textToSpeak); }
		public void Speak(string textToSpeak, bool speakAll, List<IFenvitraSentenceLink> links) { Speak(textToSpeak, speakAll); }
		public void Speak(string textToSpeak, BeepStyles beepStyle, List<IFenvitraSentenceLink> links) { Speak(textToSpeak, beepStyle); }
		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links) { Speak(textToSpeak, beepStyle, speakAll); }
		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links) { Speak(textToSpeak, beepStyle, speakAll); }
		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links) { Speak(textBox, beepStyle, speakAll); }
		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links) { Speak(textBox, beepStyle, speakAll); }
		public void Speak(ISpeakOptions speakOptions, List<IFenvitraSentenceLink> links) { Speak(speakOptions); }
	}
}
