/*
 * Tests for the calendar control. Notes that all start on one Wednesday, each with a different
 * repeat style, are added to a calendar; the test checks which note texts GetNotes returns on
 * later dates, then saves the notes to a .cld file and loads them into a new calendar. Other tests
 * check that day controls are disposed when the view moves to the next month, and that a week
 * number maps to the date of its Monday.
 */
using System;
using System.IO;
using TimeCalendar = Fenvitra.Time.Calendar;
using Xunit;
using Note = Fenvitra.Time.Calendar.Note;

namespace Fenvitra.Tests.Library
{
    /// <summary>The Calendar control keeps notes that repeat by their style and stores them in a .cld file.</summary>
    public class CalendarTests
    {
        /// <summary>
        /// Every note starts on this date. So Start+1 day is a Thursday, Start+7 days is a
        /// Wednesday, Start+1 month is 13 April, and Start+1 year is 13 March 2025.
        /// </summary>
        static readonly DateTime Start = new DateTime(2024, 3, 13);   // a Wednesday

        /// <summary>
        /// Only the text and the repeat style differ between notes, so the assertions can tell the
        /// notes apart by text alone.
        /// </summary>
        static Note NewNote(string text, TimeCalendar.RepeatStyle style) =>
            new Note(Start, "", text, TimeCalendar.NoteType.work, style);

        /// <summary>
        /// The pattern match yields null when the result is not an object[], and a null makes
        /// Assert.Equal against an array fail. Each element is cast to Note and its text field is
        /// read, so the order is the order GetNotes returns.
        /// </summary>
        static string[] TextsOn(TimeCalendar calendar, DateTime date) =>
            calendar.GetNotes(date).ToArray() is object[] notes ? Array.ConvertAll(notes, n => ((Note)n).text) : null;

        [Fact]
        public void NotesRepeatByTheirStyleAndLoadBackFromTheFile()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                calendar.AddNote(NewNote("en gång", TimeCalendar.RepeatStyle.none));
                calendar.AddNote(NewNote("varje dag", TimeCalendar.RepeatStyle.daily));
                calendar.AddNote(NewNote("varje vecka", TimeCalendar.RepeatStyle.weekly));
                calendar.AddNote(NewNote("varje månad", TimeCalendar.RepeatStyle.monthly));
                // The birth fields are set before AddNote, so they are written to the file and
                // checked after the reload.
                var birthday = NewNote("födelsedag", TimeCalendar.RepeatStyle.yearly);
                birthday.IsBirthday = true; birthday.Name = "Anna"; birthday.Birthyear = 1990;
                calendar.AddNote(birthday);

                // On the start date every style matches, and the texts come back in the order the
                // notes were added.
                Assert.Equal(new[] { "en gång", "varje dag", "varje vecka", "varje månad", "födelsedag" }, TextsOn(calendar, Start));
                // Thursday 14 March matches only the daily note.
                Assert.Equal(new[] { "varje dag" }, TextsOn(calendar, Start.AddDays(1)));
                Assert.Equal(new[] { "varje dag", "varje vecka" }, TextsOn(calendar, Start.AddDays(7)));
                // 13 April 2024 is 31 days on, which is a Saturday, so the weekly note drops out
                // and the monthly note (day 13) matches.
                Assert.Equal(new[] { "varje dag", "varje månad" }, TextsOn(calendar, Start.AddMonths(1)));
                // 13 March 2025 is 365 days on, which is a Thursday, so it matches daily, monthly
                // (day 13) and yearly, but not weekly.
                Assert.Equal(new[] { "varje dag", "varje månad", "födelsedag" }, TextsOn(calendar, Start.AddYears(1)));

                string file = Path.Combine(Ui.TempFolder(), "kalender.cld");
                calendar.SaveNotesToFile(file);
                var loaded = new TimeCalendar();
                loaded.LoadNotesFromFile(file);
                // Index 4 below is the birthday, so the load keeps both the count and the order in
                // which the notes were added.
                Assert.Equal(5, loaded.GetAllNotes().Count);
                Assert.Equal(new[] { "varje dag", "varje månad", "födelsedag" }, TextsOn(loaded, Start.AddYears(1)));
                var back = (Note)loaded.GetAllNotes()[4];
                Assert.True(back.IsBirthday);
                // For a birthday, ToString is expected to give "name: birth year; text".
                Assert.Equal("Anna: 1990; födelsedag", back.ToString());

                // Removing the one-time note from the loaded calendar leaves the other four on the
                // start date.
                loaded.RemoveNote((Note)loaded.GetAllNotes()[0]);
                Assert.Equal(new[] { "varje dag", "varje vecka", "varje månad", "födelsedag" }, TextsOn(loaded, Start));
            });
        }

        [Fact]
        public void TheDaysOfAMonthLeftBehindAreReleased()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                // The first day control of pnlDays is held before paging, so the test can see
                // whether that control was disposed rather than merely detached.
                var day = calendar.Controls.Find("pnlDays", true)[0].Controls[0];
                calendar.ShowNextMonth();
                Assert.True(day.IsDisposed);
            });
        }

        [Fact]
        public void TheMondayOfAWeekIsFoundWhenTheYearStartsOnASunday()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                // 1 January 2023 is a Sunday in week 52 of 2022; week 52 of 2023 is asked for.
                Assert.Equal(new DateTime(2023, 12, 25), calendar.GetDateOfFirstDayOfWeek(52, new DateTime(2023, 6, 1)));
                // 2023 starts on a Sunday that belongs to the previous week, so week 1 begins on
                // Monday 2 January.
                Assert.Equal(new DateTime(2023, 1, 2), calendar.GetDateOfFirstDayOfWeek(1, new DateTime(2023, 6, 1)));
                // A June date of the wanted year is passed in each case; in 2024 week 11 begins on
                // Monday 11 March.
                Assert.Equal(new DateTime(2024, 3, 11), calendar.GetDateOfFirstDayOfWeek(11, new DateTime(2024, 6, 1)));
            });
        }
    }
}
