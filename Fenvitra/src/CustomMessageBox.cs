using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Forms.GUI;

namespace Fenvitra
{
	/// <summary>
	/// The speaking message box (frmCustomMessageBox) for the screens that speak through
	/// WinSpeechService2. For languages with recorded speech, SamiTextFilename is a sound marker
	/// ("[file.wav]" or "[³file.mp3]") that is played in place of the message text.
	/// </summary>
	public class CustomMessageBox : frmCustomMessageBox
	{
		private readonly WinSpeechTTSService speech;
		private string samiTextFilename = "";
		private string samiRecordedSoundsPath = "";

		public CustomMessageBox(ResourceManager resources, string language, WinSpeechService2 wsService)
			: this(resources, language, new WinSpeechTTSService(wsService))
		{
		}

		private CustomMessageBox(ResourceManager resources, string language, WinSpeechTTSService speech)
			: base(resources, language, speech)
		{
			this.speech = speech;
		}

		public string SamiTextFilename
		{
			get { return samiTextFilename; }
			set { samiTextFilename = value; }
		}

		/// <summary>The folder of the recorded sounds of the language.</summary>
		public string SamiRecordedSoundsPath
		{
			get { return samiRecordedSoundsPath; }
			set { samiRecordedSoundsPath = value; }
		}

		public new DialogResult ShowDialog(string text)
		{
			speech.SpeakInstead(samiTextFilename == "" ? "" : text, samiTextFilename);
			return base.ShowDialog(text);
		}

		public new DialogResult ShowDialog(string text, CustomMessageBoxButtons buttons)
		{
			speech.SpeakInstead(samiTextFilename == "" ? "" : text, samiTextFilename);
			return base.ShowDialog(text, buttons);
		}
	}
}
