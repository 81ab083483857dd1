using System;
using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Works out when timers fire. Times passed in and returned are UTC unless named local; schedules run in the
    /// calendar of the given system time zone, and "no weekends" leaves Saturdays and Sundays of that calendar out.
    /// </summary>
    public static class TimerTriggerTimeCalculator
    {
        /// <summary>
        /// The next time a scheduled (start or report) timer fires after now. Occurrences start at startTime (local),
        /// every interval days, weeks (on the chosen week days, Sunday first), months or years as repeatBy names it
        /// ("daily", "weekly", "monthly", "yearly"); "none" or no interval keeps nextTriggerTime.
        /// </summary>
        public static DateTime UpdateNextTriggerTime(int interval, string repeatBy, DateTime nextTriggerTime, DateTime startTime, string timeZone, List<bool> repeatWeekDays)
        {
            string unit = (repeatBy ?? "none").ToLowerInvariant();
            if (interval <= 0 || unit == "none" || unit == "no")
            {
                return nextTriggerTime;
            }
            TimeZoneInfo zone = FindZone(timeZone);
            DateTime now = DateTime.UtcNow;
            if (unit.StartsWith("week"))
            {
                DateTime firstWeek = startTime.Date.AddDays(-(int)startTime.DayOfWeek);
                bool anyDay = repeatWeekDays != null && repeatWeekDays.Contains(true);
                for (int week = 0; ; week++)
                {
                    for (int day = 0; day < 7; day++)
                    {
                        bool chosen = anyDay ? day < repeatWeekDays.Count && repeatWeekDays[day] : day == (int)startTime.DayOfWeek;
                        DateTime local = firstWeek.AddDays(7 * interval * week + day) + startTime.TimeOfDay;
                        if (chosen && local >= startTime && ToUtc(local, zone) > now)
                        {
                            return ToUtc(local, zone);
                        }
                    }
                }
            }
            for (int step = 0; ; step++)
            {
                DateTime local = unit.StartsWith("month") ? startTime.AddMonths(interval * step)
                    : unit.StartsWith("year") ? startTime.AddYears(interval * step)
                    : startTime.AddDays(interval * step);
                if (ToUtc(local, zone) > now)
                {
                    return ToUtc(local, zone);
                }
            }
        }

        /// <summary>
        /// The time that lies the given seconds after (signal 1) or before (signal -1) the start.
        /// </summary>
        public static DateTime GetWaitForDuration(DateTime start, int seconds, string timeZone, bool noWeekends, int signal)
        {
            if (!noWeekends)
            {
                return start.AddSeconds(signal * (double)seconds);
            }
            TimeZoneInfo zone = FindZone(timeZone);
            return ToUtc(MoveOverWeekdays(TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(start, DateTimeKind.Utc), zone), TimeSpan.FromSeconds(seconds), signal), zone);
        }

        /// <summary>
        /// The time that lies the given days before (a range option naming "before") or after a variable's local time.
        /// </summary>
        public static DateTime GetVariableBasedTime(DateTime variableTime, int days, string rangeOption, string timeZone, bool noWeekends)
        {
            int signal = (rangeOption ?? string.Empty).IndexOf("before", StringComparison.OrdinalIgnoreCase) >= 0 ? -1 : 1;
            DateTime local = noWeekends ? MoveOverWeekdays(variableTime, TimeSpan.FromDays(days), signal) : variableTime.AddDays(signal * days);
            return ToUtc(local, FindZone(timeZone));
        }

        /// <summary>
        /// The repeat that follows the last trigger time: length minutes, hours, days, weeks, months or years as the
        /// option names them.
        /// </summary>
        public static DateTime CalculateNextTriggerTime(DateTime lastTriggerTime, string repeatOption, int length, string timeZone, bool noWeekends)
        {
            string unit = (repeatOption ?? string.Empty).ToLowerInvariant();
            TimeZoneInfo zone = FindZone(timeZone);
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(lastTriggerTime, DateTimeKind.Utc), zone);
            if (unit.StartsWith("month"))
            {
                return ToUtc(local.AddMonths(length), zone);
            }
            if (unit.StartsWith("year"))
            {
                return ToUtc(local.AddYears(length), zone);
            }
            TimeSpan span = unit.StartsWith("min") ? TimeSpan.FromMinutes(length)
                : unit.StartsWith("hour") ? TimeSpan.FromHours(length)
                : unit.StartsWith("week") ? TimeSpan.FromDays(7.0 * length)
                : TimeSpan.FromDays(length);
            return ToUtc(noWeekends ? MoveOverWeekdays(local, span, 1) : local + span, zone);
        }

        /// <summary>
        /// Moves a local time forward (signal 1) or back (-1) by the span, counting only the time of weekdays.
        /// </summary>
        private static DateTime MoveOverWeekdays(DateTime local, TimeSpan span, int signal)
        {
            DateTime time = local;
            TimeSpan remaining = span;
            while (remaining > TimeSpan.Zero)
            {
                DateTime day = signal > 0 || time.TimeOfDay != TimeSpan.Zero ? time.Date : time.Date.AddDays(-1);
                bool weekend = day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday;
                DateTime edge = signal > 0 ? day.AddDays(1) : day;
                if (!weekend)
                {
                    TimeSpan available = signal > 0 ? edge - time : time - edge;
                    if (remaining <= available)
                    {
                        return signal > 0 ? time + remaining : time - remaining;
                    }
                    remaining -= available;
                }
                time = edge;
            }
            return time;
        }

        private static TimeZoneInfo FindZone(string timeZone)
        {
            return string.IsNullOrEmpty(timeZone) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(timeZone);
        }

        private static DateTime ToUtc(DateTime local, TimeZoneInfo zone)
        {
            DateTime unspecified = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            if (zone.IsInvalidTime(unspecified))
            {
                unspecified = unspecified.AddHours(1);
            }
            return TimeZoneInfo.ConvertTimeToUtc(unspecified, zone);
        }
    }
}
