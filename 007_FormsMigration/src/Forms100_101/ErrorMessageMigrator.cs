/*
 * Copies the two public error message settings from the Forms web application's Web.config, found
 * under the install path, into the forms options stored in the database. The config file is opened
 * and read first, then an option repository writes each setting that is present. Exceptions thrown
 * while the repository is in use are logged and not rethrown.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System.Configuration;
using FormsMigration.Helpers;
using FormsPersistenceEF = Forms.Persistence.EntityFramework;
using System.IO;

namespace FormsMigration.Forms100_101
{
    public class ErrorMessageMigrator
    {
        private IEntityContext _appContext;
        private FormsEntities _dbContext;
        MigrationLogger _logWriter;
        private static string PublicErrorSettingKey = "PublicError";
        private static string PublicErrorLoadingFormSettingKey = "PublicErrorLoadingForm";
        /// <summary>
        /// Built once when the type initializes, from the install path plus the Forms folder.
        /// </summary>
        private static string FormsConfigFile = Path.Combine(InstallProperty.Path, "Forms", "Web.config");

        public ErrorMessageMigrator(IEntityContext context, MigrationLogger logWriter)
        {
            _appContext = context;
            // The as cast leaves the field null when the persistence context is not a
            // FormsEntities.
            _dbContext = _appContext.GetPersistenceContext() as FormsEntities;
            _logWriter = logWriter;
        }

        /// <summary>
        /// Migrate public error and public error loading form to DB
        /// </summary>
        public void MigrateErrorMessageFromConfig()
        {

            // Write to DB
            var appSettings = ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = FormsConfigFile },
                    ConfigurationUserLevel.None).AppSettings.Settings;
            try
            {
                // The using block disposes the repository even when a write throws.
                using (var optionRepo = new FormsPersistenceEF.Repositories.OptionRepository(_appContext))
                {
                    // A key absent from appSettings returns null, so each option is written only
                    // when its setting exists; a missing key leaves the stored option unchanged.
                    if(appSettings[PublicErrorLoadingFormSettingKey] != null)
                        optionRepo.SetFormsOptions(OptionKeys.PublicErrorLoadingForm, appSettings[PublicErrorLoadingFormSettingKey].Value, true);

                    if(appSettings[PublicErrorSettingKey] != null)
                        optionRepo.SetFormsOptions(OptionKeys.PublicError, appSettings[PublicErrorSettingKey].Value, true);
                }
            }
            catch(System.Exception ex)
            {
                // Only the exception message is logged, and the method returns normally.
                _logWriter.WriteLine($"Error occured during migration: {ex.Message}");
            }
        }
    }
}
