/*
 * The date bounds of a dashboard or instance query: start and end dates, each with a from and a to
 * bound, and whether weekends count in cycle times. A null value means the bound was not given.
 * A range code (the Description of a DateRangeType, such as "last7d") is read in the source time
 * zone (the user's) and gives bounds in the destination time zone (UTC unless set).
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

        private TimeZoneInfo _destinationTimeZone = TimeZoneInfo.Utc;

        public void SetSourceTimeZone(string timeZoneId)
        {
            _sourceTimeZone = FindTimeZone(timeZoneId);
        }

        public void SetDestinationTimeZone(string timeZoneId)
        {
            _destinationTimeZone = FindTimeZone(timeZoneId);
        }

        private static TimeZoneInfo FindTimeZone(string timeZoneId)
        {
            return string.IsNullOrEmpty(timeZoneId) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        /// <summary>
        /// The range type a code names; Unknown for no code or one that names none.
        /// </summary>
        public DateRangeType ParseDateProperty(string dateRangeStr)
        {
            try
            {
                return string.IsNullOrEmpty(dateRangeStr) ? DateRangeType.Unknown : EnumUtility.GetValueFromDescription<DateRangeType>(dateRangeStr);
            }
            catch (ArgumentException)
            {
                return DateRangeType.Unknown;
            }
        }

        /// <summary>
        /// Puts the bounds the filter was given (as times of the source time zone) in the destination time zone: each pair
        /// that holds a bound becomes the range DateRangeStr names, or, for a custom range, the days its bounds give.
        /// </summary>
        public void SetupDateFilter()
        {
            if (StartDateFrom.HasValue || StartDateTo.HasValue)
            {
                DateRange range = GetDateRange(DateRangeStr, StartDateFrom, StartDateTo);
                StartDateFrom = range.Start;
                StartDateTo = range.End;
            }
            if (EndDateFrom.HasValue || EndDateTo.HasValue)
            {
                DateRange range = GetDateRange(DateRangeStr, EndDateFrom, EndDateTo);
                EndDateFrom = range.Start;
                EndDateTo = range.End;
            }
        }

        /// <summary>
        /// The end of a range that has none (a custom range without its last day): the last moment of the range the type
        /// names, or of today, reckoned in the source time zone and given in the destination time zone.
        /// </summary>
        public DateTime GetRangeEndForNull(DateRangeType dateRangeType, string sourceTimeZoneId, string destinationTimeZoneId)
        {
            var filter = new DateFilter();
            filter.SetSourceTimeZone(sourceTimeZoneId);
            filter.SetDestinationTimeZone(destinationTimeZoneId);
            return filter.GetDateRange(EnumUtility.GetDescriptionFromEnumValue(dateRangeType)).End
                ?? filter.GetDateRange(EnumUtility.GetDescriptionFromEnumValue(DateRangeType.Today)).End.Value;
        }

        public DateRange GetDateRange(string dateRangeStr)
        {
            return GetDateRange(dateRangeStr, null, null);
        }

        /// <summary>
        /// The range a code names, reckoned from today in the source time zone, from its first to its last moment, in the
        /// destination time zone. The weeks start on the current culture's first day; "custom" runs from the first moment
        /// of the day customFrom to the last of the day customTo (a bound not given stays open), and so does no code.
        /// </summary>
        public DateRange GetDateRange(string dateRangeStr, DateTime? customFrom, DateTime? customTo)
        {
            var result = new DateRange();
            DateTime today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, _sourceTimeZone).Date;
            DateTime week = today.AddDays(-((7 + today.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);
            DateTime quarter = month.AddMonths(-((today.Month - 1) % 3));
            DateTime year = new DateTime(today.Year, 1, 1);
            Tuple<DateTime, DateTime> range;
            switch (string.IsNullOrEmpty(dateRangeStr) ? DateRangeType.Custom : EnumUtility.GetValueFromDescription<DateRangeType>(dateRangeStr))
            {
                case DateRangeType.Custom:
                    result.Start = customFrom.HasValue ? ToDestination(customFrom.Value.Date) : (DateTime?)null;
                    result.End = customTo.HasValue ? ToDestination(customTo.Value.Date.AddDays(1)).AddTicks(-1) : (DateTime?)null;
                    return result;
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
            result.Start = ToDestination(range.Item1);
            result.End = ToDestination(range.Item2).AddTicks(-1);
            return result;
        }

        private DateTime ToDestination(DateTime sourceTime)
        {
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(sourceTime, DateTimeKind.Unspecified), _sourceTimeZone, _destinationTimeZone);
        }
    }
}
