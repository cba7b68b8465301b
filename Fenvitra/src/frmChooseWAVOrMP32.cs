using System.Resources;
using Fenvitra.Communication;
using Fenvitra.Dialogs;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra
{
    /// <summary>
    /// The WAV-or-MP3 question of the v2 screens (Yes is WAV, No is MP3): the library's
    /// WavOrMP3Dialog, speaking through the v2 speech service.
    /// </summary>
    public class frmChooseWAVOrMP32 : WavOrMP3Dialog
    {
        public frmChooseWAVOrMP32(ResourceManager resources, WinSpeechPipeServerService wsService, SpeakService2 speakService, string wavFilePath, string mP3FilePath)
            : base(resources, new WinSpeechTTSService(wsService), wavFilePath, mP3FilePath)
        {
        }
    }
}
