using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;

namespace Fenvitra.Media
{
    /// <summary>
    /// The clip recorder of the v1 screens (the mail screen): frmWavRecorder2 on the v1 speech
    /// service.
    /// </summary>
    public class frmWavRecorder : frmWavRecorder2
    {
        public frmWavRecorder(string filename, ResourceManager resources, string language, WinSpeechService2 wsService, string samiRecordedSoundsPath,
                              Keys KeyUpwards, Keys KeyBack, Keys KeyRepeat, Keys KeyForward, Keys KeyConfirm)
            : base(filename, resources, language, wsService, samiRecordedSoundsPath, KeyUpwards, KeyBack, KeyRepeat, KeyForward, KeyConfirm)
        {
        }
    }
}
