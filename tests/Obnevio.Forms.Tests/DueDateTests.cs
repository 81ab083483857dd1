using System;
using Obnevio.Forms.CommonUtils;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A user task's due date as UserTask works it out: DueDateCalculator in the process's time zone, then converted to UTC.
    /// </summary>
    public class DueDateTests
    {
        private const string Zone = "America/Los_Angeles";

        [Fact]
        public void ADueDateFollowsTheProcessCalendar()
        {
            IDueDateCalculator calculator = new DueDateCalculator();

            // two working days after Friday's date, due by 17:00 of the process's zone: Tuesday, 01:00 UTC on Wednesday
            DateTime? due = calculator.ComputeDueDate(2, "days", "after", "2026-12-18", false, Zone, "17:00", true, false);
            Assert.Equal(new DateTime(2026, 12, 22, 17, 0, 0), due);
            Assert.True(DatetimeExtension.TryGetDateTimeByTimeZone(due.Value, Zone, "UTC", out DateTime utc));
            Assert.Equal(new DateTime(2026, 12, 23, 1, 0, 0), utc);

            // a built-in time variable is UTC: 20:00 UTC is noon in the zone, three hours before is 9:00
            Assert.Equal(new DateTime(2026, 12, 18, 9, 0, 0), calculator.ComputeDueDate(3, "hours", "before", "2026-12-18 20:00:00", true, Zone, null, false, true));
            Assert.Equal(new DateTime(2026, 12, 24, 9, 30, 0), calculator.ParseDueDate("2026-12-24 09:30"));
            Assert.Throws<FormatException>(() => calculator.ComputeDueDate(1, "days", "after", "soon", false, Zone, null, false, false));
        }
    }
}
