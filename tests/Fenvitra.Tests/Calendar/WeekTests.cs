using System;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class WeekTests
    {
        [Fact]
        public void AWeekNumberIsFoundInTheYearAskedFor()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                // 1 January 2023 is a Sunday in week 52 of 2022; 1 January 2024 a Monday in week 1.
                Assert.Equal(new DateTime(2023, 12, 25), calendar.GetDateOfFirstDayOfWeek(52, new DateTime(2023, 5, 1)).Date);
                Assert.Equal(new DateTime(2023, 1, 2), calendar.GetDateOfFirstDayOfWeek(1, new DateTime(2023, 5, 1)).Date);
                Assert.Equal(new DateTime(2024, 1, 1), calendar.GetDateOfFirstDayOfWeek(1, new DateTime(2024, 5, 1)).Date);
                Assert.True(calendar.ShowWeek(52, new DateTime(2023, 5, 1)));
                Assert.Equal(new DateTime(2023, 12, 25), calendar.CurrentDate.Date);
                // 1 January 2021 is in week 53 of 2020, and 2021 has no week 53.
                Assert.False(calendar.ShowWeek(53, new DateTime(2021, 5, 1)));
            });
        }
    }
}
