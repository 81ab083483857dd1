using System;
using System.Globalization;
using Obnevio.Forms.EntityModels;
using static Obnevio.Forms.CommonUtils.DataFilter.DataFilterUtils;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The sections an analytics chart groups its dates into: the section of a date begins at its hour, day, week
    /// (from Sunday), month or calendar quarter; section n spans repeatTime such units from the first section's beginning.
    /// </summary>
    public static class AnalyticsDashboardDateRangeGroupByHelper
    {
        public static DateTime GetBeginningDateTimeOfSection(DateTime date, AnalyticsDateGroupByType groupByType)
        {
            switch (groupByType)
            {
                case AnalyticsDateGroupByType.HOUR_GROUP_BY:
                    return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, date.Kind);
                case AnalyticsDateGroupByType.DATE_GROUP_BY:
                    return date.Date;
                case AnalyticsDateGroupByType.WEEK_GROUP_BY:
                    return date.Date.AddDays(-(int)date.DayOfWeek);
                case AnalyticsDateGroupByType.MONTH_GROUP_BY:
                    return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
                default:
                    return new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1, 0, 0, 0, date.Kind);
            }
        }

        /// <summary>
        /// From the first moment of section sectionNumber to the last before the next one.
        /// </summary>
        public static DateRange GetDateRangeForSectionBySectionNumber(AnalyticsDateGroupByType groupByType, int sectionNumber, DateTime firstDate, int repeatTime)
        {
            DateTime first = GetBeginningDateTimeOfSection(firstDate, groupByType);
            return new DateRange
            {
                Start = AddUnits(first, groupByType, sectionNumber * repeatTime),
                End = AddUnits(first, groupByType, (sectionNumber + 1) * repeatTime).AddTicks(-1)
            };
        }

        /// <summary>
        /// The label of section sectionNumber: its first hour, day, month or quarter.
        /// </summary>
        public static string GetSectionNameByGroupByType(DateTime firstDate, AnalyticsDateGroupByType groupByType, int sectionNumber, int repeatTime)
        {
            DateTime start = GetDateRangeForSectionBySectionNumber(groupByType, sectionNumber, firstDate, repeatTime).Start.Value;
            switch (groupByType)
            {
                case AnalyticsDateGroupByType.HOUR_GROUP_BY:
                    return start.ToString("g", CultureInfo.CurrentCulture);
                case AnalyticsDateGroupByType.DATE_GROUP_BY:
                case AnalyticsDateGroupByType.WEEK_GROUP_BY:
                    return start.ToString("d", CultureInfo.CurrentCulture);
                case AnalyticsDateGroupByType.MONTH_GROUP_BY:
                    return start.ToString("Y", CultureInfo.CurrentCulture);
                default:
                    return "Q" + ((start.Month - 1) / 3 + 1) + " " + start.Year;
            }
        }

        private static DateTime AddUnits(DateTime date, AnalyticsDateGroupByType groupByType, int units)
        {
            switch (groupByType)
            {
                case AnalyticsDateGroupByType.HOUR_GROUP_BY:
                    return date.AddHours(units);
                case AnalyticsDateGroupByType.DATE_GROUP_BY:
                    return date.AddDays(units);
                case AnalyticsDateGroupByType.WEEK_GROUP_BY:
                    return date.AddDays(7 * units);
                case AnalyticsDateGroupByType.MONTH_GROUP_BY:
                    return date.AddMonths(units);
                default:
                    return date.AddMonths(3 * units);
            }
        }
    }
}
