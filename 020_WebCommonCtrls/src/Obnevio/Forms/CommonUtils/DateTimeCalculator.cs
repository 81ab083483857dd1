using System;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Places times relative to a baseline (now, unless set) in the calendar of a time zone.
    /// </summary>
    public class DateTimeCalculator
    {
        /// <summary>
        /// The time compared against; local or UTC by its Kind. Unset means now.
        /// </summary>
        public DateTime Baseline { get; set; }

        /// <summary>
        /// The system id of the viewer's time zone.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// The calendar distance of a UTC time from the baseline, and the elapsed time as text.
        /// </summary>
        public Ago CalculateAgoTypeOfUTCTime(DateTime utcTime)
        {
            DateTime baselineUtc = Baseline == default(DateTime) ? DateTime.UtcNow : Baseline.ToUniversalTime();
            TimeZoneInfo zone = string.IsNullOrEmpty(TimeZone) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(TimeZone);
            DateTime today = TimeZoneInfo.ConvertTimeFromUtc(baselineUtc, zone).Date;
            DateTime day = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), zone).Date;
            DateTime weekStart = today.AddDays(-(int)today.DayOfWeek);

            AgoType type = day >= today ? AgoType.Today
                : day == today.AddDays(-1) ? AgoType.Yesterday
                : day >= weekStart ? AgoType.ThisWeek
                : day >= weekStart.AddDays(-7) ? AgoType.LastWeek
                : AgoType.Older;
            return new Ago { AgoType = type, AgoDetail = Describe(baselineUtc - utcTime) };
        }

        private static string Describe(TimeSpan elapsed)
        {
            if (elapsed.TotalDays >= 1) return Count((int)elapsed.TotalDays, "day");
            if (elapsed.TotalHours >= 1) return Count((int)elapsed.TotalHours, "hour");
            return Count(Math.Max(0, (int)elapsed.TotalMinutes), "minute");
        }

        private static string Count(int n, string unit) => n + " " + unit + (n == 1 ? "" : "s");

        /// <summary>
        /// The outcome of CalculateAgoTypeOfUTCTime.
        /// </summary>
        public class Ago
        {
            public AgoType AgoType { get; set; }
            public string AgoDetail { get; set; }
        }
    }
}
