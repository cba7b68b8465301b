/*
 * Drives the calendar's date search dialogs and note choosers on the UI thread through Ui.Run,
 * setting their controls and pressing their buttons and keys through the Screens helpers. Each
 * check then reads the dialog's result and the date or note it gives. Version 1 screens get
 * Speech.Service and version 2 screens get Speech.Pipe, both shared for the whole run. The
 * allowBreakSpeech flags on those shared services are switched on for the Backspace test and
 * switched back off in a finally block, so later tests still see them off.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class SearchAndChooseTests
    {
        /// <summary>
        /// Types one search into a fresh Swedish dialog, presses OK, and asserts that the dialog
        /// accepted it. An invalid entry therefore fails the test here instead of returning a
        /// default date.
        /// </summary>
        static DateTime Search(TimeCalendar calendar, string typed)
        {
            var search = new frmSearchCalendar(calendar, new KeyStrings(), "sv-SE", Speech.Service, "", "");
            try
            {
                Screens.Get<TextBox>(search, "txtDate").Text = typed;
                Screens.Click(search, "btnOK");
                Assert.Equal(DialogResult.OK, search.DialogResult);
                return search.Date;
            }
            finally
            {
                // Runs in finally, so the form is freed even when the assertion above throws.
                search.Dispose();
            }
        }

        [Fact]
        public void SearchGoesToADateOrAWeek()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                calendar.ShowDate(new DateTime(2024, 6, 10));
                // With June 2024 shown, four digits are read as month and day in the shown year:
                // "0315" gives 15 March 2024. Eight digits, "20211224", give a full date in
                // another year.
                Assert.Equal(new DateTime(2024, 3, 15), Search(calendar, "0315"));
                Assert.Equal(new DateTime(2021, 12, 24), Search(calendar, "20211224"));
                // Two digits are a week number: week 12 of 2024 starts on Monday 18 March, because
                // 1 January 2024 is the Monday of week 1 and 1 January + 77 days is 18 March. Only
                // the date is compared because the result may carry a time.
                Assert.Equal(new DateTime(2024, 3, 18), Search(calendar, "12").Date);

                // 31 February is no date: the message box says so and the search stays open.
                var search = new frmSearchCalendar(calendar, new KeyStrings(), "sv-SE", Speech.Service, "", "");
                Screens.Get<TextBox>(search, "txtDate").Text = "0231";
                bool told = false;
                // Registered before the click so the message box is caught as soon as it appears;
                // told records that it was shown.
                Screens.WhenShown<CustomMessageBox>(box => told = true);
                Screens.Click(search, "btnOK");
                Assert.True(told);
                // None means the OK click did not close the dialog, so the user can correct the
                // entry.
                Assert.Equal(DialogResult.None, search.DialogResult);
                search.Dispose();

                // The version 2 dialog on the pipe service reads "1" as week 1, which for 2024
                // begins on 1 January.
                var search2 = new frmSearchCalendar2(calendar, new KeyStrings(), "sv-SE", Speech.Pipe, "", "");
                Screens.Get<TextBox>(search2, "txtDate").Text = "1";
                Screens.Click(search2, "btnOK");
                Assert.Equal(new DateTime(2024, 1, 1), search2.Date.Date);
                search2.Dispose();
            });
        }

        [Fact]
        public void BackspaceInDutchDeletesOneCharacter()
        {
            Ui.Run(() =>
            {
                // Keys may break the speech, so the Backspace's character is not dropped while its sound plays.
                Speech.Service.settings.allowBreakSpeech = Speech.Pipe.settings.allowBreakSpeech = true;
                // The flags live on services shared by every test, so the finally block below puts
                // them back even if a check fails.
                try
                {
                    var calendar = new TimeCalendar();
                    // Both dialog versions are checked with the Dutch (Belgian) culture on the
                    // same calendar.
                    NewNoteTests.BackspaceDeletesOnce(new frmSearchCalendar(calendar, new KeyStrings(), "nl-BE", Speech.Service, "", ""), "txtDate");
                    NewNoteTests.BackspaceDeletesOnce(new frmSearchCalendar2(calendar, new KeyStrings(), "nl-BE", Speech.Pipe, "", ""), "txtDate");
                }
                finally
                {
                    Speech.Service.settings.allowBreakSpeech = Speech.Pipe.settings.allowBreakSpeech = false;
                }
            });
        }

        /// <summary>
        /// Builds notes that differ only in their text: all fall on 4 March 2024, are of the school
        /// type and do not repeat, so the assertions must tell them apart by identity.
        /// </summary>
        static TimeCalendar.Note Note(string text)
        {
            return new TimeCalendar.Note(new DateTime(2024, 3, 4), "", text, TimeCalendar.NoteType.school, TimeCalendar.RepeatStyle.none);
        }

        [Fact]
        public void ChooseGivesTheNotePickedFromTheDaysNotes()
        {
            Ui.Run(() =>
            {
                var notes = new ArrayList { Note("first"), Note("second"), Note("third") };
                var choose = new frmChoose(Speech.Service, new KeyStrings(), "sv-SE", notes);
                // Registered before ShowDialog so the keys reach the chooser once it is modal and
                // shown.
                Screens.WhenShown<frmChoose>(d =>
                {
                    // Starting on the first note, F1 steps back and wraps to the third, and F4
                    // steps forward twice, wrapping to the first and then the second: 0 → 2 → 0 →
                    // 1. Return then takes notes[1].
                    Screens.Key(d, "OnKeyUp", Keys.F1);
                    Screens.Key(d, "OnKeyUp", Keys.F4);
                    Screens.Key(d, "OnKeyUp", Keys.F4);
                    Screens.Key(d, "OnKeyUp", Keys.Return);
                });
                Assert.Equal(DialogResult.OK, choose.ShowDialog());
                Assert.Same(notes[1], choose.Note);
                choose.Dispose();

                var choose2 = new frmChoose2(Speech.Pipe, new KeyStrings(), "sv-SE", notes);
                // The version 2 chooser closes with Yes on Delete and gives the note selected at
                // that moment, which is still the first one.
                Screens.WhenShown<frmChoose2>(d => Screens.Key(d, "OnKeyUp", Keys.Delete));
                Assert.Equal(DialogResult.Yes, choose2.ShowDialog());
                Assert.Same(notes[0], choose2.Note);
                choose2.Dispose();
            });
        }
    }
}
