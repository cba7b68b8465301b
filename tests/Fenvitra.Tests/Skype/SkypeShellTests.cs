/*
 * Each test runs the whole program from Program.Main through SkypeShellRun, acting in two roles.
 * As the user it raises control events through reflection. As the other side of a call it appends
 * lines to the control file. It then checks the library's active calls, the open dialog, the
 * spoken text and the saved settings file. Every read of a form goes through Run, so it happens on
 * the UI thread that owns the forms. Until polls such reads because the program reacts after the
 * step that caused it. Modal boxes are answered by timers set up with WhenOpen before the step
 * that opens them. Disposing the run ends any call, closes the window and puts back the user's
 * settings file.
 */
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
        /// <summary>
        /// Two contacts with shortcut keys A and B, both with blank pictures. Settings also sets
        /// closing without confirmation, no shutdown question and TopMost off, so a run can end
        /// without prompts.
        /// </summary>
        static EasySkypeSettings Two()
        {
            return Settings(Contact("Anna", "anna.s", Keys.A), Contact("Bertil", "bertil.b", Keys.B));
        }

        /// <summary>
        /// Copies the active calls into an array on the UI thread, so later asserts do not
        /// enumerate the library's collection from the test thread.
        /// </summary>
        static Call[] Calls()
        {
            return Run(() => SkypeService.skypeLib.ActiveCalls.Cast<Call>().ToArray());
        }

        /// <summary>The call placed to Bertil rings there and the outgoing-call dialog shows him.</summary>
        static void AssertCallingBertil()
        {
            // The dialog opens only after the program handles the key or click, so wait for it
            // before reading its state.
            Until(() => Dialog != null && Dialog.Visible);
            Assert.Equal(SkypeEventEnum.OutgoingCall, Run(() => Dialog.SkypeEvent));
            Assert.Equal("Bertil", Run(() => Dialog.Contact.Name));
            // Single fails if any earlier call were still active, so exactly one call must be the
            // new one.
            Call call = Assert.Single(Calls());
            Assert.Equal("bertil.b", call.PartnerHandle);
            Assert.Equal(TCallType.cltOutgoingP2P, call.Type);
            // Ringing, not in progress: the other side answers only when a test writes "answer" to
            // the control file.
            Assert.Equal(TCallStatus.clsRinging, Run(() => call.Status));
        }

        [Fact]
        public void StartShowsTheContactsOfTheSettingsFile()
        {
            EasySkypeSettings settings = Two();
            // Four columns by one row give a page of 4 items, checked below through
            // NoOfItemsPerPage. Only the two contacts get tiles, because Tiles keeps just the
            // controls whose Tag is a contact.
            settings.NoOfColumnsInMenu = 4;
            settings.NoOfRowsInMenu = 1;
            using (var run = new SkypeShellRun(settings))
            {
                Assert.Equal(new[] { "Anna", "Bertil" }, Run(() => run.Menu.SkypeContacts.Select(c => c.Name).ToArray()));
                Assert.Equal(2, Run(() => run.Tiles().Count()));
                Assert.Equal(4, Run(() => run.Menu.NoOfItemsPerPage));
                // The default settings' font does not scale the window past its screen.
                Assert.Equal(Run(() => Screen.PrimaryScreen.Bounds), Run(() => Window.Bounds));
            }
        }

        [Fact]
        public void StartWithoutSettingsFileSavesTheDefaults()
        {
            // With null settings the run deletes any settings file before the start, so the file
            // found afterwards was written by the program itself.
            using (var run = new SkypeShellRun(null))
            {
                Assert.True(File.Exists(SettingsFile));
                var saved = new EasySkypeSettings();
                saved.LoadFromFile(SettingsFile);
                Assert.Empty(saved.SkypeContacts);
                // 190 is the default height for a dialog with an active call, the same height the
                // hang-up bar test waits for.
                Assert.Equal(190, saved.PreferredDialogHeightWhenCallActive);
            }
        }

        [Fact]
        public void SpeaksTheSelectedContact()
        {
            EasySkypeSettings settings = Two();
            // In keyboard mode the menu starts with the first contact selected and speaks its
            // name. Spoken reads the speech service's last string.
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
                // ClickTile raises OnMouseClick, left button at (5,5), on the tile whose Tag
                // carries this name.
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
                // Scanning moves the selection on its own, so the wait of at most 5 seconds also
                // bounds the step time. Space then chooses whatever is selected.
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
                // Key raises OnKeyUp on the main window, so the shortcut acts when the key is
                // released.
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
                // Keep the call object: once hung up it leaves ActiveCalls, but its Status can
                // still be read.
                Call call = Calls()[0];
                // pbCancel on an unanswered outgoing call gives clsCancelled. The answered call
                // later gives clsFinished, and a refused incoming call gives clsRefused.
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
                // "ring" with a handle makes the library raise an incoming call from that handle.
                Other("ring anna.s");
                Until(() => Dialog != null && Dialog.Visible);
                Assert.Equal(SkypeEventEnum.IncommingCall, Run(() => Dialog.SkypeEvent));
                Assert.Equal("Anna", Run(() => Dialog.Contact.Name));
                Click(Run(() => Dialog), "pbAnswer");
                // Answering switches the same dialog to the in-progress state instead of closing
                // it, so the wait checks its state, not its absence.
                Until(() => Dialog != null && Dialog.SkypeEvent == SkypeEventEnum.CallInProgress);
                Assert.Equal(TCallStatus.clsInProgress, Calls().Single().Status);
                // A hang-up from the other side must close the dialog with no click.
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
                // A handle that is not in the contact list still gets a dialog, which names the
                // contact by the bare handle.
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
                // After the switch to in-progress the dialog is resized, so the next wait polls
                // until it reaches the 522 by 190 bar.
                Until(() => Dialog != null && Dialog.SkypeEvent == SkypeEventEnum.CallInProgress && Dialog.Visible);
                frmEasySkypeDialog bar = Run(() => Dialog);
                Until(() => bar.Width == 522 && bar.Height == 190);
                var hangUp = Run(() => Field<Control>(bar, "pbCancel").Bounds);
                // The hang-up picture must lie within the bar's width and be 178 high, 12 less
                // than the bar. The bounds go into the failure message.
                Assert.True(hangUp.Left >= 0 && hangUp.Right <= 522 && hangUp.Height == 178, hangUp.ToString());
                Call call = Calls().Single();
                Click(bar, "pbCancel");
                Until(() => Dialog == null);
                // Finished rather than cancelled, because the other side had answered.
                Assert.Equal(TCallStatus.clsFinished, Run(() => call.Status));
            }
        }
    
        [Fact]
        public void ContactsWithoutPictureGetTheirSkypeAvatar()
        {
            using (var run = new SkypeShellRun(Settings(Contact("Cecilia", "cecilia.c", Keys.C, false))))
            {
                // Because the contact has no picture, the start saves its avatar as the handle
                // plus ".jpg" under AvatarsFolder.
                Assert.True(File.Exists(Path.Combine(AvatarsFolder, "cecilia.c.jpg")));
                Assert.NotNull(Run(() => run.Menu.SkypeContacts[0].Image));
                // The tile draws the avatar (a picture without resolution under Mono).
                Run(() =>
                {
                    // Controls[1] is the tile's picture. Drawing it to a bitmap makes the test
                    // fail if the avatar cannot be painted.
                    Control picture = run.Tiles().Single().Controls[1];
                    using (var bitmap = new System.Drawing.Bitmap(picture.Width, picture.Height))
                        picture.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, picture.Width, picture.Height));
                });
            }
        }

        [Fact]
        public void NoAvatarWhenTheSettingsDoNotAskForIt()
        {
            EasySkypeSettings settings = Settings(Contact("Cecilia", "cecilia.c", Keys.C, false));
            settings.UseContactSkypeImageIfNoOtherImageSelected = false;
            // Remove a file left by the avatar test, or the later assertion would find it although
            // this run fetched nothing.
            if (File.Exists(Path.Combine(AvatarsFolder, "cecilia.c.jpg")))
                File.Delete(Path.Combine(AvatarsFolder, "cecilia.c.jpg"));
            using (var run = new SkypeShellRun(settings))
            {
                Assert.Null(Run(() => run.Menu.SkypeContacts[0].Image));
                Assert.False(File.Exists(Path.Combine(AvatarsFolder, "cecilia.c.jpg")));
            }
        }

        static EasySkypeSettings WithPassword()
        {
            EasySkypeSettings settings = Two();
            settings.UsePassword = true;
            settings.Password = "1234";
            return settings;
        }

        static void TypePassword(string password)
        {
            // The timer fills in the password and presses OK once the box is visible. It runs
            // inside the modal loop of the click that follows.
            WhenOpen<frmPassword>(box =>
            {
                Find<TextBox>(box, "txtPassword").Text = password;
                Find<Button>(box, "btnOK").PerformClick();
            });
        }

        [Fact]
        public void SettingsBehindThePasswordAreEditedSavedAndApplied()
        {
            using (var run = new SkypeShellRun(WithPassword()))
            {
                TypePassword("1234");
                // Queued before the click as well. When the editor opens after the password box,
                // this removes the first contact, adds one and sets its values through the grid's
                // property descriptors.
                WhenOpen<frmEasySkypeSettings>(editor =>
                {
                    Find<Button>(editor, "btnRemove").PerformClick();
                    Find<Button>(editor, "btnAdd").PerformClick();
                    object added = Find<PropertyGrid>(editor, "pgContact").SelectedObject;
                    var properties = System.ComponentModel.TypeDescriptor.GetProperties(added);
                    properties["Name"].SetValue(added, "Cecilia");
                    properties["SkypeHandle"].SetValue(added, "cecilia.c");
                    properties["ShortCut"].SetValue(added, Keys.C);
                    properties["Image"].SetValue(added, new System.Drawing.Bitmap(20, 20));
                    Find<Button>(editor, "btnOK").PerformClick();
                });
                // Click returns only after both modal boxes have closed, so the file read below is
                // already saved.
                Click(run.Menu, "pbSettings");
                var saved = new EasySkypeSettings();
                saved.LoadFromFile(SettingsFile);
                Assert.Equal(new[] { "Bertil", "Cecilia" }, saved.SkypeContacts.Select(c => c.Name).ToArray());
                Assert.Equal("cecilia.c", saved.SkypeContacts[1].SkypeHandle);
                Assert.Equal(Keys.C, saved.SkypeContacts[1].ShortCut);
                Assert.NotNull(saved.SkypeContacts[1].Image);
                // The running menu shows the edited list without a restart.
                Assert.Equal(new[] { "Bertil", "Cecilia" }, Run(() => run.Menu.SkypeContacts.Select(c => c.Name).ToArray()));
            }
        }

        [Fact]
        public void AWrongPasswordKeepsTheSettingsClosed()
        {
            using (var run = new SkypeShellRun(WithPassword()))
            {
                bool opened = false;
                TypePassword("0000");
                // If the editor ever opens, the flag records it and the form is closed so that
                // Click can return.
                var editor = WhenOpen<frmEasySkypeSettings>(form => { opened = true; form.Close(); });
                Click(run.Menu, "pbSettings");
                // The editor timer never found its form, so it is still ticking and is disposed on
                // the UI thread. The password timer disposed itself when it fired.
                Run(() => editor.Dispose());
                Assert.False(opened);
            }
        }

        static void Answer(bool yes, Action<string> question = null)
        {
            WhenOpen<frmCustomMessageBox>(box =>
            {
                // Reads the box's message text before the chosen button closes it.
                question?.Invoke(Field<Label>(box, "lblText").Text);
                Field<Button>(box, yes ? "btnYes" : "btnNo").PerformClick();
            });
        }

        [Fact]
        public void ExitWithoutConfirmationEndsTheProgram()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                Click(run.Menu, "pbExit");
                EndsSoon(run);
            }
        }

        [Fact]
        public void ExitAfterConfirmationAsksFirst()
        {
            EasySkypeSettings settings = Two();
            settings.CloseProgramMode = CloseProgramModeEnum.CloseAfterConfirmation;
            using (var run = new SkypeShellRun(settings))
            {
                // The first exit is answered No and the window must stay up. A second timer then
                // answers Yes.
                Answer(false);
                Click(run.Menu, "pbExit");
                Assert.True(Run(() => Window != null && Window.Visible));
                Answer(true);
                Click(run.Menu, "pbExit");
                EndsSoon(run);
            }
        }

        /// <summary>
        /// Polls up to 500 times every 20 ms, about 10 seconds. It reads Ended directly, not
        /// through Run, because the UI thread may already be ending.
        /// </summary>
        static void EndsSoon(SkypeShellRun run)
        {
            for (int i = 0; i < 500 && !run.Ended; i++)
                System.Threading.Thread.Sleep(20);
            Assert.True(run.Ended);
        }

        [Fact]
        public void ExitEnsuresThatSkypeIsClosed()
        {
            EasySkypeSettings settings = Two();
            settings.CloseProgramMode = CloseProgramModeEnum.EnsureThatSkypeIsClosed;
            using (var run = new SkypeShellRun(settings))
            {
                run.Key(Keys.B);
                AssertCallingBertil();
                Call call = Calls()[0];
                // Closing only the dialog leaves the call ringing, so the exit itself must cancel
                // it.
                Run(() => Dialog.Close());
                Click(run.Menu, "pbExit");
                EndsSoon(run);
                Assert.Equal(TCallStatus.clsCancelled, call.Status);
                Assert.False(SkypeService.skypeLib.Client.IsRunning);
                // The Skype client object is made once and shared, so it is started again for the
                // tests after this one.
                SkypeService.skypeLib.Client.Start();
            }
        }

        [Fact]
        public void ExitAsksToShutDownTheComputer()
        {
            EasySkypeSettings settings = Two();
            settings.CloseComputerMode = CloseComputerModeEnum.ConfirmShutDown;
            string asked = null;
            using (var run = new SkypeShellRun(settings))
            {
                Answer(true, question => asked = question);
                Click(run.Menu, "pbExit");
                EndsSoon(run);
                // The confirmation box carried the shutdown question, and the Yes answer let the
                // program end.
                Assert.Equal("Vill du stänga av datorn?", asked);
            }
        }

        [Fact]
        public void ASecondStartBringsTheFirstWindowToTheFront()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                // A hidden window lets the test see that the second start shows it again.
                Run(() => Window.Hide());
                // StartAnother runs SkypeShell.exe under mono as a separate process and requires
                // it to exit with code 0 within 30 seconds. The first program must stay running.
                StartAnother();
                Until(() => Window.Visible);
                Assert.False(run.Ended);
            }
        }

        [Fact]
        public void DelayThenShutdownClosesTheFirstStart()
        {
            using (var run = new SkypeShellRun(Two()))
            {
                // The second process waits the 1-second delay before asking the first to shut
                // down, so it takes at least 1000 ms. The first run must then end.
                TimeSpan took = StartAnother("/delay 1", "/shutdown");
                Assert.True(took.TotalMilliseconds >= 1000, took.ToString());
                EndsSoon(run);
            }
        }
    }
}
