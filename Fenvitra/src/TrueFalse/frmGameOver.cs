using System.Resources;
using System.Windows.Forms;

using Fenvitra.WinSpeech.Communication;

namespace Fenvitra.TrueFalse
{
	/// <summary>
	/// The end of a true/false game: the speaking message box (CustomMessageBox2) asking Yes or No,
	/// with the recorded sounds of the language for SamiTextFilename.
	/// </summary>
	public class frmGameOver : CustomMessageBox2
	{
		public frmGameOver(ResourceManager resources, WinSpeechPipeServerService wsService, string samiRecordedSoundsPath, string language)
			: base(resources, language, wsService)
		{
			SamiRecordedSoundsPath = samiRecordedSoundsPath;
		}

		public new DialogResult ShowDialog(string text)
		{
			return ShowDialog(text, CustomMessageBoxButtons.YESNO);
		}
	}
}
