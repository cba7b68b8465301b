using System;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;

namespace Fenvitra
{
	/// <summary>
	/// SpeakService for the v2 screens: over WinSpeechPipeServerService, taking the kinds of text
	/// as WinSpeechMessageTypeEnums and either BeepStyle; it also says the time.
	/// </summary>
	public class SpeakService2 : SpeakService
	{
		public SpeakService2(WinSpeechPipeServerService wsService, ResourceManager resources, string language)
			: base(wsService, resources, language)
		{
		}

		public void Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle)
		{
			// ToMessage turns the v2 kind into the code the base Speak takes; a kind it does not
			// list goes out as wsInPgm_SpeakMessage.
			Speak(text, WinSpeechPipeServerService.ToMessage(msg), beepStyle);
		}

		public void Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle, bool speakAllSections)
		{
			Speak(text, WinSpeechPipeServerService.ToMessage(msg), beepStyle, speakAllSections);
		}

		public void Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.WinSpeech.Enums.BeepStyle beepStyle)
		{
			// The two BeepStyle enums are matched by number, not by name, so their members must
			// keep the same values in both.
			Speak(text, msg, (Fenvitra.BeepStyle)(int)beepStyle);
		}

		public void Speak(string text, WinSpeechMessageTypeEnums msg, Fenvitra.WinSpeech.Enums.BeepStyle beepStyle, bool speakAllSections)
		{
			Speak(text, msg, (Fenvitra.BeepStyle)(int)beepStyle, speakAllSections);
		}

		public void SpeakText(RichTextBox textBox, int startIndex, WinSpeechMessageTypeEnums msg, Fenvitra.BeepStyle beepStyle, bool speakAllSections)
		{
			SpeakText(textBox, startIndex, WinSpeechPipeServerService.ToMessage(msg), beepStyle, speakAllSections);
		}

		public void SpeakText(RichTextBox textBox, int startIndex, WinSpeechMessageTypeEnums msg, Fenvitra.WinSpeech.Enums.BeepStyle beepStyle, bool speakAllSections)
		{
			SpeakText(textBox, startIndex, msg, (Fenvitra.BeepStyle)(int)beepStyle, speakAllSections);
		}

		/// <summary>Says the time now, as digits ("14: 05") or in words.</summary>
		public void SpeakTime(bool digital)
		{
			string time = digital
				? Utilities.GetDigitalTimeStr(DateTime.Now, resources)
				: Utilities.GetTimeStr(DateTime.Now, resources, language, "");
			// NAMEORTIME goes out as wsIn_Word, with no beep and speakAllSections set.
			Speak(time, WinSpeechMessageTypeEnums.NAMEORTIME, Fenvitra.BeepStyle.NoBeep, true);
		}
	}
}
