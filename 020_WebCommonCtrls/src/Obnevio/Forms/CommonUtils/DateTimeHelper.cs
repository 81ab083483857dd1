namespace Obnevio.Forms.CommonUtils
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    ///  Helper class for DateTime-related operation.
    /// </summary>
    public class DateTimeHelper
    {
        /// <summary>
        ///  Converts a UTC DateTime to the given time zone, including its offset.
        /// </summary>
        /// <param name="sourceTime">DateTime to convert</param>
        /// <param name="timezoneInfo">TimeZone Info</param>
        /// <returns>converted date</returns>
        public static DateTimeOffset? ConvertUTCToLocalTimeWithOffset(DateTime? sourceTime, TimeZoneInfo timezoneInfo)
        {
            if (sourceTime == null) return null;
            DateTime sourceTimeValue = sourceTime.Value;
            if (sourceTimeValue.Kind != DateTimeKind.Utc) sourceTimeValue = DateTime.SpecifyKind(sourceTimeValue, DateTimeKind.Utc);
            DateTime convertedTimeValue = TimeZoneInfo.ConvertTime(sourceTimeValue, timezoneInfo);
            return new DateTimeOffset(DateTime.SpecifyKind(convertedTimeValue, DateTimeKind.Unspecified), timezoneInfo.GetUtcOffset(sourceTimeValue));
        }

        /// <summary>
        /// Specifies UTC on a DateTime value.
        /// </summary>
        /// <param name="dateTime">The DateTime value.</param>
        /// <returns>A DateTime with UTC kind.</returns>
        public static DateTime SpecifyUTC(DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }

        /// <summary>
        ///  Get fiscal quarter corresponding to the date specified.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>The corresponding fiscal quarter.</returns>
        public static Nullable<int> GetQuarter(Nullable<DateTime> date)
        {
            if (date == null) return null;
            DateTime value = date.Value;

            if (value.Month >= 1 && value.Month <= 3)
            {
                return 1;
            }
            else if (value.Month >= 4 && value.Month <= 6)
            {
                return 2;
            }
            else if (value.Month >= 7 && value.Month <= 9)
            {
                return 3;
            }
            return 4;
        }

        /// <summary>
        ///  Add two integers and modular the result with max value.
        /// </summary>
        /// <param name="current">Base number</param>
        /// <param name="max">Mod value</param>
        /// <param name="increment">Adding number</param>
        /// <returns>Modded sum</returns>
        public static int ModularAdd(int current, int max, int increment)
        {
            int tempR = (current + increment) % (max);

            if (tempR <= 0)
            {
                return max + tempR;
            }
            else
            {
                return tempR;
            }
        }

        /// <summary>
        /// Convert a form date/time string to a custom formatted string.
        /// </summary>
        /// <param name="DefaultVal">Form date/time string to be converted.</param>
        /// <param name="Format">Custom format string.</param>
        /// <returns>Custom formatted string.</returns>
        public static string ConvertFormTimeToFieldValue(string DefaultVal, string Format)
        {
            string fieldValueFormat = "HH:mm:ss";
            Format = string.Equals("h:mm:ss a", Format) ? "h:mm:ss tt" : string.Equals("hh:mm:ss a", Format) ? "hh:mm:ss tt" : string.Equals("h:mm a", Format) ? "h:mm tt" : string.Equals("hh:mm a", Format) ? "hh:mm tt" : Format;
            DateTime time;
            if (DateTime.TryParseExact(DefaultVal, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return time.ToString(fieldValueFormat, CultureInfo.InvariantCulture);
            }
            else
            {
                string timeValue = DefaultVal.Split(' ')[0];
                return DateTime.ParseExact(timeValue, fieldValueFormat, CultureInfo.InvariantCulture).ToString(fieldValueFormat);
            }
        }

        /// <summary>
        /// Return the number of minutes between two dates, excluding the days specified.
        /// Note: This does not take into account holidays.
        /// </summary>
        /// <param name="startDate">Earliest date to calculate minutes.</param>
        /// <param name="endDate">Latest date to calculate minutes.</param>
        /// <param name="excludeList">List of days to exclude. Default value is weekends.</param>
        /// <returns>Minute difference between the dates.</returns>
        public static double DateDiffExcludingWeekends(DateTime startDate, DateTime endDate, List<DayOfWeek> excludeList=null)
        {
            excludeList = excludeList ?? new List<DayOfWeek>() { DayOfWeek.Saturday, DayOfWeek.Sunday };
            excludeList = excludeList.Distinct().ToList();
            var exclusionCount = excludeList.Count;
            //all days are excluded
            if( exclusionCount == Enum.GetNames(typeof(DayOfWeek)).Length)
                return 0;

            //keep going until we find an appropriate day of week to start from
            while (excludeList.Contains(startDate.DayOfWeek))
                startDate = startDate.AddDays(1).Date;

            //if the end date falls on our exclusion list, roll it back to be the last minute of the previous day
            var tempA = endDate;
            while (excludeList.Contains(tempA.DayOfWeek))
            {
                tempA = tempA.AddDays(-1).Date;
            }
            if (tempA != endDate)
                endDate = tempA.AddDays(1).AddTicks(-1);

            //if the end date falls on before the start date, then return 0
            if (startDate > endDate)
                return 0;

            //get the total time period (days) and return value excluding those that fall on exclusion list
            TimeSpan total = endDate.Subtract(startDate);
            var endMinusFirstMod = (endDate.Date - startDate.Date).Days / 7 * exclusionCount;
            total = total.Subtract(new TimeSpan(endMinusFirstMod*1, 0, 0, 0));

            //handle dates that fall on exclusion list
            var subtract  = 0;
            //middle where startDate < skipday < endDate
            subtract += excludeList.Where((skip) => ((int)startDate.DayOfWeek < (int)skip && (int)skip < (int)endDate.DayOfWeek)).Count();
            //after end, start < end < skipday
            subtract += excludeList.Where((skip) => ((int)startDate.DayOfWeek > (int)endDate.DayOfWeek && ((int)skip > (int)startDate.DayOfWeek && (int)skip > (int)endDate.DayOfWeek))).Count();
            //before start, skipday < start < end 
            subtract += excludeList.Where((skip) => ((int)startDate.DayOfWeek > (int)endDate.DayOfWeek && ((int)skip < (int)startDate.DayOfWeek && (int)skip < (int)endDate.DayOfWeek))).Count();

            total = total.Subtract(new TimeSpan(subtract, 0, 0, 0));

            return total.TotalMinutes;
        }

        /// <summary>
        /// Get quantity of days ``dateTime`` falls after local first day of week.
        /// </summary>
        /// <param name="dateTime">Any given DateTime.</param>
        /// <returns>Offset value in number of days.</returns>
        public static int DateTimeOffsetFromFirstDayOfWeek(DateTime dateTime)
        {
            int difference = (int)dateTime.DayOfWeek;
            difference = difference - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            if (difference < 0)
                return difference + 7;
            return difference;
        }

        /// <summary>
        /// Get the DateTime basing on the average of given 2 dates.
        /// </summary>
        /// <param name="FirstDateTimeWithinPeriod">One of the middle date(s) in your period.</param>
        /// <param name="LastDateTimeWithinPeriod">The other of the middle date(s) in your period.</param>
        public static DateTime GetMiddleDateTimeBasedOnTwoDates(DateTime FirstDateTimeWithinPeriod, DateTime LastDateTimeWithinPeriod)
        {
            DateTime firstDate = FirstDateTimeWithinPeriod;
            DateTime secondDate = LastDateTimeWithinPeriod;
            TimeSpan periodBetweenTheMiddleDates = secondDate.Subtract(firstDate);
            double totalSecondsPeriodBetweenTheMiddleDates = periodBetweenTheMiddleDates.TotalSeconds / 2;
            return firstDate.AddSeconds(totalSecondsPeriodBetweenTheMiddleDates);
        }

        /// <summary>
        ///  Get milliseconds since the Unix Epoch.
        /// </summary>
        /// <param name="datetime">A DateTime object.</param>
        /// <returns>Milliseconds since the Unix Epoch.</returns>
        public static double DateTimeToTimeStamp(DateTime datetime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (datetime - epoch).TotalMilliseconds;
        }
    }
}
