using System;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;

namespace Fenvitra
{
	/// <summary>
	/// The speech buffer the v1 screens speak through: hands each request to WinSpeechService2
	/// and keeps the latest one, so that SpeakLatest (F3) says it again.
	/// </summary>
	public class SpeakService
	{
		protected WinSpeechService2 wsService;
		protected ResourceManager resources;
		protected string language;
		private Action latestRequest;

		/// <summary>The speech service this one speaks through (frmShowPuzzle waits on it).</summary>
		public WinSpeechService2 WsService
		{
			get { return wsService; }
		}

		public SpeakService(WinSpeechService2 wsService, ResourceManager resources, string language)
		{
			this.wsService = wsService;
			this.resources = resources;
			this.language = language;
		}

		private void Request(Action request)
		{
			latestRequest = request;
			request();
		}

		public void Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle)
		{
			Request(delegate { wsService.Speak(text, msg, beepStyle); });
		}

		public void Speak(string text, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections)
		{
			Request(delegate { wsService.Speak(text, msg, beepStyle, speakAllSections); });
		}

		/// <summary>Speaks text through the given box (a scratch buffer), the caret following the voice.</summary>
		public void Speak(string text, RichTextBox textBox, BeepStyle beepStyle)
		{
			Request(delegate
			{
				textBox.Text = text;
				wsService.SpeakText(textBox, 0, wsMessages.mMessages.wsInPgm_SpeakAllways, beepStyle, true);
			});
		}

		public void SpeakText(RichTextBox textBox, int startIndex, wsMessages.mMessages msg, BeepStyle beepStyle, bool speakAllSections)
		{
			Request(delegate { wsService.SpeakText(textBox, startIndex, msg, beepStyle, speakAllSections); });
		}

		/// <summary>Repeats the latest request.</summary>
		public void SpeakLatest()
		{
			if (latestRequest != null) latestRequest();
		}

		public void StopAll()
		{
			wsService.StopAll();
		}
	}
}
