using System;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class WeekTests
    {
        [Fact]
        public void TheWeekOfASundayFirstOfJanuaryStartsOnTheMondayBefore()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                // 1 January 2023 is a Sunday in week 52 of 2022; 1 January 2024 a Monday in week 1.
                Assert.Equal(new DateTime(2022, 12, 26), calendar.GetDateOfFirstDayOfWeek(52, new DateTime(2023, 5, 1)).Date);
                Assert.Equal(new DateTime(2023, 1, 2), calendar.GetDateOfFirstDayOfWeek(1, new DateTime(2023, 5, 1)).Date);
                Assert.Equal(new DateTime(2024, 1, 1), calendar.GetDateOfFirstDayOfWeek(1, new DateTime(2024, 5, 1)).Date);
                Assert.True(calendar.ShowWeek(52, new DateTime(2023, 5, 1)));
                Assert.Equal(new DateTime(2022, 12, 26), calendar.CurrentDate.Date);
            });
        }
    }
}
