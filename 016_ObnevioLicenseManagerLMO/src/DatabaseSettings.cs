/*
 * Supplies constant setting-key strings, each equal to its field name; the ADGS keys start
 * uppercase, the rest lowercase.
 */
namespace Obnevio.LicenseManager.LMO
{
    public class DatabaseSettings
    {
        /// <summary>
        /// As const, values are compiled into callers, so changing one needs dependents rebuilt.
        /// </summary>
        public const string ADGSEnabled = "ADGSEnabled";
        public const string ADGSLastPollTime = "ADGSLastPollTime";
        public const string ADGSPollInterval = "ADGSPollInterval";
        /// <summary>
        /// Lookups use this exact string, lowercase first letter included, not the field name.
        /// </summary>
        public const string CheckUsernameInPassword = "checkUsernameInPassword";
        public const string MinimumPasswordLength = "minimumPasswordLength";
        public const string MinimumPasswordCharTypes = "minimumPasswordCharTypes";
        public const string PasswordExpiration = "passwordExpiration";
        public const string PasswordExpirationWarning = "passwordExpirationWarning";
        public const string PasswordHistoryDuration = "passwordHistoryDuration";
        public const string PublishNamespaces = "publishNamespaces";
        public const string ClusterHost = "clusterHost";
        public const string ClusterFingerprint = "clusterFingerprint";
    }
}
