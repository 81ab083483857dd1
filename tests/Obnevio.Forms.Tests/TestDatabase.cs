using System;
using System.Configuration;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The MariaDB database that scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME,
    /// FORMS_DB_USER, FORMS_DB_PASSWORD as there), and an entity context on it as the programs create one.
    /// </summary>
    internal static class TestDatabase
    {
        private static string Get(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;

        public static string ConnectionString =>
            $"server=127.0.0.1;port={Get("FORMS_DB_PORT", "3306")};database={Get("FORMS_DB_NAME", "forms")};" +
            $"uid={Get("FORMS_DB_USER", "forms")};pwd={Get("FORMS_DB_PASSWORD", "forms")};SslMode=none";

        /// <summary>
        /// Classes that open their own context (ChartConfig) read the "FormsEntities" connection string of the config file:
        /// when the settings above differ from the App.config's defaults, the test's config takes this database's string.
        /// </summary>
        static TestDatabase()
        {
            if (ConfigurationManager.ConnectionStrings["FormsEntities"]?.ConnectionString == ConnectionString) return;
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            config.ConnectionStrings.ConnectionStrings.Remove("FormsEntities");
            config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("FormsEntities", ConnectionString, "MySql.Data.MySqlClient"));
            config.Save();
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        public static GeneralEntityContext NewContext() => new GeneralEntityContext(new FormsEntities(ConnectionString));
    }
}
