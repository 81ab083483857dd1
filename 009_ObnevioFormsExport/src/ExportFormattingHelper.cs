/*
 * Turns raw date strings and minute durations into display text. FormatDateTimeValues tries fixed
 * exact patterns in the invariant culture and formats each match with the current thread culture,
 * using the DataFormat strings. FormatDurationValue splits minutes into days, hours and minutes
 * and joins the non-empty parts with localized resource units.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Export
{
    public static class ExportFormattingHelper
    {
        /// <summary>
        /// Returns one output per input in the same order, and a string that matches no pattern
        /// passes through unchanged. useShortTime affects only the millisecond pattern.
        /// </summary>
        public static string[] FormatDateTimeValues(string[] dates, DataFormat format, bool useShortTime = true)
        {
            List<string> formattedDates = new List<string>();
            foreach (string date in dates)
            {
                DateTime theDateTime;
                // The first matching pattern wins, and matching is exact. A value with a T
                // separator and milliseconds fails the first two patterns and reaches the third.
                if (DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out theDateTime))
                {
                    formattedDates.Add(theDateTime.ToString(format.DateTimeFormat, Thread.CurrentThread.CurrentCulture));
                }
                else if (DateTime.TryParseExact(date, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out theDateTime))
                {
                    formattedDates.Add(theDateTime.ToString(format.DateTimeFormat, Thread.CurrentThread.CurrentCulture));
                }
                else if (DateTime.TryParseExact(date, "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.None, out theDateTime))
                {
                    string dateTimeFormat = format.DateTimeFormat;
                    if (useShortTime)
                    {
                        // Dropping ":ss" removes the seconds, so a format of "dd.MM.yyyy HH:mm:ss"
                        // becomes "dd.MM.yyyy HH:mm".
                        dateTimeFormat = dateTimeFormat.Replace(":ss", "");
                    }
                    formattedDates.Add(theDateTime.ToString(dateTimeFormat, Thread.CurrentThread.CurrentCulture));
                }
                else if (DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out theDateTime))
                {
                    // A date-only value uses DateFormat, so no time part is printed.
                    formattedDates.Add(theDateTime.Date.ToString(format.DateFormat, Thread.CurrentThread.CurrentCulture));
                }
                else if (DateTime.TryParseExact(date, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out theDateTime))
                {
                    // The time format comes from cutting the DateFormat text out of
                    // DateTimeFormat. For example, "dd.MM.yyyy HH:mm" minus "dd.MM.yyyy" leaves "
                    // HH:mm", and its leading space appears in the output.
                    string timeFormat = format.DateTimeFormat.Replace(format.DateFormat, "");
                    formattedDates.Add(theDateTime.ToString(timeFormat, Thread.CurrentThread.CurrentCulture));
                }
                else
                {
                    formattedDates.Add(date);
                }
            }
            return formattedDates.ToArray();
        }

        /// <summary>
        /// Gives the count with the plural unit above 1 and with the singular unit at exactly 1.
        /// Zero or negative values give empty text, so that part is left out.
        /// </summary>
        private static string GetDatePartInWords(int datePartValue, string multiUnit, string singleUnit)
        {
            if (datePartValue > 1)
            {
                return datePartValue + " " + multiUnit;
            }
            else if (datePartValue == 1)
            {
                return datePartValue + " " + singleUnit;
            }
            else
            {
                return "";
            }
        }

        public static string FormatDurationValue(double duration)
        {
            TimeSpan ts = TimeSpan.FromMinutes(duration);
            // Any duration under one minute, including zero and negative values, returns the fixed
            // less-than-a-minute text.
            if (ts.TotalMinutes < 1)
            {
                return FormsResource.Properties.Resources.STR_LESS_THAN_ONE_MINUTE;
            }
            // The Trim calls remove spaces left by empty parts. For example, 1500 minutes is 1
            // day, 1 hour and 0 minutes, so only the day and hour parts appear. Seconds are never
            // shown.
            string strDuration = GetDatePartInWords(ts.Days, FormsResource.Properties.Resources.STR_DAYS, FormsResource.Properties.Resources.STR_TIME_UNIT_DAY) + " ";
            strDuration = (strDuration + GetDatePartInWords(ts.Hours, FormsResource.Properties.Resources.STR_HOURS, FormsResource.Properties.Resources.STR_TIME_UNIT_HOUR)).Trim() + " ";
            strDuration += GetDatePartInWords(ts.Minutes, FormsResource.Properties.Resources.STR_MINUTES, FormsResource.Properties.Resources.STR_TIME_UNIT_MINUTE);
            return strDuration.Trim();
        }
    }
}
