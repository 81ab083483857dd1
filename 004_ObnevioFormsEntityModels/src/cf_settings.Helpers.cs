namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_settings
    {
        /// <summary>
        /// The id of the row that holds the email settings (an EmailParam).
        /// </summary>
        public const int EmailSettingsId = 1;

        /// <summary>
        /// The email settings row, or null while none is saved.
        /// </summary>
        public static cf_settings GetSettingsConfig(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_settings.FirstOrDefault(s => s.id == EmailSettingsId);
        }
    }
}
