/*
 * Checks that SpeakService2, working over a WinSpeechPipeServerService, does three things. It
 * sends a name as a word with a period added. It sends the sentence at the caret of a text box.
 * SpeakLatest then sends that latest sentence again.
 */
using System.Windows.Forms;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Speech
{
    public class SpeakService2Tests
    {
        [Fact]
        public void SpeakService2SpeaksTheV2KindsAndRepeatsTheLatest()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var box = new RichTextBox { Text = "Dear Anna. See you." })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var speak = new SpeakService2(service, null, "sv-SE");
                    speak.Speak("Anna", WinSpeechMessageTypeEnums.NAMEORTIME, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList);
                    // The fake program answers each text with a position and then a done, so each
                    // WaitFor ends once that text is spoken.
                    Ui.WaitFor(() => service.speechDone);
                    // Caret 11 is just past "Dear Anna. ", so only "See you." is read.
                    speak.SpeakText(box, 11, WinSpeechMessageTypeEnums.READSENTENCE, Fenvitra.BeepStyle.NoBeep, false);
                    Ui.WaitFor(() => service.speechDone);
                    speak.SpeakLatest();
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "Anna." }, program.Texts(mMessages.wsIn_Word));
                    Assert.Equal(new[] { "See you.", "See you." }, program.Texts(mMessages.wsIn_MoveSentence));
                }
            });
        }
    }
}
