using System.Resources;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra
{
	/// <summary>CustomMessageBox for the screens that speak through WinSpeechPipeServerService.</summary>
	public class CustomMessageBox2 : CustomMessageBox
	{
		public CustomMessageBox2(ResourceManager resources, string language, WinSpeechPipeServerService wsService)
			: base(resources, language, wsService)
		{
		}
	}
}
