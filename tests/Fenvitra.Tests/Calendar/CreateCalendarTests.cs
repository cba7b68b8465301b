/*
 * Exercises frmCreateCalendar in xUnit tests that act only through its named buttons, menus and
 * dialogs. They cover adding, editing, repeating, deleting, saving and reloading notes, choosing a
 * printer, moving the selected day with arrow keys, birthdays, the check for missing sound files,
 * and cancelling Save As. Open builds the form with every path in one folder, and with KeyStrings
 * unless other strings are passed. CancelledSaveAsKeepsTheNote is internal so that the second
 * screen's tests can run the same checks. Tests that may leave the calendar unsaved set
 * CalendarSaved before Close, so no save question is raised when the window closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Fenvitra.Printing;
using Fenvitra.Tests.Dialogs;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class CreateCalendarTests
    {
        /// <summary>
        /// strings defaults to KeyStrings; the messages asserted in these tests are matched on
        /// names such as s_FileNo and s_InfoCorrect2.
        /// </summary>
        static frmCreateCalendar Open(string folder, ResourceManager strings = null)
        {
            var form = new frmCreateCalendar(folder + "calendar.cld", strings ?? new KeyStrings(), "sv-SE", Speech.Service,
                folder, folder, folder, folder, folder, folder, folder, folder + "CalendarSettings.dat",
                "", folder, "");
            form.Show();
            Ui.Pump(50); // lets Shown move the calendar to today before the test picks its day
            return form;
        }

        static string Folder()
        {
            // The trailing separator lets callers append file names such as calendar.cld directly.
            return Ui.TempFolder() + Path.DirectorySeparatorChar;
        }

        /// <summary>Adds a note on the shown day through the "add" button and its frmNewNote dialog.</summary>
        static void Add(Form form, Action<frmNewNote> fill)
        {
            // The handler has to be in place before the click, because btnAdd is what opens the
            // dialog; fill runs first and OK is pressed after it.
            Screens.WhenShown<frmNewNote>(dialog => { fill(dialog); Screens.Click(dialog, "btnOK"); });
            Screens.Click(form, "btnAdd");
        }

        static ArrayList Notes(Form form)
        {
            return Screens.Get<TimeCalendar>(form, "calendar").GetAllNotes();
        }

        /// <summary>
        /// A new calendar given a note, then New, Open and closing, each answered Yes to saving and Cancel in
        /// Save As: no other dialog follows, the note stays and the window stays open.
        /// </summary>
        internal static void CancelledSaveAsKeepsTheNote(Form form, Action addNote)
        {
            // The note is added to a calendar just made with New, the case that the Save As step
            // is checked for.
            Screens.Click(form, "mnuNew");
            addNote();
            // The three ways out of an unsaved calendar are tried in turn on the same note: New,
            // Open and closing the window.
            foreach (Action action in new Action[] { () => Screens.Click(form, "mnuNew"), () => Screens.Click(form, "mnuOpen"), form.Close })
            {
                var shown = new List<Form>();
                // A Forms timer ticks on the UI thread while a modal dialog runs its own message
                // loop, so it can answer the dialogs that the action opens and waits on.
                var timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    // The last entry in OpenForms is taken as the newest dialog; the main form,
                    // hidden forms and forms already answered are skipped, so each dialog is
                    // answered once.
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (top == form || !top.Visible || shown.Contains(top)) return;
                    shown.Add(top);
                    // Setting DialogResult on a modal form closes it. The first dialog
                    // (s_ChangesFound) is answered Yes and every later one Cancel, so Save As is
                    // cancelled and any further dialog is still recorded in the list.
                    top.DialogResult = shown.Count == 1 ? DialogResult.Yes : DialogResult.Cancel;
                };
                timer.Start();
                action();
                // Disposing the timer stops it before the next action, which gets a new timer and
                // an empty list.
                timer.Dispose();
                // Exactly two dialogs, in this order, pass: a third prompt after Save As, or no
                // Save As at all, makes the sequence differ and the test fail.
                Assert.Equal(new[] { "s_ChangesFound", "Save As" }, shown.Select(f => f.Text));
                // After Cancel the window must still be open, even for Close, and the one note
                // must still be there.
                Assert.True(form.Visible);
                Assert.Single(Notes(form));
            }
        }

        [Fact]
        public void NotesAreAddedEditedRepeatedDeletedAndTheCalendarIsSavedAndOpened()
        {
            Ui.Run(() =>
            {
                string folder = Folder();
                frmCreateCalendar form = Open(folder);
                try
                {
                    TimeCalendar calendar = Screens.Get<TimeCalendar>(form, "calendar");
                    // 4 March 2024 is a Monday; the weekly repeat is checked on 18 March, two
                    // weeks on, and must not appear on 19 March.
                    calendar.ShowDate(new DateTime(2024, 3, 4));
                    Add(form, d =>
                    {
                        Screens.Get<RichTextBox>(d, "RTBText").Text = "Gym";
                        Screens.Get<RadioButton>(d, "RBWeekly").Checked = true;
                    });
                    TimeCalendar.Note gym = (TimeCalendar.Note)Assert.Single(Notes(form));
                    Assert.Equal(TimeCalendar.RepeatStyle.weekly, gym.repeatStyle);
                    Assert.Contains(gym, calendar.GetNotes(new DateTime(2024, 3, 18)).Cast<TimeCalendar.Note>());
                    Assert.DoesNotContain(gym, calendar.GetNotes(new DateTime(2024, 3, 19)).Cast<TimeCalendar.Note>());
                    Assert.Same(gym, Screens.Get<ListBox>(form, "LBNotes").SelectedItem);
                    // Adding a note leaves the calendar unsaved until mnuSave.
                    Assert.False(form.CalendarSaved);

                    // Edit opens frmNewNote filled with Gym and weekly; changing these to Swim and
                    // once must replace that note, not add a second one.
                    Screens.WhenShown<frmNewNote>(d =>
                    {
                        Assert.Equal("Gym", Screens.Get<RichTextBox>(d, "RTBText").Text);
                        Assert.True(Screens.Get<RadioButton>(d, "RBWeekly").Checked);
                        Screens.Get<RichTextBox>(d, "RTBText").Text = "Swim";
                        Screens.Get<RadioButton>(d, "RBOnce").Checked = true;
                        Screens.Click(d, "btnOK");
                    });
                    Screens.Click(form, "btnEdit");
                    TimeCalendar.Note swim = (TimeCalendar.Note)Assert.Single(Notes(form));
                    Assert.Equal("Swim", swim.text);
                    // With the repeat set to once, 11 March, one week after the note's day, no
                    // longer returns it.
                    Assert.Empty(calendar.GetNotes(new DateTime(2024, 3, 11)));

                    // mnuSave writes to the calendar.cld path given in Open and marks the calendar
                    // saved.
                    Screens.Click(form, "mnuSave");
                    Assert.True(form.CalendarSaved);
                    // The deletion comes after the save and is not saved, so reloading the file
                    // must bring Swim back and leave the calendar marked saved.
                    Screens.Click(form, "btnDelete");
                    Assert.Empty(Notes(form));

                    form.LoadCalendar(calendar, folder + "calendar.cld");
                    Assert.Equal("Swim", ((TimeCalendar.Note)Assert.Single(Notes(form))).text);
                    Assert.True(form.CalendarSaved);
                }
                finally
                {
                    // On this path the reload has just left the calendar saved, so Close raises no
                    // question.
                    form.Close();
                }
            });
        }

        [Fact]
        public void ThePrintScreenUsesThePrinterChosenInTheCalendar()
        {
            Ui.Run(() =>
            {
                frmCreateCalendar form = Open(Folder());
                try
                {
                    // frmSelectPrinter is answered by choosing Envelope in its list; the print
                    // dialog opened next must carry that name in its pgmSettings.
                    Screens.WhenShown<frmSelectPrinter>(d =>
                    {
                        Screens.Get<ListBox>(d, "lbPrinters").SelectedItem = "Envelope";
                        Screens.Click(d, "btnOK");
                    });
                    Screens.Click(form, "btnPrinter");
                    string used = null;
                    Screens.WhenShown<frmPrintCalendar>(d => used = Screens.Get<CalendarSettings>(d, "pgmSettings").PrinterName);
                    Screens.Click(form, "mnuPrint");
                    Assert.Equal("Envelope", used);
                }
                finally
                {
                    // The printer chosen in this test is cleared again before the form closes.
                    Screens.Click(form, "btnClearPrinter");
                    form.Close();
                }
            });
        }

        [Fact]
        public void ArrowKeysMoveTheSelectedDay()
        {
            Ui.Run(() =>
            {
                frmCreateCalendar form = Open(Folder());
                try
                {
                    TimeCalendar calendar = Screens.Get<TimeCalendar>(form, "calendar");
                    // From Monday 4 March 2024, Right moves the selection to the 5th and Down
                    // moves it a week further, to the 12th.
                    calendar.ShowDate(new DateTime(2024, 3, 4));
                    // As the message loop does: the key-down is offered for dialog navigation first.
                    foreach (Keys key in new[] { Keys.Right, Keys.Down })
                    {
                        // The selected-day control is looked up for each key, after the previous
                        // key has moved the selection.
                        Control day = Screens.Get<Control>(calendar, "selectedDay");
                        // 0x100 is WM_KEYDOWN, and its wParam carries the key code.
                        Message down = Message.Create(day.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
                        // The key is typed into the control only when the dialog-navigation step
                        // does not take it, as the message loop would then dispatch it.
                        if (day.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed)
                            Screens.Type(day, key, '\0');
                    }
                    Assert.Equal(new DateTime(2024, 3, 12), calendar.CurrentDate.Date);
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void BirthdaysKeepTheirYearAndANoteWithoutYearCanBeEdited()
        {
            Ui.Run(() =>
            {
                string folder = Folder();
                frmCreateCalendar form = Open(folder);
                try
                {
                    // The birthday note gets 1990 as its birth year and Anna as its name; no note
                    // text is set.
                    Add(form, d =>
                    {
                        Screens.Get<CheckBox>(d, "cbBirthDay").Checked = true;
                        Screens.Get<NumericUpDown>(d, "nudBirthday").Value = 1990;
                        Screens.Get<TextBox>(d, "txtName").Text = "Anna";
                    });
                    Screens.Click(form, "mnuSave");
                    // A new calendar read from the saved file shows that the birth year was
                    // written to the file and not only kept in memory.
                    var stored = new TimeCalendar();
                    stored.LoadNotesFromFile(folder + "calendar.cld");
                    TimeCalendar.Note birthday = (TimeCalendar.Note)Assert.Single(stored.GetAllNotes());
                    Assert.True(birthday.IsBirthday);
                    Assert.Equal(1990, birthday.Birthyear);
                    // The display text begins with the name, then the birth year.
                    Assert.StartsWith("Anna: 1990", birthday.ToString());

                    // A note read from a file older than the birth year loads it as 0.
                    ((TimeCalendar.Note)Notes(form)[0]).Birthyear = 0;
                    // The value starts at -1, outside the asserted range, so the check also fails
                    // if the dialog never opens.
                    decimal shown = -1;
                    Screens.WhenShown<frmNewNote>(d =>
                    {
                        shown = Screens.Get<NumericUpDown>(d, "nudBirthday").Value;
                        Screens.Get<RichTextBox>(d, "RTBText").Text = "party";
                        Screens.Click(d, "btnOK");
                    });
                    Screens.Click(form, "btnEdit");
                    // A stored year of 0 must still open the dialog with a year from 1850 to 2010,
                    // and OK must replace the text with party.
                    Assert.InRange(shown, 1850, 2010);
                    Assert.Equal("party", ((TimeCalendar.Note)Assert.Single(Notes(form))).text);
                }
                finally
                {
                    form.CalendarSaved = true;
                    form.Close();
                }
            });
        }

        [Fact]
        public void TheCheckFindsTheFirstNoteWhoseSoundFileIsMissing()
        {
            Ui.Run(() =>
            {
                string folder = Folder();
                frmCreateCalendar form = Open(folder);
                try
                {
                    TimeCalendar calendar = Screens.Get<TimeCalendar>(form, "calendar");
                    Ui.SilentWav(folder + "here.wav", 10);
                    // heard names [here] in its title and missing names [gone] inside its text, so
                    // a bracketed name in either field is checked.
                    var heard = new TimeCalendar.Note(new DateTime(2024, 5, 1), "[here]", "ok", TimeCalendar.NoteType.school, TimeCalendar.RepeatStyle.none);
                    var missing = new TimeCalendar.Note(new DateTime(2024, 6, 2), "", "listen [gone]", TimeCalendar.NoteType.work, TimeCalendar.RepeatStyle.none);
                    calendar.AddNote(heard);
                    calendar.AddNote(missing);
                    // The calendar shows 1 January 2024 first, so ending on 2 June 2024 proves the
                    // check moved to the missing note's day.
                    calendar.ShowDate(new DateTime(2024, 1, 1));

                    string message = null;
                    Screens.WhenMessageShown(text => message = text);
                    Screens.Click(form, "tbCheck");
                    // The message must name s_FileNo and the full path: [gone] becomes the folder
                    // followed by gone.wav.
                    Assert.Contains("s_FileNo", message);
                    Assert.Contains(folder + "gone.wav", message);
                    Assert.Equal(missing.date, calendar.CurrentDate.Date);
                    // The missing note must also be the one selected in LBNotes.
                    Assert.Same(missing, Screens.Get<ListBox>(form, "LBNotes").SelectedItem);

                    Ui.SilentWav(folder + "gone.wav", 10);
                    Screens.WhenMessageShown(text => message = text);
                    Screens.Click(form, "tbCheck");
                    // The second run of the check must report s_InfoCorrect2 instead of s_FileNo.
                    Assert.Contains("s_InfoCorrect2", message);
                }
                finally
                {
                    form.CalendarSaved = true;
                    form.Close();
                }
            });
        }

        [Fact]
        public void CancellingSaveAsKeepsTheNotesOfANewCalendar()
        {
            Ui.Run(() =>
            {
                frmCreateCalendar form = Open(Folder(), new Dialog.Strings());
                try
                {
                    // Runs the shared Save As checks with the note added through frmNewNote, the
                    // same case the second screen's test runs with frmNewNote2.
                    CancelledSaveAsKeepsTheNote(form, () => Add(form, d => Screens.Get<RichTextBox>(d, "RTBText").Text = "Dentist"));
                }
                finally
                {
                    form.CalendarSaved = true;
                    form.Close();
                }
            });
        }
    }
}
