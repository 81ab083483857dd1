using System;

namespace Obnevio.Forms.CommonUtils
{
    public static class DatetimeExtension
    {
        /// <summary>
        /// The time, read as a wall-clock time of the source zone, in the destination zone (zone ids as the system
        /// names them); false when either zone is unknown or not valid.
        /// </summary>
        public static bool TryGetDateTimeByTimeZone(DateTime dateTime, string sourceTimeZoneId, string destinationTimeZoneId, out DateTime converted)
        {
            try
            {
                converted = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified), sourceTimeZoneId, destinationTimeZoneId);
                return true;
            }
            catch (Exception ex) when (ex is TimeZoneNotFoundException || ex is InvalidTimeZoneException || ex is ArgumentNullException)
            {
                converted = dateTime;
                return false;
            }
        }
    }
}
