/*
 * Checks the two speak paths against a FakeSpeechProgram window. WinSpeechPipeServerService gets
 * the program's answers at its own window, reads a text box sentence by sentence, and sends single
 * characters and messages under their own codes. SpeakService sends its latest request again when
 * nothing takes the text.
 */
using System;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Speech
{
    public class SpeakServiceTests
    {
        [Fact]
        public void WinSpeechPipeServerServiceTakesTheSpeechProgramsAnswersItself()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var box = new RichTextBox { Text = "First line. Second line." })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    // The answers come by WM_COPYDATA to the service's own window, not through a screen.
                    service.SpeakText(box, 0, WinSpeechMessageTypeEnums.READSTRING, BeepStyle.NoBeep, true);
                    // With speakAll set, both sentences from caret 0 are sent in order, and the
                    // caret ends at the end of the text.
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "First line.", "Second line." }, program.Texts(mMessages.wsIn_MovePositionSentence));
                    Assert.Equal(box.TextLength, box.SelectionStart);

                    // A single character goes as wsIn_Char with a period added, while an
                    // INFORMATION text goes as wsInPgm_SpeakMessage unchanged.
                    service.Speak("a", WinSpeechMessageTypeEnums.INCHAR, BeepStyle.NoBeep);
                    Ui.WaitFor(() => service.speechDone);
                    service.Speak("Saved.", WinSpeechMessageTypeEnums.INFORMATION, BeepStyle.NoBeep);
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "a." }, program.Texts(mMessages.wsIn_Char));
                    Assert.Equal(new[] { "Saved." }, program.Texts(mMessages.wsInPgm_SpeakMessage));
                }
            });
        }

        [Fact]
        public void SpeakLatestRepeatsTheLatestRequest()
        {
            Ui.Run(() =>
            {
                // With Answer 0 and no replies, each text ends at once, so speechDone comes
                // without any answer from the program.
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var service = new WinSpeechService2(IntPtr.Zero, program.Handle, "", null))
                {
                    var speak = new SpeakService(service, null, "sv-SE");
                    speak.Speak("Hello.", mMessages.wsIn_Sentence, BeepStyle.NoBeep);
                    Ui.WaitFor(() => service.speechDone);
                    // SpeakLatest sends the same sentence under the same code a second time.
                    speak.SpeakLatest();
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "Hello.", "Hello." }, program.Texts(mMessages.wsIn_Sentence));
                }
            });
        }
    }
}
