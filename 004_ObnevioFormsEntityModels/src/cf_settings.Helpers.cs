namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    /// <summary>
    /// Each setting is one row of cf_settings with a fixed id; its value is the setting column.
    /// The e-mail row (id 0) is read under two names, GetSettingsConfig and GetEmailConfig. The setters
    /// stage the row in the context; the caller commits.
    /// </summary>
    public partial class cf_settings
    {
        /// <summary>
        /// The id of the row that holds the email settings (an EmailParam); 018's aggregated notification reads it as 0.
        /// </summary>
        public const int EmailSettingsId = 0;
        private const int SyncSettingId = 1;
        private const int ActiveDirDomainSettingId = 2;
        private const int WindowsDomainSettingId = 3;
        private const int RecaptchaSiteKeySettingId = 4;
        private const int RecaptchaSecretKeySettingId = 5;

        public static cf_settings GetSettingsConfig(IEntityContext appContext) => Get(appContext, EmailSettingsId);

        public static cf_settings GetEmailConfig(IEntityContext appContext) => Get(appContext, EmailSettingsId);

        public static void SetEmailConfig(IEntityContext appContext, string setting) => Set(appContext, EmailSettingsId, setting);

        public static cf_settings GetSyncConfig(IEntityContext appContext) => Get(appContext, SyncSettingId);

        public static void SetSyncConfig(IEntityContext appContext, string setting) => Set(appContext, SyncSettingId, setting);

        public static cf_settings GetActiveDirDomain(IEntityContext appContext) => Get(appContext, ActiveDirDomainSettingId);

        public static void SetActiveDirDomain(IEntityContext appContext, string setting) => Set(appContext, ActiveDirDomainSettingId, setting);

        public static cf_settings GetWindowsDomain(IEntityContext appContext) => Get(appContext, WindowsDomainSettingId);

        public static void SetWindowsDomain(IEntityContext appContext, string setting) => Set(appContext, WindowsDomainSettingId, setting);

        public static cf_settings GetRecaptchaSiteKey(IEntityContext appContext) => Get(appContext, RecaptchaSiteKeySettingId);

        public static void SetRecaptchaSiteKey(IEntityContext appContext, string setting) => Set(appContext, RecaptchaSiteKeySettingId, setting);

        public static cf_settings GetRecaptchaSecretKey(IEntityContext appContext) => Get(appContext, RecaptchaSecretKeySettingId);

        public static void SetRecaptchaSecretKey(IEntityContext appContext, string setting) => Set(appContext, RecaptchaSecretKeySettingId, setting);

        private static cf_settings Get(IEntityContext appContext, int id)
        {
            var settings = EntityModelHelper.GetEntityContext(appContext).cf_settings;
            return settings.Local.FirstOrDefault(s => s.id == id) ?? settings.FirstOrDefault(s => s.id == id);
        }

        private static void Set(IEntityContext appContext, int id, string setting)
        {
            var row = Get(appContext, id);
            if (row == null)
            {
                row = new cf_settings { id = id };
                EntityModelHelper.GetEntityContext(appContext).cf_settings.Add(row);
            }
            row.setting = setting;
        }
    }
}
