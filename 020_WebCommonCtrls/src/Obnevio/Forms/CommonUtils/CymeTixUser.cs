using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The user a request or a job acts for, and the dates it is shown in that user's time zone.
    /// </summary>
    public class CymeTixUser
    {
        private readonly IEntityContext _AppContext;

        public string SID { get; set; }
        public int UserId { get; set; }
        public int TenantId { get; set; }
        public string FullUserName { get; set; }
        public string DisplayName { get; set; }

        /// <summary>
        /// The ids of the user's groups, where the caller already knows them; null otherwise.
        /// </summary>
        public IEnumerable<int> GroupIds { get; set; }

        public CymeTixUser(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        /// <summary>
        /// The stored user of this SID, or null.
        /// </summary>
        public cf_users GetUserObject()
        {
            return string.IsNullOrEmpty(SID) ? null : cf_users.GetUserBySID(_AppContext, SID);
        }

        /// <summary>
        /// The user's time zone: the one in the user's profile, else the server's.
        /// </summary>
        public TimeZoneInfo GetTimeZone()
        {
            return TimeZoneInfo.FindSystemTimeZoneById(cf_user_profile.TryGetTimeZoneBySID(_AppContext, SID));
        }

        /// <summary>
        /// A stored (UTC) time as the user sees it: in the calculator's time zone where one is given, else the user's.
        /// </summary>
        public DateTime LocalizeDateForDC(DateTime utcTime, DateTimeCalculator calculator = null)
        {
            TimeZoneInfo zone = string.IsNullOrEmpty(calculator?.TimeZone) ? GetTimeZone() : TimeZoneInfo.FindSystemTimeZoneById(calculator.TimeZone);
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), zone);
        }
    }
}
