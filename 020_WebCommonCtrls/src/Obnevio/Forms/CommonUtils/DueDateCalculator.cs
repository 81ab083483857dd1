using System;
using System.Globalization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Due dates of user tasks. What it answers is local time of the process's time zone (the user task converts it to UTC).
    /// </summary>
    public class DueDateCalculator : IDueDateCalculator
    {
        private static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd" };

        /// <summary>
        /// An exact due date as the designer stores it ("yyyy-MM-dd[ HH:mm[:ss]]"); none where it is blank or no date.
        /// </summary>
        public DateTime? ParseDueDate(string dueDate)
        {
            if (DateTime.TryParseExact((dueDate ?? string.Empty).Trim(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime exact)
                || DateTime.TryParse(dueDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out exact))
            {
                return exact;
            }
            return null;
        }

        /// <summary>
        /// The date that lies length units (duration: minutes, hours, days, weeks, months) before (a direction naming "before")
        /// or after a variable's value. A built-in date/time variable's value is UTC and is first moved into the time zone.
        /// Without useTimeValue only the variable's date counts, at the time of day timeBy names ("HH:mm"), else at midnight.
        /// excludeWeekends counts only the time of weekdays. A value that is no date throws FormatException.
        /// </summary>
        public DateTime? ComputeDueDate(int length, string duration, string direction, string variableValue, bool isBuildInVariable,
            string timeZone, string timeBy, bool excludeWeekends, bool useTimeValue)
        {
            string value = (variableValue ?? string.Empty).Trim();
            if (!DateTime.TryParseExact(value, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime start))
            {
                start = DateTime.Parse(value, CultureInfo.InvariantCulture);
            }
            TimeZoneInfo zone = string.IsNullOrEmpty(timeZone) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(timeZone);
            if (isBuildInVariable && value.Length > 10)
            {
                start = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(start, DateTimeKind.Utc), zone);
            }
            if (!useTimeValue)
            {
                start = start.Date + (TimeSpan.TryParse(timeBy, CultureInfo.InvariantCulture, out TimeSpan timeOfDay) && timeOfDay < TimeSpan.FromDays(1) ? timeOfDay : TimeSpan.Zero);
            }
            int signal = (direction ?? string.Empty).IndexOf("before", StringComparison.OrdinalIgnoreCase) >= 0 ? -1 : 1;
            string unit = (duration ?? string.Empty).Trim().ToLowerInvariant();
            if (unit.StartsWith("month"))
            {
                return start.AddMonths(signal * length);
            }
            TimeSpan span = unit.StartsWith("min") ? TimeSpan.FromMinutes(length)
                : unit.StartsWith("hour") ? TimeSpan.FromHours(length)
                : unit.StartsWith("week") ? TimeSpan.FromDays(7.0 * length)
                : TimeSpan.FromDays(length);
            if (!excludeWeekends)
            {
                return signal > 0 ? start + span : start - span;
            }
            DateTime startUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(start, DateTimeKind.Unspecified), zone);
            DateTime dueUtc = TimerTriggerTimeCalculator.GetWaitForDuration(startUtc, (int)span.TotalSeconds, timeZone, true, signal);
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dueUtc, DateTimeKind.Utc), zone);
        }
    }
}
