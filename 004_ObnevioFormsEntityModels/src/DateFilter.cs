/*
 * The date bounds of a dashboard or instance query: start and end dates, each with a from and a to
 * bound, and whether weekends count in cycle times. A null value means the bound was not given.
 * A range code (the Description of a DateRangeType, such as "last7d") is read in the source time
 * zone (the user's) and gives UTC bounds.
 */
using Obnevio.Forms.CommonUtils;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels
{
    [DataContract(Name = "dateFilter")]
    public class DateFilter
    {
        [DataMember(Name = "startDateFrom")]
        public DateTime? StartDateFrom { get; set; }

        [DataMember(Name = "startDateTo")]
        public DateTime? StartDateTo { get; set; }

        [DataMember(Name = "endDateFrom")]
        public DateTime? EndDateFrom { get; set; }

        [DataMember(Name = "endDateTo")]
        public DateTime? EndDateTo { get; set; }

        [DataMember(Name = "includeWeekends")]
        public bool? IncludeWeekends { get; set; }

        [DataMember(Name = "dateRangeStr")]
        public string DateRangeStr { get; set; }

        private TimeZoneInfo _sourceTimeZone = TimeZoneInfo.Utc;

        public void SetSourceTimeZone(string timeZoneId)
        {
            _sourceTimeZone = string.IsNullOrEmpty(timeZoneId) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        /// <summary>
        /// The range a code names, reckoned from today in the source time zone, from its first to its last moment, in
        /// UTC. The weeks start on the current culture's first day; "custom" and no code give no bounds.
        /// </summary>
        public DateRange GetDateRange(string dateRangeStr)
        {
            var result = new DateRange();
            if (string.IsNullOrEmpty(dateRangeStr))
            {
                return result;
            }
            DateTime today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, _sourceTimeZone).Date;
            DateTime week = today.AddDays(-((7 + today.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);
            DateTime quarter = month.AddMonths(-((today.Month - 1) % 3));
            DateTime year = new DateTime(today.Year, 1, 1);
            Tuple<DateTime, DateTime> range;
            switch (EnumUtility.GetValueFromDescription<DateRangeType>(dateRangeStr))
            {
                case DateRangeType.Today: range = Tuple.Create(today, today.AddDays(1)); break;
                case DateRangeType.ThisWeek: range = Tuple.Create(week, week.AddDays(7)); break;
                case DateRangeType.LastWeek: range = Tuple.Create(week.AddDays(-7), week); break;
                case DateRangeType.Last2Weeks: range = Tuple.Create(week.AddDays(-14), week); break;
                case DateRangeType.ThisMonth: range = Tuple.Create(month, month.AddMonths(1)); break;
                case DateRangeType.LastMonth: range = Tuple.Create(month.AddMonths(-1), month); break;
                case DateRangeType.ThisQuarter: range = Tuple.Create(quarter, quarter.AddMonths(3)); break;
                case DateRangeType.LastQuarter: range = Tuple.Create(quarter.AddMonths(-3), quarter); break;
                case DateRangeType.YearToDate: range = Tuple.Create(year, today.AddDays(1)); break;
                case DateRangeType.LastYear: range = Tuple.Create(year.AddYears(-1), year); break;
                case DateRangeType.Last7Days: range = Tuple.Create(today.AddDays(-6), today.AddDays(1)); break;
                case DateRangeType.Last14Days: range = Tuple.Create(today.AddDays(-13), today.AddDays(1)); break;
                case DateRangeType.Last30Days: range = Tuple.Create(today.AddDays(-29), today.AddDays(1)); break;
                default: return result;
            }
            result.Start = TimeZoneInfo.ConvertTimeToUtc(range.Item1, _sourceTimeZone);
            result.End = TimeZoneInfo.ConvertTimeToUtc(range.Item2, _sourceTimeZone).AddTicks(-1);
            return result;
        }
    }
}
