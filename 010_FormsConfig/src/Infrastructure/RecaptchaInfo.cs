/*
 * Keeps one process-wide copy of the reCAPTCHA site key and secret key, loaded from the settings
 * table the first time Current is read. ReloadCache refills that shared copy from the database and
 * decrypts the secret. SaveRecaptchaInfo writes an instance's values back, with the secret
 * encrypted, only when they differ from the cached copy, then updates the cache in place. Reload
 * and save both lock on the cached instance itself, while creation of that instance is guarded by
 * a separate lock object.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;

namespace FormsConfig.Infrastructure
{
    public class RecaptchaInfo
    {
        /// <summary>
        /// hold the cached value
        /// </summary>
        private static RecaptchaInfo _CachedInfo = null;

        /// <summary>
        /// Guards only the null check and creation in Current; the cached instance itself is the
        /// lock for reload and save.
        /// </summary>
        private static readonly object _InitLock = new object();

        public string SiteKey { get; set; }

        public string SecretKey { get; set; }

        #region Initialize
        /// <summary>
        /// get the singleton value
        /// </summary>
        internal static RecaptchaInfo Current
        {
            get
            {
                lock (_InitLock)
                {
                    if (_CachedInfo == null)
                    {
                        // Assigned before ReloadCache runs because ReloadCache locks and fills
                        // _CachedInfo, which must not be null at that point.
                        _CachedInfo = new RecaptchaInfo();
                        _CachedInfo.ReloadCache();
                    }

                    return _CachedInfo;
                }
            }
        }

        public RecaptchaInfo()
        {
        }

        /// <summary>
        /// set values to cached Recaptcha info.
        /// </summary>
        /// <param name="siteKey"></param>
        /// <param name="secretKey"></param>
        public RecaptchaInfo(string siteKey, string secretKey)
        {
            // Null inputs become empty strings, so an instance built here never carries null keys.
            this.SiteKey = siteKey == null ? string.Empty : siteKey;
            this.SecretKey = secretKey == null ? string.Empty : secretKey;
        }

        /// <summary>
        /// set values to cached Recaptcha info
        /// </summary>
        /// <param name="other"></param>
        public RecaptchaInfo(RecaptchaInfo other) : this(other.SiteKey, other.SecretKey)
        {
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Reload Recaptcha info from database.
        /// </summary>
        public void ReloadCache()
        {
            lock (_CachedInfo)
            {
                // Both fields are cleared first, so an empty connection string or a missing
                // setting leaves empty keys rather than stale ones.
                _CachedInfo.SiteKey = string.Empty;
                _CachedInfo.SecretKey = string.Empty;

                var connectionString = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connectionString))
                {
                    PasswordUpgradeHelper helper = new PasswordUpgradeHelper(connectionString);
                    // The encryption key must be installed before Decrypt below runs on the stored
                    // secret.
                    LFEncryptionProvider.InitEncryptionKey(helper.CheckEncryptionKey());
                    using (FormsConfigContext context = new FormsConfigContext(connectionString))
                    {
                        var siteKey = cf_settings.GetRecaptchaSiteKey(context);
                        var secretKey = cf_settings.GetRecaptchaSecretKey(context);

                        // A missing setting row yields an empty key; the secret is stored
                        // encrypted but cached as plain text.
                        _CachedInfo.SiteKey = siteKey == null ? string.Empty : siteKey.setting;
                        _CachedInfo.SecretKey = secretKey == null ? string.Empty : LFEncryptionProvider.Decrypt(secretKey.setting);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the Recaptcha Info into the database
        /// </summary>
        public void SaveRecaptchaInfo()
        {
            // Reading Current creates and loads the cache if needed, and locking that same object
            // keeps a reload from running midway through this save.
            lock (Current)
            {
                // Unchanged values skip the database round trip entirely.
                if (SameWithCachedInfo())
                {
                    return;
                }

                var connectionString = DatabaseInfo.Current.EntityConnectionString;
                // With no connection string nothing is written and the cache keeps its old values.
                if (!string.IsNullOrEmpty(connectionString))
                {
                    using (FormsConfigContext context = new FormsConfigContext(connectionString))
                    {
                        string encryptedSecretKey = LFEncryptionProvider.Encrypt(this.SecretKey);
                        cf_settings.SetRecaptchaSiteKey(context, this.SiteKey);
                        cf_settings.SetRecaptchaSecretKey(context, encryptedSecretKey);
                        context.Commit();

                        // The cache is updated only after Commit returns, holding the plain-text
                        // secret just as ReloadCache would.
                        _CachedInfo.SiteKey = this.SiteKey;
                        _CachedInfo.SecretKey = this.SecretKey;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new instance of RecaptchaInfo obj with the cached values
        /// </summary>      
        /// <returns></returns>
        public RecaptchaInfo GetDisplayRecaptchaInfo()
        {
            if (_CachedInfo == null) {
                _CachedInfo = new RecaptchaInfo();
                _CachedInfo.ReloadCache();
            }

            // Returns a separate object, so a caller's edits do not reach the cache until
            // SaveRecaptchaInfo is called on it.
            return new RecaptchaInfo(_CachedInfo.SiteKey, _CachedInfo.SecretKey);
        }
        #endregion

        /// <summary>
        /// Check if the current Recaptcha Info is the same with cached info.
        /// </summary>
        /// <returns></returns>
        private bool SameWithCachedInfo()
        {
            RecaptchaComparer comparer = new RecaptchaComparer();
            return comparer.Equals(this, _CachedInfo);
        }

        #region IEqualityComparer
        private class RecaptchaComparer : IEqualityComparer<RecaptchaInfo>
        {
            public bool Equals(RecaptchaInfo x, RecaptchaInfo y)
            {
                 // Ordinal, case-sensitive comparison of both keys; null and empty count as
                 // different here.
                 return string.Equals(x.SiteKey, y.SiteKey) 
                    && string.Equals(x.SecretKey, y.SecretKey);
            }

            public int GetHashCode(RecaptchaInfo obj)
            {
                if (obj == null)
                {
                    return 0;
                }

                // Null and empty keys both hash to 0, and because of the XOR, swapping the site
                // and secret values gives the same hash.
                int hashSiteKey = string.IsNullOrEmpty(obj.SiteKey) ? 0 : obj.SiteKey.GetHashCode();
                int hashSecretKey = string.IsNullOrEmpty(obj.SecretKey) ? 0 : obj.SecretKey.GetHashCode();

                return (hashSiteKey) ^ ( hashSecretKey);
            }
        }
        #endregion
    }
}
