using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenvitra.Enums;
using Fenvitra.Forms.GUI;
using Fenvitra.Skype.Enums;
using Fenvitra.Skype.General;
using Fenvitra.Skype.GUIs;
using Fenvitra.Skype.Settings;
using SKYPE4COMLib;
using Xunit;
using static Fenvitra.Tests.Skype.SkypeShellRun;

namespace Fenvitra.Tests.Skype
{
    /// <summary>
    /// The program's jobs, each from Program.Main, with Anna (A) and Bertil (B) as contacts.
    /// </summary>
    public class SkypeShellTests
    {
        static EasySkypeSettings Two()
        {
            return Settings(Contact("Anna", "anna.s", Keys.A), Contact("Bertil", "bertil.b", Keys.B));
        }

        static Call[] Calls()
        {
            return Run(() => SkypeService.skypeLib.ActiveCalls.Cast<Call>().ToArray());
        }

        static void Click(Form form, string pictureBox)
        {
            Run(() => Raise(Field<Control>(form, pictureBox), "OnClick", EventArgs.Empty));
        }

        /// <summary>The call placed to Bertil rings there and the outgoing-call dialog shows him.</summary>
        static void AssertCallingBertil()
        {
            Until(() => Dialog != null && Dialog.Visible);
            Assert.Equal(SkypeEventEnum.OutgoingCall, Run(() => Dialog.SkypeEvent));
            Assert.Equal("Bertil", Run(() => Dialog.Contact.Name));
            Call call = Assert.Single(Calls());
            Assert.Equal("bertil.b", call.PartnerHandle);
            Assert.Equal(TCallType.cltOutgoingP2P, call.Type);
            Assert.Equal(TCallStatus.clsRinging, Run(() => call.Status));
        }

        [Fact]
        public void StartShowsTheContactsOfTheSettingsFile()
        {
            EasySkypeSettings settings = Two();
            settings.NoOfColumnsInMenu = 4;
            settings.NoOfRowsInMenu = 1;
            using (var run = new SkypeShellRun(settings))
            {
                Assert.Equal(new[] { "Anna", "Bertil" }, Run(() => run.Menu.SkypeContacts.Select(c => c.Name).ToArray()));
                Assert.Equal(2, Run(() => run.Tiles().Count()));
                Assert.Equal(4, Run(() => run.Menu.NoOfItemsPerPage));
            }
        }

        [Fact]
        public void StartWithoutSettingsFileSavesTheDefaults()
        {
            using (var run = new SkypeShellRun(null))
            {
                Assert.True(File.Exists(SettingsFile));
                var saved = new EasySkypeSettings();
                saved.LoadFromFile(SettingsFile);
                Assert.Empty(saved.SkypeContacts);
                Assert.Equal(190, saved.PreferredDialogHeightWhenCallActive);
            }
        }

        [Fact]
        public void SpeaksTheSelectedContact()
        {
            EasySkypeSettings settings = Two();
            settings.ControlMode = SkypeControlModeEnum.Keyboard;
            using (var run = new SkypeShellRun(settings))
            {
                Assert.Equal("Anna", Run(() => run.Menu.SelectedContact.Name));
                Assert.Equal("Anna", run.Spoken);
            }
        }

        [Fact]
        public void ChoosingAContactByMouseCallsIt()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                run.ClickTile("Bertil");
                AssertCallingBertil();
            }
        }

        [Fact]
        public void ScanningWithOneSwitchCallsTheContactItIsOn()
        {
            EasySkypeSettings settings = Two();
            settings.ControlMode = SkypeControlModeEnum.Keyboard;
            using (var run = new SkypeShellRun(settings))
            {
                Until(() => run.Menu.SelectedContact.Name == "Bertil", 5000);
                Assert.Equal("Bertil", run.Spoken);
                run.Key(Keys.Space);
                AssertCallingBertil();
            }
        }

        [Fact]
        public void AShortcutKeyCallsItsContact()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                run.Key(Keys.B);
                AssertCallingBertil();
            }
        }

        [Fact]
        public void HangingUpCancelsTheOutgoingCall()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                run.Key(Keys.B);
                AssertCallingBertil();
                Call call = Calls()[0];
                Click(Run(() => Dialog), "pbCancel");
                Until(() => Dialog == null);
                Assert.Equal(TCallStatus.clsCancelled, Run(() => call.Status));
                Assert.Empty(Calls());
            }
        }

        [Fact]
        public void AnIncomingCallRingsTheDialogWhichAnswers()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                Other("ring anna.s");
                Until(() => Dialog != null && Dialog.Visible);
                Assert.Equal(SkypeEventEnum.IncommingCall, Run(() => Dialog.SkypeEvent));
                Assert.Equal("Anna", Run(() => Dialog.Contact.Name));
                Click(Run(() => Dialog), "pbAnswer");
                Until(() => Dialog != null && Dialog.SkypeEvent == SkypeEventEnum.CallInProgress);
                Assert.Equal(TCallStatus.clsInProgress, Calls().Single().Status);
                Other("hangup");
                Until(() => Dialog == null);
                Assert.Empty(Calls());
            }
        }

        [Fact]
        public void AnIncomingCallCanBeRefused()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                Other("ring someone.else");
                Until(() => Dialog != null && Dialog.Visible);
                Assert.Equal("someone.else", Run(() => Dialog.Contact.Name));
                Call call = Calls().Single();
                Click(Run(() => Dialog), "pbCancel");
                Until(() => Dialog == null);
                Assert.Equal(TCallStatus.clsRefused, Run(() => call.Status));
            }
        }

        [Fact]
        public void ACallInProgressShowsTheSmallHangUpBar()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                run.Key(Keys.B);
                AssertCallingBertil();
                Other("answer");
                Until(() => Dialog != null && Dialog.SkypeEvent == SkypeEventEnum.CallInProgress && Dialog.Visible);
                frmEasySkypeDialog bar = Run(() => Dialog);
                Until(() => bar.Width == 522 && bar.Height == 190);
                var hangUp = Run(() => Field<Control>(bar, "pbCancel").Bounds);
                Assert.True(hangUp.Left >= 0 && hangUp.Right <= 522 && hangUp.Height == 178, hangUp.ToString());
                Call call = Calls().Single();
                Click(bar, "pbCancel");
                Until(() => Dialog == null);
                Assert.Equal(TCallStatus.clsFinished, Run(() => call.Status));
            }
        }
    }
}
