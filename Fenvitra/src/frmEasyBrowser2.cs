using System.Resources;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra
{
    /// <summary>
    /// The speaking file picker of the v2 screens: frmEasyBrowser on the v2 speech service, which
    /// is the v1 service with the v2 kinds of text.
    /// </summary>
    public class frmEasyBrowser2 : frmEasyBrowser
    {
        public frmEasyBrowser2(ResourceManager resources, string language, WinSpeechPipeServerService wsService, string initialDirectory)
            : base(resources, language, wsService, initialDirectory)
        {
        }
    }
}
