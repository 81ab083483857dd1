/*
 * Holds the database connection settings for the forms service, keeps one shared cached copy, and
 * drives database setup and upgrade. The static constructor fills the cache from the Database
 * element of Config.xml and probes the options table for schema-step, migrate-step and password
 * flags. Instances built from user input are checked by GetDbStatus and persisted by
 * SaveDatabaseInfo, which may create the database and schema and then rewrites four config files,
 * restoring backups if a save fails. UpgradeDatabase runs the schema scripts, then a numbered
 * chain of data migrations whose progress is stored in the MigrateStep option, so a run that
 * stopped midway resumes at the stored step.
 */
using Forms.Persistence.EntityFramework.Repositories;
using FormsMigration.Forms100_101;
using FormsMigration.Forms103_104;
using FormsMigration.Forms92_93;
using FormsMigration.Forms93_100;
using FormsMigration.Forms_911_92;
using FormsMigration.Helpers;
using FormsResource.Properties;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using WebCommonCtrls;
using FormsConfig.Util;
using L4 = FormsMigration.Forms103_104;
// The connections reach MariaDB, which stands in for SQL Server here; the SQL Server statements stay as written.
using SqlConnection = MySql.Data.MySqlClient.MySqlConnection;
using SqlCommand = MySql.Data.MySqlClient.MySqlCommand;
using SqlDataReader = MySql.Data.MySqlClient.MySqlDataReader;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// The core code that manage SSA config.
    /// </summary>
    public class DatabaseInfo
    {
        /// <summary>
        /// Shared instance mirroring the saved configuration: built in the static constructor,
        /// refreshed by ReloadCache and overwritten by SaveDatabaseInfo. It is also the lock object
        /// for the copy constructor, GetDatabaseInfo, UpgradeDatabase and SaveDatabaseInfo. It is
        /// assigned during type initialization, before anything can lock on it, and never
        /// reassigned.
        /// </summary>
        private static DatabaseInfo CachedInfo = null;

        /// <summary>
        /// Backups of config files go here before each save; TrySaveDoc joins this path to a file
        /// name by plain concatenation, so the backups land inside the folder only if the value
        /// ends with a separator.
        /// </summary>
        private static string TempFolderPath = InstallProperty.TempFileFolderPath;
        /// <summary>
        /// The service's own settings file. ReloadCache recreates it from RawConfigString when it
        /// is missing or empty, and UpdateFormsServiceConfiguration rewrites its Database element.
        /// </summary>
        private static string DBInfoConfigFile = Path.Combine(InstallProperty.Path, "Config", "Config.xml");
        /// <summary>
        /// This file and the next two get the same connectionStrings and appSettings rewrite
        /// through UpdateConnectionString; only Config.xml above uses the Database-element format.
        /// </summary>
        private static string FormsConfigFile = Path.Combine(InstallProperty.Path, "Forms", "Web.config");
        private static string RoutingConfigFile = Path.Combine(InstallProperty.Path, "Forms", "bin", "RoutingEngineServiceHost.exe.config");
        private static string SiteConfigFile = Path.Combine(InstallProperty.Path, "Config", "Web.config");
        /// <summary>
        /// Folder of SQL scripts handed to DatabaseHelper, both for creating the schema and for
        /// step-wise schema upgrades from curStep.
        /// </summary>
        private static string SchemaFolder = Path.Combine(InstallProperty.Path, "Forms", "SQL");
        /// <summary>
        /// Ends with a separator because migration log file names are appended to it by
        /// concatenation, as in UpdateDBData92Internal92Final.
        /// </summary>
        private static string MigrationLogLocation = Path.Combine(InstallProperty.Path, "Config", "Logs") + Path.DirectorySeparatorChar;
        //Some web forms loses data and cannot set db password empty.
        private static string DummyPassword = DataProtection.Encrypt("{E59EDBD5-B871-43C1-A45C-DBC6BDF47BCF}").Substring(0, 8);

        /// <summary>
        /// Prefix of the marker key written by AddEncryptedSetting; with the entity connection name
        /// it gives the key "ConnectionStringsFormsEntities".
        /// </summary>
        private const string ConnStrPrefix = "ConnectionStrings";
        /// <summary>
        /// Name of the single connectionStrings entry that UpdateEntityConnectString leaves in each
        /// web or service config.
        /// </summary>
        private const string EntityConnectionName = "FormsEntities";
        /// <summary>
        /// appSettings key for the plain connection string; AddEncryptedSetting adds
        /// "ConnectionStringsConn" next to it.
        /// </summary>
        private const string DBConnectionName = "Conn";
        /// <summary>
        /// Default service configuration with Type "1" and Authentication "0", which GetDBType and
        /// GetAuthType read as SQLExpress and Integrated, and with an empty server and database.
        /// ReloadCache strips tabs and line breaks before writing it, and because the server is
        /// empty it stops before building any connection string.
        /// </summary>
        private const string RawConfigString = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n\t\t\t<FormsServiceConfiguration>\r\n\t\t\t\t<Database Type=\"1\" Server=\"\" Authentication=\"0\" OracleODBCDriver=\"\" DataBase=\"\" EncryptedUserName=\"\" EncryptedPasswordM=\"\">\r\n\t\t\t\t</Database>\r\n\t\t\t</FormsServiceConfiguration>";

        /// <summary>
        /// Set when the stored schema step is below InstallProperty.SchemaUpgradeStep or not a
        /// number; only then does UpgradeDatabase run the schema scripts.
        /// </summary>
        private bool needUpgradeStep;
        /// <summary>
        /// Set when the IsAllPasswordEncrypted option is missing or empty; UpgradeDatabase then
        /// runs PasswordUpgradeHelper.
        /// </summary>
        private bool needUpgradePassword;
        /// <summary>
        /// Set when the stored MigrateStep is below InstallProperty.MigrateStep or not a number; it
        /// gates the whole data migration chain.
        /// </summary>
        private bool needMigrateStep;
        /// <summary>
        /// Set when the stored schema step is above InstallProperty.SchemaUpgradeStep.
        /// </summary>
        private bool versionTooHigh;
        /// <summary>
        /// Stored schema step, or 0 when it could not be parsed; UpgradeDBSchema starts from this
        /// value.
        /// </summary>
        private int curStep;

        /// <summary>
        /// Result flags with no value until set. The copy constructor and SetCachedInfoFlags push
        /// them onto the cache, and GetDatabaseInfo hands them back.
        /// </summary>
        public DBUpgradeType? UpgradeType;
        public bool? NeedRestartRoutingService;
        /// <summary>
        /// Message of the exception caught while ReloadCache probed the database; it is cleared
        /// after a successful probe and by SaveDatabaseInfo.
        /// </summary>
        public string ErrorMsg;

        /// <summary>
        /// Returns the cache object itself rather than a copy, so holders see every later reload
        /// and save.
        /// </summary>
        internal static DatabaseInfo Current
        {
            get
            {
                return CachedInfo;
            }
        }

        /// <summary>
        /// Kept out of JavaScriptSerializer output; for non-MariaDB mixed authentication it
        /// contains the user name and password. Only GenerateEntityConnectionString results are
        /// assigned to it.
        /// </summary>
        [ScriptIgnore]
        public string EntityConnectionString { get; private set; }

        /// <summary>
        /// Also kept out of serialization; holds the ConnectionStringWithDatabase result for the
        /// selected database.
        /// </summary>
        [ScriptIgnore]
        public string SQLConnectionString { get; private set; }

        public DBMSType DbmsType { get; set; }

        public string ServerName { get; set; }

        public string OracleODBCDriver { get; set; }

        public DBAuthType AuthType { get; set; }

        public string DataBase { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// On objects returned by GetDatabaseInfo this holds DummyPassword whenever a real password
        /// exists; the copy constructor turns that placeholder back into the cached password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// SaveDatabaseInfo sets this when the server or database name differs from the cached
        /// ones.
        /// </summary>
        public bool NeedWizard { get; set; }

        /// <summary>
        /// True if any of the three upgrade kinds is pending; a database whose version is too high
        /// does not count.
        /// </summary>
        public bool NeedUpgrade
        {
            get
            {
                return needUpgradeStep || needUpgradePassword || needMigrateStep;
            }
        }

        public bool VersionTooHigh
        {
            get
            {
                return versionTooHigh;
            }
        }

        /// <summary>
        /// Copied into the cache by the copy constructor and written as the FormsHost option during
        /// the first data migration stage.
        /// </summary>
        public string FormsHostName { get; set; }

        /// <summary>
        /// Three-way switch read only by the copy constructor to decide where the password comes
        /// from.
        /// </summary>
        public bool? IsNotificationCredentialChanged { get; set; }

        /// <summary>
        /// Leaves every member at its default; nothing is read from the config files or the cache.
        /// </summary>
        public DatabaseInfo()
        {
        }

        /// <summary>
        /// Creates the cache with SQLExpress and integrated defaults before reloading, so the cache
        /// exists and can be locked even if ReloadCache throws, for example on an unreadable
        /// Config.xml; that error is only logged.
        /// </summary>
        static DatabaseInfo()
        {
            CachedInfo = new DatabaseInfo { DbmsType = DBMSType.SQLExpress, AuthType = DBAuthType.Integrated };
            try
            {
                ReloadCache();
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(null, ex);
            }
        }

        /// <summary>
        /// Constructor for DatabaseInfo object. Copy all fields from the given object.
        /// </summary>
        public DatabaseInfo(DatabaseInfo other)
        {
            // Locks the cache because this copy reads CachedInfo.Password and writes cache flags,
            // which GetDatabaseInfo and SaveDatabaseInfo also touch under the same lock.
            lock (CachedInfo)
            {
                this.DbmsType = other.DbmsType;
                this.ServerName = other.ServerName;
                this.OracleODBCDriver = other.OracleODBCDriver;
                this.AuthType = other.AuthType;
                this.DataBase = other.DataBase;
                this.UserName = other.UserName;
                // Chooses the password in three cases. When IsNotificationCredentialChanged is
                // null, an incoming value equal to DummyPassword is the placeholder
                // GetDatabaseInfo handed out, so the real cached password is used; any other value
                // is taken as given. When the flag is true the incoming password is used, and when
                // it is false the password comes from NotificationServiceInfo.Current. E.g. null
                // flag plus placeholder yields CachedInfo.Password.
                this.Password = !other.IsNotificationCredentialChanged.HasValue ? string.Equals(other.Password, DummyPassword) ? CachedInfo.Password : other.Password : other.IsNotificationCredentialChanged == true ? other.Password : NotificationServiceInfo.Current.Password;
                this.NeedWizard = other.NeedWizard;
                this.needUpgradeStep = other.needUpgradeStep;
                this.needMigrateStep = other.needMigrateStep;
                this.needUpgradePassword = other.needUpgradePassword;
                this.versionTooHigh = other.versionTooHigh;
                this.FormsHostName = other.FormsHostName;

                // Both strings are built after every field is copied, since they read server,
                // database, type and credentials; ConnectionStringWithDatabase throws here when
                // the chosen password contains a quote.
                this.EntityConnectionString = GenerateEntityConnectionString();
                this.SQLConnectionString = ConnectionStringWithDatabase(this.DataBase);
                // These three values go into the shared cache, not only into this copy, so later
                // GetDatabaseInfo calls report them.
                CachedInfo.UpgradeType = other.UpgradeType;
                CachedInfo.NeedRestartRoutingService = other.NeedRestartRoutingService;
                CachedInfo.FormsHostName = other.FormsHostName;
            }
        }

        /// <summary>
        /// Set the handle's UpgradeType and RestartRoutingService.
        /// </summary>
        public void SetCachedInfoFlags()
        {
            // Writes onto the shared cache rather than this object, so the flags are still there
            // when GetDatabaseInfo builds its next copy.
            CachedInfo.UpgradeType = this.UpgradeType;
            CachedInfo.NeedRestartRoutingService = this.NeedRestartRoutingService;
        }

        /// <summary>
        /// Reload the cached database information with the settings defined by config files.
        /// </summary>
        private static void ReloadCache()
        {
            // Every connection field and flag is reset first, so a missing attribute, an empty
            // server or a failed probe leaves defaults instead of values from the previous load.
            // UpgradeType, NeedRestartRoutingService, FormsHostName and ErrorMsg are not reset
            // here.
            CachedInfo.EntityConnectionString = string.Empty;
            CachedInfo.SQLConnectionString = string.Empty;
            CachedInfo.DbmsType = DBMSType.SQLExpress;
            CachedInfo.ServerName = string.Empty;
            CachedInfo.OracleODBCDriver = string.Empty;
            CachedInfo.AuthType = DBAuthType.Integrated;
            CachedInfo.DataBase = string.Empty;
            CachedInfo.UserName = string.Empty;
            CachedInfo.Password = string.Empty;
            CachedInfo.NeedWizard = false;
            CachedInfo.needUpgradeStep = false;
            CachedInfo.versionTooHigh = false;
            CachedInfo.needMigrateStep = false;
            CachedInfo.needUpgradePassword = false;

            // A missing or empty Config.xml is replaced by the one-line default document; a write
            // failure throws out of ReloadCache.
            if (!File.Exists(DBInfoConfigFile) || string.IsNullOrEmpty(File.ReadAllText(DBInfoConfigFile)))
            {
                File.WriteAllText(DBInfoConfigFile, RawConfigString.Replace("\t", "").Replace("\r", "").Replace("\n", ""), Encoding.UTF8);
            }

            if (File.Exists(DBInfoConfigFile))
            {
                // Clearing XmlResolver stops the load from resolving external DTDs or entities.
                XmlDocument doc = new XmlDocument
                {
                    XmlResolver = null
                };
                doc.Load(DBInfoConfigFile);
                XPathNavigator navigator = doc.CreateNavigator();
                XPathNodeIterator it = navigator.Select("/FormsServiceConfiguration/Database");
                // Only the first Database element is read; without one, every value keeps the
                // defaults set above.
                if (it.MoveNext())
                {
                    XPathNavigator databaseInfoNav = it.Current.Clone();
                    string dbT = databaseInfoNav.GetAttribute("Type", "");
                    // GetAttribute returns an empty string for an absent attribute, and GetDBType
                    // and GetAuthType map empty or unknown text to SQLExpress and Integrated.
                    CachedInfo.DbmsType = DatabaseInfo.GetDBType(dbT);
                    CachedInfo.ServerName = databaseInfoNav.GetAttribute("Server", "");
                    string authT = databaseInfoNav.GetAttribute("Authentication", "");
                    CachedInfo.AuthType = GetAuthType(authT);
                    CachedInfo.OracleODBCDriver = databaseInfoNav.GetAttribute("OracleODBCDriver", "");
                    CachedInfo.DataBase = databaseInfoNav.GetAttribute("DataBase", "");
                    // Credentials are read only for mixed authentication; with integrated
                    // authentication UserName and Password stay empty. The plain UserName
                    // attribute is used only when no EncryptedUserName attribute exists.
                    if (CachedInfo.AuthType == DBAuthType.Mixed)
                    {
                        if (databaseInfoNav.SelectSingleNode("@EncryptedUserName") == null)
                        {
                            CachedInfo.UserName = databaseInfoNav.GetAttribute("UserName", "");
                        }
                        else
                        {
                            CachedInfo.UserName = DataProtection.Decrypt(databaseInfoNav.GetAttribute("EncryptedUserName", ""));
                        }

                        // Within this branch the password has no plain fallback and is decrypted
                        // from EncryptedPasswordM.
                        CachedInfo.Password = DataProtection.Decrypt(databaseInfoNav.GetAttribute("EncryptedPasswordM", ""));
                    }
                }

                // Without both a server and a database name no connection string is built and no
                // probe runs, so both strings stay empty and every upgrade flag stays false.
                if (string.IsNullOrEmpty(CachedInfo.ServerName) || string.IsNullOrEmpty(CachedInfo.DataBase))
                {
                    return;
                }

                CachedInfo.EntityConnectionString = CachedInfo.GenerateEntityConnectionString();
                CachedInfo.SQLConnectionString = CachedInfo.ConnectionStringWithDatabase(CachedInfo.DataBase);

                if (!string.IsNullOrEmpty(CachedInfo.EntityConnectionString))
                {
                    try
                    {
                        // The probe opens the selected database, applies
                        // EnforceDBVersionRequirements and reads three options. Any exception,
                        // such as an unreachable server or a missing table, is caught below and
                        // only its message is kept, leaving the flags as set so far.
                        using (SqlConnection connection = new SqlConnection(CachedInfo.ConnectionStringWithDatabase(CachedInfo.DataBase)))
                        {
                            connection.Open();
                            DatabaseHelper helper = new DatabaseHelper(CachedInfo.ServerName, CachedInfo.DbmsType);
                            helper.EnforceDBVersionRequirements(connection);

                            // Schema step comparison, e.g. with InstallProperty.SchemaUpgradeStep
                            // at 50: a stored 48 sets needUpgradeStep, 50 sets neither flag, and
                            // 52 sets versionTooHigh. A missing row or a non-numeric value counts
                            // as step 0 and needs an upgrade.
                            if (int.TryParse(DatabaseInfo.QueryOptionsTable(connection, OptionKeys.SchemaUpdateStep, "cf_options", "optionname", "optionvalue"), out int strValue))
                            {
                                CachedInfo.curStep = strValue;
                                CachedInfo.needUpgradeStep = (strValue < InstallProperty.SchemaUpgradeStep);
                                CachedInfo.versionTooHigh = (strValue > InstallProperty.SchemaUpgradeStep);
                            }
                            else
                            {
                                CachedInfo.needUpgradeStep = true;
                                CachedInfo.curStep = 0;
                            }

                            // A missing or non-numeric MigrateStep flags the whole migration chain
                            // as pending.
                            if (int.TryParse(DatabaseInfo.QueryOptionsTable(connection, OptionKeys.MigrateStep, "cf_options", "optionname", "optionvalue"), out int migrateStep))
                            {
                                CachedInfo.needMigrateStep = (migrateStep < InstallProperty.MigrateStep);
                            }
                            else
                            {
                                CachedInfo.needMigrateStep = true;
                            }

                            string systemPasswordNeedUpgrade = DatabaseInfo.QueryOptionsTable(connection, OptionKeys.IsAllPasswordEncrypted, "cf_options", "optionname", "optionvalue");
                            // The password upgrade is pending when the IsAllPasswordEncrypted row
                            // is absent or empty; any non-empty value counts as done.
                            CachedInfo.needUpgradePassword = string.IsNullOrEmpty(systemPasswordNeedUpgrade);
                            CachedInfo.ErrorMsg = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept; the settings and connection strings loaded
                        // above stay in the cache.
                        CachedInfo.ErrorMsg = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Get redirect all to ssl option
        /// </summary>
        public bool GetRedirectAllToSSL(SqlConnection conn)
        {
            // Reads the HSTS option. When it is missing or empty, a "0" row is written first so
            // later calls find it. Only the exact text "1" gives true.
            string optionValue = QueryOptionsTable(conn, OptionKeys.HSTS, "cf_options", "optionname", "optionvalue");
            if (string.IsNullOrEmpty(optionValue) == true)
            {
                optionValue = ConstructAndExecuteQueryOptionsTable(conn, OptionKeys.HSTS, "0", "cf_options", "optionname", "optionvalue");
            }

            if (optionValue != "1")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Convenience method to insert or update an entry in a Key-Value table
        /// </summary>
        /// <param name="conn">Connection to use</param>
        /// <param name="key">Key to search for</param>
        /// <param name="value">Value to set</param>
        /// <param name="table">What table (defaults to cf_options)</param>
        /// <param name="keycol">Name of the key column (defaults to 'optionname')</param>
        /// <param name="valcol">Name of the value column (defaults to 'optionvalue')</param>
        /// <returns>value</returns>
        private string ConstructAndExecuteQueryOptionsTable(SqlConnection conn, OptionKeys key, string value, string table = "cf_options", string keycol = "optionname", string valcol = "optionvalue")
        {
            // Chooses UPDATE or INSERT by looking the key up first; only a null result, meaning no
            // row, leads to INSERT, so an empty stored value is updated. The INSERT lists no
            // columns and so relies on the table holding just the key and value columns in that
            // order. Table and column names are formatted into the text, while key and value
            // travel as parameters. The given value is returned as is.
            string queryRaw;
            if (QueryOptionsTable(conn, key, table, keycol, valcol) != null)
            {
                queryRaw = @"UPDATE [dbo].[{0}] SET [{1}] = @value WHERE [{2}] = @key";
                queryRaw = string.Format(queryRaw, table, valcol, keycol);
            }
            else
            {
                queryRaw = @"INSERT INTO [dbo].[{0}] VALUES(@key , @value)";
                queryRaw = string.Format(queryRaw, table);
            }

            using (SqlCommand cmd = new SqlCommand(queryRaw, conn))
            {
                // The key is stored as the enum member's name, e.g. OptionKeys.HSTS becomes
                // "HSTS".
                cmd.Parameters.AddWithValue("@key", key.ToString());
                cmd.Parameters.AddWithValue("@value", value);
                cmd.ExecuteNonQuery();
            }
            return value;
        }

        /// <summary>
        /// Convenience method to perform a lookup on a Key-Value table
        /// </summary>
        /// <param name="conn">Connection to use</param>
        /// <param name="key">Key to search for</param>
        /// <param name="table">What table (defaults to cf_options)</param>
        /// <param name="keycol">Name of the key column (defaults to 'optionname')</param>
        /// <param name="valcol">Name of the value column (defaults to 'optionvalue')</param>
        /// <returns>The value for the queried key, or null if none found</returns>
        private static string QueryOptionsTable(SqlConnection conn, OptionKeys key, string table = "cf_options", string keycol = "optionname", string valcol = "optionvalue")
        {
            // Quoting follows the cached DbmsType, not the instance's: MariaDB gets backticks and
            // no schema, every other type gets brackets and the dbo schema. E.g. for MariaDB the
            // defaults give SELECT `optionvalue` FROM `cf_options` WHERE `optionname` = @key.
            string queryRaw = CachedInfo.DbmsType == DBMSType.MariaDB ? "SELECT `{0}` FROM `{1}` WHERE `{2}` = @key" : @"SELECT [{0}] FROM [dbo].[{1}] WHERE [{2}] = @key";
            queryRaw = string.Format(queryRaw, valcol, table, keycol);
            using (SqlCommand cmd = new SqlCommand(queryRaw, conn))
            {
                cmd.Parameters.AddWithValue("@key", key.ToString());
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    // Only the first column of the first row is read; when no row matches, the
                    // method returns null.
                    if (rs.Read() && rs.FieldCount > 0)
                    {
                        return rs.GetString(0);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Parse the database type from string to DBMSType.
        /// </summary>
        private static DBMSType GetDBType(string dbType)
        {
            // Maps stored codes: "0" MsSql, "1" SQLExpress, "2" Oracle, "4" MariaDB. "3", empty
            // text and anything else fall back to SQLExpress.
            switch (dbType)
            {
                case "0":
                    return DBMSType.MsSql;
                case "1":
                    return DBMSType.SQLExpress;
                case "2":
                    return DBMSType.Oracle;
                case "4":
                    return DBMSType.MariaDB;
                default:
                    return DBMSType.SQLExpress;
            }
        }

        /// <summary>
        /// Parse the authentication type from string to DBAuthenticationType.
        /// </summary>
        private static DBAuthType GetAuthType(string authType)
        {
            // Only "1" selects mixed authentication; "0", empty and unknown text give integrated.
            switch (authType)
            {
                case "0":
                    return DBAuthType.Integrated;
                case "1":
                    return DBAuthType.Mixed;
                default:
                    return DBAuthType.Integrated;
            }
        }

        /// <summary>
        /// Help to determine if the values of the database information is same as the cached info.
        /// </summary>
        /// <returns>True if all fields are same. False otherwise.</returns>
        private bool SameWithCachedInfo()
        {
            // Compares only the entity connection strings. For non-MariaDB types that string holds
            // server, database and credentials, so two objects that differ only in other fields,
            // such as OracleODBCDriver or MsSql versus SQLExpress, compare equal.
            return string.Equals(EntityConnectionString, CachedInfo.EntityConnectionString);
        }

        /// <summary>
        /// Get the entity connection string for connecting to the database.
        /// </summary>
        /// <returns>Entity connection string.</returns>
        private string GenerateEntityConnectionString()
        {
            // MariaDB gets its string from OdbcConnector. Every other type gets an Entity
            // Framework string: metadata resources, the System.Data.SqlClient provider and the
            // store connection string in double quotes.
            if (DbmsType == DBMSType.MariaDB)
            {
                return OdbcConnector.MariaDBConnectionString(ServerName, DataBase, UserName, Password);
            }
            string s = @"metadata=res://*/FormsEntities.csdl|res://*/FormsEntities.ssdl|res://*/FormsEntities.msl;provider=System.Data.SqlClient;provider connection string=""data source={0};initial catalog='{1}';persist security info=True;{2};multipleactiveresultsets=True;App=EntityFramework""";
            // Integrated authentication adds Integrated Security=True; otherwise user and password
            // go into the store string with the password in single quotes. A password containing a
            // quote is rejected by ConnectionStringWithDatabase, which runs right after this in
            // the copy constructor and in ReloadCache.
            string auth = AuthType == DBAuthType.Integrated ? "Integrated Security=True" : $"user id={UserName};password='{Password}'";
            // Single quotes in the database name are doubled, e.g. my'db becomes 'my''db'; the
            // server name is inserted unchanged.
            return string.Format(s, ServerName, DataBase?.Replace("'", "''"), auth);
        }

        /// <summary>
        /// Server-level string without a database, used to list databases, check that one exists
        /// and create it before it can be named.
        /// </summary>
        private string ConnectionString()
        {
            return ConnectionStringWithDatabase(string.Empty);
        }

        /// <summary>
        /// Get the connection string for connecting to the database.
        /// </summary>
        /// <returns>Connection string.</returns>
        private string ConnectionStringWithDatabase(string database)
        {
            // Checked before any variant is built: a double or single quote in the password
            // throws, since the SQL Server and entity strings wrap the password in single quotes.
            // A null password skips the check.
            if (Password != null)
            {
                if (Password.Contains("\"") || Password.Contains("'"))
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_CONFIG_CANNOTSTORE_PASSWORD);
                }
            }
            string connectionString = string.Empty;
            if (DbmsType == DBMSType.MariaDB)
            {
                connectionString = OdbcConnector.MariaDBConnectionString(ServerName, database, UserName, Password);
            }
            else if (DbmsType == DBMSType.Oracle)
            {
                // Oracle uses an ODBC driver string built with DbConnectionStringBuilder; the
                // driver name is wrapped in braces, ServerName goes to DBQ, and the database
                // argument is not used.
                DbConnectionStringBuilder dBConnection = new DbConnectionStringBuilder();
                dBConnection["Driver"] = "{" + OracleODBCDriver + "}";
                dBConnection["DBQ"] = ServerName;
                dBConnection["UID"] = UserName;
                dBConnection["PWD"] = Password;
                connectionString = dBConnection.ToString();
            }
            else
            {
                // SQL Server form, e.g. server "srv", database "db", integrated:
                // Server=srv;Database='db';Trusted_Connection=yes; With an empty database the
                // Database part is left out.
                connectionString += $"Server={ServerName};";
                connectionString += string.IsNullOrEmpty(database) ? string.Empty : $"Database='{database.Replace("'", "''")}';";
                if (AuthType == DBAuthType.Integrated)
                {
                    connectionString += "Trusted_Connection=yes;";
                }
                else
                {
                    connectionString += $"Uid={UserName};Pwd='{Password}';";
                }
            }
            return connectionString;
        }

        /// <summary>
        /// Replaces any appSettings entry named "ConnectionStrings" plus the given name with one
        /// whose value is "encrypted2". Nothing happens when the file has no appSettings element.
        /// </summary>
        private void AddEncryptedSetting(XPathNavigator nav, string name)
        {
            XPathNodeIterator appSet = nav.Select("/configuration/appSettings");
            if (appSet.MoveNext())
            {
                XPathNavigator appSetNav = appSet.Current;
                XPathNavigator set = appSetNav.SelectSingleNode("add[@key='ConnectionStrings" + name + "']");
                if (set != null)
                {
                    set.DeleteSelf();
                }
                XmlWriter newElement = appSetNav.AppendChild();
                newElement.WriteStartElement("add");
                newElement.WriteAttributeString("key", DatabaseInfo.ConnStrPrefix + name);
                newElement.WriteAttributeString("value", "encrypted2");
                newElement.Close();
            }
        }

        /// <summary>
        /// Update the entity connection string in config file nav.
        /// </summary>
        private void UpdateEntityConnectString(XPathNavigator nav, bool useBin)
        {
            // Every child of connectionStrings is removed, not only FormsEntities, so afterwards
            // the element holds exactly one entry. Without a connectionStrings element nothing is
            // written here, but the marker setting below is still added.
            XPathNodeIterator connSets = nav.Select("/configuration/connectionStrings");
            if (connSets.MoveNext())
            {
                XPathNavigator connSet = connSets.Current;
                // DeleteSelf leaves the navigator on the parent, so each pass removes whatever is
                // now the first child until none remain.
                while (connSet.HasChildren)
                {
                    connSet.MoveToFirstChild();
                    connSet.DeleteSelf();
                }
                XmlWriter newElement = connSet.AppendChild();
                newElement.WriteStartElement("add");
                newElement.WriteAttributeString("name", DatabaseInfo.EntityConnectionName);
                string format = @"{0};provider=System.Data.SqlClient;provider connection string=""data source={1};initial catalog='{2}';persist security info=True;{3};multipleactiveresultsets=True;App=EntityFramework""";

                string metadataSetting = "metadata=res://*/FormsEntities.csdl|res://*/FormsEntities.ssdl|res://*/FormsEntities.msl";

                // The user name and the already quoted password are each passed through
                // DataProtection.Encrypt before being written; the quotes are added around the
                // password before encryption, not around the result.
                string authSetting = AuthType == DBAuthType.Integrated ? "Integrated Security=True" : $"user id={DataProtection.Encrypt(UserName)};password={DataProtection.Encrypt("'" + Password + "'")}";
                string connectionStringCompleted = String.Format(format, metadataSetting, ServerName, DataBase?.Replace("'", "''"), authSetting);
                if (DbmsType == DBMSType.MariaDB)
                {
                    // MariaDB: a plain connection string (the model is code-first), its account encrypted as above.
                    connectionStringCompleted = MariaDBConfigConnectionString();
                }

                newElement.WriteAttributeString("connectionString", connectionStringCompleted);
                // The provider name matches the string type: the MySQL client for MariaDB, the
                // entity client otherwise.
                newElement.WriteAttributeString("providerName", DbmsType == DBMSType.MariaDB ? "MySql.Data.MySqlClient" : "System.Data.EntityClient");
                newElement.Close();
            }
            AddEncryptedSetting(nav, DatabaseInfo.EntityConnectionName);
        }

        /// <summary>
        /// Update the sql connection string in config file nav.
        /// </summary>
        private void UpdateSQLConnectString(XPathNavigator nav)
        {
            XPathNodeIterator appSet = nav.Select("/configuration/appSettings");
            if (appSet.MoveNext())
            {
                XPathNavigator appSetNav = appSet.Current;
                // Same replace pattern as AddEncryptedSetting, for the Conn key; nothing is
                // written when appSettings is absent.
                XPathNavigator set = appSetNav.SelectSingleNode("add[@key='Conn']");
                if (set != null)
                {
                    set.DeleteSelf();
                }
                XmlWriter newElement = appSetNav.AppendChild();
                newElement.WriteStartElement("add");
                newElement.WriteAttributeString("key", DatabaseInfo.DBConnectionName);

                // Plain SQL Server string with a 180-second timeout, e.g. integrated gives
                // Server=srv;Database=db;Integrated Security=True;Connection Timeout=180.
                string format = "Server={0};Database={1};{2};Connection Timeout=180";
                string authSetting = AuthType == DBAuthType.Integrated ? "Integrated Security=True" : $"UID={DataProtection.Encrypt(UserName)};pwd={DataProtection.Encrypt("'" + Password + "'")}";
                string connectionStringCompleted = DbmsType == DBMSType.MariaDB ? MariaDBConfigConnectionString() : String.Format(format, ServerName, DataBase, authSetting);

                newElement.WriteAttributeString("value", connectionStringCompleted);
                newElement.Close();
            }
            AddEncryptedSetting(nav, DatabaseInfo.DBConnectionName);
        }

        private string MariaDBConfigConnectionString()
        {
            // Builds the MariaDB string without credentials, removes any user id and password keys
            // the builder holds, then appends the user and quoted password each encrypted, in the
            // same form as the SQL Server entries.
            var builder = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(OdbcConnector.MariaDBConnectionString(ServerName, DataBase, string.Empty, string.Empty));
            builder.Remove("user id");
            builder.Remove("password");
            return builder.ConnectionString + $";user id={DataProtection.Encrypt(UserName)};password={DataProtection.Encrypt("'" + Password + "'")}";
        }

        /// <summary>
        /// Updates an attribute in place or creates it. After a successful MoveToAttribute the
        /// navigator sits on the attribute, so it moves back to the element for the next call; a
        /// failed move leaves it on the element.
        /// </summary>
        private void SetAttribute(XPathNavigator dbNode, string attribute, string value)
        {
            if (dbNode.MoveToAttribute(attribute, ""))
            {
                dbNode.SetValue(value);
                dbNode.MoveToParent();
            }
            else
            {
                dbNode.CreateAttribute("", attribute, "", value);
            }
        }

        /// <summary>
        /// Write to configuration files.
        /// </summary>
        private void UpdateConnStrInConfigFile()
        {
            // save config
            XmlDocument doc = new XmlDocument();
            // One XmlDocument is shared; each UpdateDBInfoInFile call reloads it with the next
            // file, replacing the previous content.
            doc.XmlResolver = null;
            // Holds (original, backup) pairs for files already saved, so a later failure can
            // restore all of them.
            List<Tuple<string, string>> tempfiles = new List<Tuple<string, string>>();

            if (!Directory.Exists(TempFolderPath))
            {
                Directory.CreateDirectory(TempFolderPath);
            }

            // Order matters for rollback: if any file fails to save, every file saved before it is
            // restored from its backup, then the failing file itself.
            UpdateDBInfoInFile(doc, DBInfoConfigFile, Path.GetFileName(DBInfoConfigFile),
                UpdateFormsServiceConfiguration, ref tempfiles, false);

            UpdateDBInfoInFile(doc, FormsConfigFile, Path.GetFileName(FormsConfigFile),
                UpdateConnectionString, ref tempfiles, true);

            UpdateDBInfoInFile(doc, RoutingConfigFile, Path.GetFileName(RoutingConfigFile),
               UpdateConnectionString, ref tempfiles, false);

            // The site config's backup name gets a "Config" prefix because it shares the name
            // Web.config with the Forms config; without it the second backup would overwrite the
            // first in TempFolderPath.
            UpdateDBInfoInFile(doc, SiteConfigFile, "Config" + Path.GetFileName(SiteConfigFile),
               UpdateConnectionString, ref tempfiles, false);

            // Backups are deleted only after all four files have been saved.
            tempfiles.ForEach(paths =>
            {
                File.Delete(paths.Item2);
            });
        }

        /// <summary>
        /// Loads the file, lets the delegate edit it in memory with the useBin flag, then saves it
        /// with a backup through TrySaveDoc.
        /// </summary>
        private void UpdateDBInfoInFile(XmlDocument doc, string originalFileLocation, string fileName, Action<XPathNavigator, bool> updateInfo, ref List<Tuple<string, string>> tempFiles, bool useBin_ = false)
        {
            doc.XmlResolver = null;
            doc.Load(originalFileLocation);
            XPathNavigator navigator = doc.CreateNavigator();
            updateInfo(navigator, useBin_);
            TrySaveDoc(doc, originalFileLocation, TempFolderPath + fileName, ref tempFiles);
        }

        /// <summary>
        /// Copies the original to the backup path, then saves with up to three attempts one second
        /// apart and records the pair. On failure the files saved earlier are restored, this file
        /// is restored from its own backup, the backup is made writable and deleted, and the
        /// exception is thrown again.
        /// </summary>
        private void TrySaveDoc(XmlDocument doc, string originalFileLocation, string tempFileLocation, ref List<Tuple<string, string>> tempFiles)
        {
            int maxAttempts = 3;
            int millisToWait = 1000; // time to wait

            try
            {
                File.Copy(originalFileLocation, tempFileLocation, true);
                doc.SaveWithRetries(originalFileLocation, maxAttempts, millisToWait);
                tempFiles.Add(new Tuple<string, string>(originalFileLocation, tempFileLocation));
            }
            catch (Exception ex)
            {
                RollbackFiles(tempFiles);
                File.Copy(tempFileLocation, originalFileLocation, true);
                File.SetAttributes(tempFileLocation, FileAttributes.Normal);
                File.Delete(tempFileLocation);
                throw ex;
            }
        }

        /// <summary>
        /// Copies each backup over its original and deletes the backup; the list itself is not
        /// emptied.
        /// </summary>
        private void RollbackFiles(List<Tuple<string, string>> tempFiles)
        {
            tempFiles.ForEach(paths =>
            {
                File.Copy(paths.Item2, paths.Item1, true);
                File.Delete(paths.Item2);
            });
        }

        /// <summary>
        /// Used for the three web and service configs: writes the entity entry and the Conn
        /// setting, each followed by its marker setting.
        /// </summary>
        private void UpdateConnectionString(XPathNavigator nav, bool useBin)
        {
            UpdateEntityConnectString(nav, useBin);
            UpdateSQLConnectString(nav);
        }

        /// <summary>
        /// Writes the Database element in the form ReloadCache reads: enum values as integers,
        /// credentials encrypted, empty text for missing values. The plain UserName attribute is
        /// removed, leaving only the encrypted name.
        /// </summary>
        private void UpdateFormsServiceConfiguration(XPathNavigator nav, bool useBin)
        {
            XPathNodeIterator itDB = nav.Select("/FormsServiceConfiguration/Database");
            if (itDB.MoveNext())
            {
                // A clone, so SetAttribute can move the navigator without disturbing the iterator.
                XPathNavigator dbNode = itDB.Current.Clone();
                SetAttribute(dbNode, "Type", ((int)DbmsType).ToString());
                SetAttribute(dbNode, "Server", ServerName);
                SetAttribute(dbNode, "Authentication", ((int)AuthType).ToString());
                SetAttribute(dbNode, "OracleODBCDriver", !string.IsNullOrEmpty(OracleODBCDriver) ? OracleODBCDriver : "");
                SetAttribute(dbNode, "DataBase", !string.IsNullOrEmpty(DataBase) ? DataBase : "");
                SetAttribute(dbNode, "EncryptedUserName", !string.IsNullOrEmpty(UserName) ? DataProtection.Encrypt(UserName) : "");
                SetAttribute(dbNode, "EncryptedPasswordM", !string.IsNullOrEmpty(Password) ? DataProtection.Encrypt(Password) : "");

                //delete the orginal UserName attribute

                if (dbNode.MoveToAttribute("UserName", ""))
                {
                    // Deleting the attribute leaves the navigator on the element.
                    dbNode.DeleteSelf();
                }
            }
        }

        /// <summary>
        /// Get the list of available databases.
        /// </summary>
        /// <returns>Array of database names.</returns>
        public string[] GetServerList()
        {
            // Server names come from DatabaseHelper and are sorted with the default string
            // comparer.
            List<string> serverList = new List<string>();
            //must provide extra argument here since DB can be null
            DatabaseHelper helper = new DatabaseHelper(DataBase, DbmsType);
            serverList.AddRange(helper.GetServerList());
            serverList.Sort();
            return serverList.ToArray();
        }

        /// <summary>
        /// Connects at server level with no database, applies the version requirements, then
        /// returns the database names sorted.
        /// </summary>
        public string[] GetDataBaseList()
        {
            try
            {
                List<string> dbList = new List<string>();
                DatabaseHelper helper = new DatabaseHelper(DataBase, DbmsType);

                using (SqlConnection conn = new SqlConnection(ConnectionString()))
                {
                    conn.Open();
                    helper.EnforceDBVersionRequirements(conn);
                    dbList.AddRange(helper.GetDataBaseList(conn));
                    dbList.Sort();
                }

                return dbList.ToArray();
            }
            catch (Exception ex)
            {
                // Failures that carry a SQL exception are translated by their first error number:
                // 18456 becomes a no-access error, naming the user for mixed authentication, and 2
                // becomes a does-not-exist error. Anything else is rethrown unchanged.
                SqlException sqlEx = EntityModelHelper.GetSQLException(ex);
                if (sqlEx != null)
                {
                    SqlErrorCollection errors = sqlEx.Errors;
                    if (errors.Count > 0)
                    {
                        if (errors[0].Number == 18456)
                        {
                            if (AuthType == DBAuthType.Integrated)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NOACCESS, ServerName);
                            }
                            else
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NOACCESS_USERNAME, UserName, ServerName);
                            }
                        }
                        else if (errors[0].Number == 2)
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_DOESNTEXIST);
                        }
                    }

                }
                throw;
            }
        }

        /// <summary>
        /// Get the current status of database.
        /// </summary>
        /// <returns>True if current status is OK and info is saved. Otherwise, false.</returns>
        public DBStatus GetDbStatus()
        {
            // Checks in order whether the database exists, whether the settings equal the saved
            // ones, and whether the forms schema exists, and returns NonExist, ExistSaved,
            // SchemaNonExist or ExistNotSaved.
            try
            {
                DatabaseHelper helper = new DatabaseHelper(DataBase, DbmsType);
                using (SqlConnection connection = new SqlConnection(ConnectionString()))
                {
                    connection.Open();
                    helper.EnforceDBVersionRequirements(connection);
                    if (!helper.DatabaseExists(connection))
                    {
                        return DBStatus.NonExist;
                    }
                }

                // With unchanged settings the only further check is that the database opens and
                // returns its schema collection; a failure there lands in the catch below.
                if (this.SameWithCachedInfo())
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionStringWithDatabase(DataBase)))
                    {
                        connection.Open();
                        // Check if database is usable (e.g. not running E2CC)
                        DataTable tablesInDatabase = connection.GetSchema();
                    }
                    return DBStatus.ExistSaved;
                }

                using (SqlConnection connection = new SqlConnection(ConnectionStringWithDatabase(DataBase)))
                {
                    connection.Open();
                    // If the forms schema is absent but a schema named after the user exists, the
                    // database is rejected with a new-user-name error instead of reporting
                    // SchemaNonExist.
                    if (!helper.FormsSchemaExists(connection))
                    {
                        if (!helper.SchemaExists(connection, UserName))
                        {
                            return DBStatus.SchemaNonExist;
                        }
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NEWUSERNAME);
                    }
                    return DBStatus.ExistNotSaved;
                }
            }
            catch (Exception ex)
            {
                // Three specific HResult values become no-access errors; anything else is rethrown
                // unchanged.
                int hr = ex.HResult;
                if (hr == -2146232009 || hr == -2146232060 || hr == -2147024809)
                {
                    // The message is chosen by whether UserName is null, so an empty user name
                    // still gets the message that names the user.
                    if (UserName == null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NOACCESS, ServerName);
                    }
                    else
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NOACCESS_USERNAME, UserName, ServerName);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Updates the database schema and data, or the password.
        /// </summary>
        /// <returns>DB upgraded successfully</returns>
        public DBUpgradeType UpgradeDatabase()
        {
            // The cache is reloaded from Config.xml and the database so the flags match the stored
            // state, then copied onto this instance under the lock.
            ReloadCache();
            lock (CachedInfo)
            {
                NeedWizard = CachedInfo.NeedWizard;
                needUpgradeStep = CachedInfo.needUpgradeStep;
                needUpgradePassword = CachedInfo.needUpgradePassword;
                needMigrateStep = CachedInfo.needMigrateStep;
                curStep = CachedInfo.curStep;
            }
            bool success = true;
            // We must get the connectionString from cachedInfo since some settings are applied only in class cachedInfo.
            string entityConnectionString = Current.EntityConnectionString;
            FormsConfigContext appContext = null;
            // Errors while building the context are swallowed; appContext then stays null and the
            // migration block below is skipped.
            CommonUtility.IgnoreExceptions(() =>
            {
                if (!string.IsNullOrEmpty(entityConnectionString))
                {
                    appContext = new FormsConfigContext(entityConnectionString);
                }
            });

            using (OptionRepository _optionrepo = new Forms.Persistence.EntityFramework.Repositories.OptionRepository(appContext))
            {
                // Schema scripts run from the stored step; a false result leaves success false,
                // which skips the data migrations and the password step, while an exception is
                // wrapped as an UPG_SCHEMA_ERR error.
                if (needUpgradeStep)
                {
                    try
                    {
                        DatabaseHelper helper = new DatabaseHelper(DataBase, DbmsType);
                        using (SqlConnection conn = new SqlConnection(ConnectionStringWithDatabase(DataBase)))
                        {
                            conn.Open();
                            success = helper.UpgradeDBSchema(conn, SchemaFolder, curStep);
                        }
                        // Only if successful, reset the needUpgradeStep
                        if (success)
                        {
                            needUpgradeStep = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.UPG_SCHEMA_ERR);
                    }
                }

                // Perform upgrade steps that migrate data.
                try
                {
                    // The migration chain needs a successful schema step, a pending migration and
                    // a context.
                    if (success && needMigrateStep && appContext != null)
                    {
                        // The MigrateStep value read here only decides which stages are entered;
                        // each stage method reads the option again and acts only when it equals
                        // its own start step. E.g. stored 7: the stages guarded by 2, 3, 6 and 7
                        // are skipped, and UpgradeDBData93_100 then moves 7 to 13, followed by the
                        // later stages.
                        int migrateStepNumber = 0;
                        int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep, false), out migrateStepNumber);
                        // Step 0 moves the domain prefix from the email settings into its own row
                        // and records step 1; migrateStepNumber itself stays 0, so every stage
                        // below is entered and each one continues from the stored step.
                        if (migrateStepNumber == 0)
                        {
                            // Migrate windows domain prefix to its own row.
                            cf_settings emailsetting = cf_settings.GetEmailConfig(appContext);
                            string domainPrefix = string.Empty;
                            if (emailsetting != null)
                            {
                                domainPrefix = EmailParam.Deserialize(emailsetting.setting).DomainPrefix;
                            }
                            if (!string.IsNullOrEmpty(domainPrefix))
                            {
                                cf_settings.SetWindowsDomain(appContext, domainPrefix);
                                appContext.Commit();
                            }

                            _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "1", true);
                        }

                        if (!Directory.Exists(MigrationLogLocation))
                        {
                            Directory.CreateDirectory(MigrationLogLocation);
                        }
                        using (MigrationLogger logger = new MigrationLogger(MigrationLogLocation, DataBase))
                        {
                            logger.WriteLine(Resources.STR_MIGRATION_START);
                            logger.WriteLine(String.Format(Resources.STR_MIGRATION_STEP_X_DETECTED, migrateStepNumber));

                            // Each guard is the highest step its stage produces. E.g.
                            // UpdateDBData9192, UpdateDBData92Internal92Final and
                            // UpdateDBData92RemovePassword move step 3 to 6, so they are entered
                            // while the value read above is below 6.
                            if (migrateStepNumber < 2)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "9.0", "9.1"));
                                UpdateDBData109_110(appContext, _optionrepo);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "9.0", "9.1"));
                            }
                            if (migrateStepNumber < 3)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "9.1", "9.1.1"));
                                UpdateDBData111(appContext, _optionrepo);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "9.1", "9.1.1"));
                            }
                            if (migrateStepNumber < 6)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "9.1.1", "9.2"));
                                // These three chain within one pass, each advancing one step (3 to
                                // 4, 4 to 5, 5 to 6) only when the stored value matches. The first
                                // also gets the value read at the start of the run.
                                UpdateDBData9192(appContext, _optionrepo, migrateStepNumber);
                                UpdateDBData92Internal92Final(appContext, _optionrepo);
                                UpdateDBData92RemovePassword(appContext, _optionrepo);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "9.1.1", "9.2"));
                            }
                            if (migrateStepNumber < 7)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "9.2.1", "9.3"));
                                UpgradeDBData92_93(appContext, _optionrepo);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "9.2.1", "9.3"));
                            }
                            if (migrateStepNumber < 13)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "9.3", "10.0"));
                                UpgradeDBData93_100(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "9.3", "10.0"));
                            }
                            if (migrateStepNumber < 16)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "10.0", "10.1"));
                                UpgradeDBData100_101(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "10.0", "10.1"));
                            }
                            if (migrateStepNumber < 17)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "10.1", "10.2"));
                                UpgradeDBData101_102(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "10.1", "10.2"));
                            }
                            if (migrateStepNumber < 18)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "10.2", "10.2.1"));
                                UpgradeDBData102_1021(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "10.2", "10.2.1"));
                            }
                            if (migrateStepNumber < 19)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "10.3.1", "10.4.0"));
                                UpdateDBData103_104(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "10.3.1", "10.4.0"));
                            }
                            if (migrateStepNumber < 21)
                            {
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_START, "10.4.0", "10.4.3"));
                                UpdateDBData104_1043(appContext, _optionrepo, logger);
                                logger.WriteLine(String.Format(Resources.STR_MIGRATION_V1_TO_V2_END, "10.4.0", "10.4.3"));
                            }

                            logger.WriteLine(Resources.STR_MIGRATION_END);
                            logger.Close();
                        }

                        // Cleared only after every stage has returned; an exception from any stage
                        // skips this line and is wrapped below.
                        needMigrateStep = false;
                    }
                }
                catch (Exception ex)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.UPG_SCHEMA_ERR);
                }

                // The password upgrade needs the entity string; with an empty one it is skipped
                // and the flag stays set.
                if (needUpgradePassword && success)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(entityConnectionString))
                        {
                            new PasswordUpgradeHelper(entityConnectionString).UpdatePassword();
                            needUpgradePassword = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.UPG_PASSWORD_ERR);
                    }
                }

                try
                {
                    // The installed version is written on every call that reaches this point, even
                    // when nothing was pending, and the context is then committed.
                    _optionrepo.SetFormsOptions(OptionKeys.FormsSchemaVersion, InstallProperty.CurrentVersion, true);
                    appContext.Commit();
                }
                catch (Exception ex)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.INTERNAL_ERR);
                }

                return DBUpgradeType.Success;
            }
        }

        #region Migration routines
        /// <summary>
        /// Update DB data for version 9.1.0 to 9.1.1
        /// </summary>
        /// <param name="appContext">FormsEntities.</param>
        /// <param name="_optionrepo">Options repository</param>
        private void UpdateDBData109_110(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Stage 1 to 2: converts line breaks in active processes' messages and email bodies,
            // fixes email templates and writes FormsHost, commits, then records step 2. The step
            // is recorded only after the data commit, so a failure before it repeats the whole
            // stage.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 1)
            {
                UpgradePMJSON(appContext, _optionrepo);
                UpgradeEmailTemp(appContext);
                UpgradeFormsHost(appContext, _optionrepo, FormsHostName);
                appContext.Commit();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "2", true);
            }
        }

        /// <summary>
        /// Update DB data for version 9.1.0 to 9.1.1
        /// </summary>
        /// <param name="appContext">FormsEntities.</param>
        /// <param name="_optionrepo">Options repository</param>
        private void UpdateDBData111(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Stage 2 to 3: adds missing lookup mappings, commits, then records step 3.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 2)
            {
                UpgradeLookUpMapping(appContext);
                appContext.Commit();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "3", true);
                appContext.Commit();
            }
        }

        /// <summary>
        /// Update DB data for version 9.1.1 to 9.2.0
        /// </summary>
        /// <param name="_optionrepo">The option repo.</param>
        /// <param name="originalMigrateStep"></param>
        private void UpdateDBData9192(FormsConfigContext appContext, OptionRepository _optionrepo, int originalMigrateStep)
        {
            // Stage 3 to 4: splits lookup rules; originalMigrateStep is the value read at the
            // start of the run and decides whether text fields are included.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 3)
            {
                UpgradeDisableAutoPopulateIn91(appContext, _optionrepo, originalMigrateStep);
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "4", true);
                appContext.Commit();
            }
        }

        /// <summary>
        /// Update DB data for version 9.1.1 to 9.2.0
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        private void UpdateDBData92Internal92Final(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Stage 4 to 5: migrates variable management inside a transaction on appContext's
            // connection, then adds a unique constraint to cf_bp_data before recording step 5.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 4)
            {
                if (!Directory.Exists(MigrationLogLocation))
                {
                    Directory.CreateDirectory(MigrationLogLocation);
                }

                // Opens a new log file named with the current time in yyyy-MM-dd_HH-mm-ss form,
                // appending if a file with that name already exists.
                using (StreamWriter logger = new StreamWriter(string.Format("{1}Migration_92Internal_{0:yyyy-MM-dd_HH-mm-ss}.log", DateTime.Now, MigrationLogLocation), true))
                {
                    logger.AutoFlush = true;
                    logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIG_VARMNG_START, System.DateTime.Now));
                    // The connection is opened explicitly so the transaction below can be started
                    // on it.
                    appContext.GetPersistenceContext().ConvertToObjectContext().Connection.Open();
                    // The previous SuspendExecutionStrategy value is saved here and restored in
                    // the finally block, so it is true only while the transaction is in use.
                    bool suspendEx = EntityModelHelper.SuspendExecutionStrategy;

                    try
                    {
                        EntityModelHelper.SuspendExecutionStrategy = true;

                        using (DbTransaction transaction = appContext.GetPersistenceContext().ConvertToObjectContext().Connection.BeginTransaction())
                        {
                            // The migrator works on a separate context built from the cached
                            // entity string, while the transaction belongs to appContext's
                            // connection.
                            FormsConfigContext freshContext = new FormsConfigContext(CachedInfo.EntityConnectionString);
                            try
                            {
                                freshContext.GetPersistenceContext().DisableAutoChangeTrack();
                                FormsMigration.Forms_911_92.VariableManagementMigrator varMigrator = new FormsMigration.Forms_911_92.VariableManagementMigrator(freshContext, logger);
                                varMigrator.MigrateDatabase();
                                varMigrator.Dispose();
                                freshContext.Commit();

                                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIG_VARMNG_FINISH, System.DateTime.Now));
                            }
                            catch (Exception ex)
                            {
                                // On failure the transaction is rolled back, the message is logged
                                // and the exception is thrown again, so the step stays at 4 and
                                // the stage runs again next time.
                                transaction.Rollback();
                                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIG_EXCEPTION, ex.Message));

                                throw ex;
                            }
                            finally
                            {
                                // The separate context is cleared and disposed whether or not the
                                // migration succeeded.
                                freshContext.ClearPersistenceContext();
                                freshContext.Dispose();
                            }

                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        EntityModelHelper.SuspendExecutionStrategy = suspendEx;
                    }

                    logger.Close();
                }

                // issue a sqlcommand to run upgrade custom API
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                // The constraint covers submission, attribute and member path; it is added only
                // after the migration has committed, and step 5 is recorded after it.
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.Append("ALTER TABLE dbo.cf_bp_data add CONSTRAINT");
                queryBuilder.Append(" [IX_bp_data_constraints_u] UNIQUE NONCLUSTERED ([submission_id] ASC,[attribute_id] ASC, [member_path] ASC)");
                queryBuilder.Append(" WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]");
                ent.Database.ExecuteSqlCommand(queryBuilder.ToString());
                appContext.Commit();

                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "5", true);
                appContext.Commit();
            }
        }

        /// <summary>
        ///  Update all forms user passwords, since we are no longer using the password.
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        private void UpdateDBData92RemovePassword(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Stage 5 to 6: overwrites the password column of cf_users with a fixed mask for all
            // rows except the FormsUser$ account and rows with user_type 3.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 5)
            {
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.Append("update dbo.cf_users set password = '******' where username <> 'FormsUser$' and user_type<>3");
                ent.Database.ExecuteSqlCommand(queryBuilder.ToString());
                appContext.Commit();

                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "6", true);
                appContext.Commit();
            }
        }

        /// <summary>
        /// Disable autoPopulate property for all the lookup rules.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="_optionrepo">The option repository.</param>
        private void UpgradeDisableAutoPopulateIn91(FormsConfigContext appContext, OptionRepository _optionrepo, int originalMigrateStep)
        {
            // The split runs only when ADMigrationLookupUpgrade does not parse as true; a missing
            // option defaults to "false", and text that TryParse cannot read also counts as false.
            bool adUpgraded;
            bool.TryParse(_optionrepo.GetFormsOptions
                (OptionKeys.ADMigrationLookupUpgrade, false, "false"), out adUpgraded);
            if (!adUpgraded)
            {
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                // Rules are handled per form: parent-field mappings are grouped by form_id and
                // each group's key seeds a LookupServiceProvider; ToList loads the groups before
                // the loop saves anything.
                foreach (var parentFieldMap in ent.cf_field_column_mapping.OfType<cf_lookup_parent_fields>()
                    .GroupBy(l => l.form_id).ToList())
                {
                    List<LookupDataLookupRule> newLookupRule = new List<LookupDataLookupRule>();
                    LookupServiceProvider lookUpServiceProvider = new LookupServiceProvider(parentFieldMap.Key, ent);
                    int newPos = 0;
                    // Rules are rebuilt in a new list with positions renumbered from 0. For a
                    // database-sourced rule with column matches, a copy holding only
                    // field-to-column population mappings is placed right before the original.
                    // E.g. rules A (database, matching a select field) and B give: copy of A at 0,
                    // A at 1, B at 2.
                    foreach (LookupDataLookupRule oldRule in lookUpServiceProvider.GetLookups())
                    {
                        if (oldRule.DsType == (int)DSType.Database && oldRule.ColumnMatches.Count > 0)
                        {
                            // create a new rule for single match
                            LookupDataLookupRule newRule = new LookupDataLookupRule();
                            newRule = oldRule.Clone();
                            // Id 0 and fresh lists make the copy a separate new rule rather than a
                            // second reference to the original's data.
                            newRule.LookupRuleId = 0;
                            newRule.FieldColumnMapping = new List<FieldColumnMapping>();
                            newRule.FieldPassed = new List<int>();
                            newRule.FieldPopulated = new List<int>();
                            foreach (LookupColumnMatches columnMatch in oldRule.ColumnMatches)
                            {
                                if (columnMatch.FieldId != 0)
                                {
                                    cf_fields field = ent.cf_fields.FirstOrDefault(f => f.field_id == columnMatch.FieldId && f.form_id == lookUpServiceProvider.FormId);
                                    // Select fields always qualify; text fields qualify only when
                                    // the run started from a nonzero migrate step. Fields of other
                                    // forms or types are not copied.
                                    if (field != null && ((field.type == "text" && originalMigrateStep != 0) || field.type == "select"))
                                    {
                                        FieldColumnMapping fieldColumnMapping = new FieldColumnMapping();
                                        fieldColumnMapping.Column = columnMatch.Column;
                                        fieldColumnMapping.FieldId = columnMatch.FieldId;
                                        newRule.FieldColumnMapping.Add(fieldColumnMapping);
                                        newRule.FieldPopulated.Add(fieldColumnMapping.FieldId);
                                    }
                                }
                            }
                            // A copy with no qualifying fields is dropped and takes no position.
                            if (newRule.FieldColumnMapping.Count != 0)
                            {
                                newRule.ColumnMatches = new List<LookupColumnMatches>();
                                newRule.Position = newPos;
                                newLookupRule.Add(newRule);
                                newPos++;
                            }
                        }

                        // The original rule is always kept, right after its copy if one was added.
                        oldRule.Position = newPos;
                        newLookupRule.Add(oldRule);
                        newPos++;
                    }

                    // Replacing LookupRuleList and saving writes the reordered set for this form.
                    lookUpServiceProvider.LookupRuleList = newLookupRule;
                    lookUpServiceProvider.SaveLookupRule();
                }
            }

            // Commits even when the split was skipped.
            appContext.Commit();
        }

        /// <summary>
        /// Update DB Data for version 9.2 to 9.3
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        private void UpgradeDBData92_93(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Stage 6 to 7: claims tasks that have a single approver, then records step 7.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 6)
            {
                FormsMigration.Forms92_93.TaskMigrator taskMigrator = new FormsMigration.Forms92_93.TaskMigrator(appContext);
                taskMigrator.ClaimSingleApproverTasks();

                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "7", true);
                appContext.Commit();
            }
        }

        /// <summary>
        /// Update DB Data for version 9.3 to 10.0
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        /// <param name="logger"></param>
        private void UpgradeDBData93_100(FormsConfigContext appContext, OptionRepository _optionrepo, MigrationLogger logger)
        {
            // Chains six sub-steps, 7 to 8 through 12 to 13; each reads MigrateStep again, so
            // entering at any of them continues from there, and each commits together with its new
            // step number.
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 7)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 8));
                // No length limit, and DynamicJsonConverter is registered so the parsed sublabel
                // can be read through a dynamic object.
                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                js.RegisterConverters(new JavaScriptConverter[] { new WebCommonCtrls.DynamicJsonConverter() });

                foreach (cf_fields field in EntityModelHelper.GetEntityContext(appContext).cf_fields.Where(i => (i.type == "collection" || i.type == "table")))
                {
                    if (!String.IsNullOrEmpty(field.sublabel))
                    {
                        try
                        {
                            dynamic subconfig = js.Deserialize(field.sublabel, typeof(object));
                            // Prepends repeatableRowsType to the JSON object by replacing its
                            // leading brace. E.g. {"hasRepeatableRows":"true","x":1} becomes
                            // {"repeatableRowsType":1,"hasRepeatableRows":"true","x":1}; a false
                            // value gives 0. A sublabel that fails to parse is logged and left as
                            // is.
                            field.sublabel = @"{""repeatableRowsType"":" + (subconfig.hasRepeatableRows == true || subconfig.hasRepeatableRows == "true" ? "1" : "0") + "," + field.sublabel.Substring(1);
                        }
                        catch (Exception e)
                        {
                            logger.WriteLine($"Error occurred updating hasRepeatableRows {field.sublabel}: {e.Message}");
                        }
                    }
                }

                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "8", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 8));
            }

            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 8)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 9));
                // Sub-step 8 to 9 removes invalid tasks.
                new FormsMigration.Forms93_100.DeadTaskMigrator(appContext, logger).RemoveInvalidTasks();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "9", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 9));

            }

            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 9)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 10));
                // Sub-step 9 to 10 cleans up deleted business processes.
                new FormsMigration.Forms93_100.DeletedBPMigrator(appContext, logger).CleanupDeletedBusinessProcesses();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "10", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 10));
            }

            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 10)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 11));
                
                // Sub-step 10 to 11: every number field is reset to zero decimal digits with
                // separators off.
                foreach (cf_fields field in EntityModelHelper.GetEntityContext(appContext).cf_fields.Where(fi => fi.type == "number"))
                {
                    try
                    {
                        field.max_decimal_digits = 0;
                        field.IsSeparatorEnabled = false;
                    }
                    catch (Exception ex)
                    {
                        logger.WriteLine($"Error occurred updating decimal settings for field {field.field_id} on form {field.form_id}: {ex.Message}");
                    }
                }
                
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "11", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 11));
            }

            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 11)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 12));
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                // Sub-step 11 to 12 renames two currency codes in field settings: VEB to VEF here,
                // MXD to MXN in the next loop.
                foreach (cf_fields field in ent.cf_fields.Where(fi => fi.currency_format == "VEB"))
                {
                    try
                    {
                        field.currency_format = "VEF";
                    }
                    catch (Exception ex)
                    {
                        logger.WriteLine($"Error occurred updating decimal settings for field {field.field_id} on form {field.form_id}: {ex.Message}");
                    }
                }
                foreach (cf_fields field in ent.cf_fields.Where(fi => fi.currency_format == "MXD"))
                {
                    try
                    {
                        field.currency_format = "MXN";
                    }
                    catch (Exception ex)
                    {
                        logger.WriteLine($"Error occurred updating decimal settings for field {field.field_id} on form {field.form_id}: {ex.Message}");
                    }
                }
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "12", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 12));
            }

            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 12)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 13));
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                // Sub-step 12 to 13 removes business rules that have no team; ToList loads them
                // first so removing does not change the query being enumerated.
                foreach (business_rule rule in ent.business_rule.Where(r => r.team == null).ToList())
                {
                    try
                    {
                        ent.business_rule.Remove(rule);
                    }
                    catch (Exception ex)
                    {
                        logger.WriteLine($"Error occurred removing filter {rule.id} without an associated team: {ex.Message}");
                    }
                }
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "13", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 13));
            }
        }

        /// <summary>
        /// Update DB Data for version 10.0 to 10.1
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionRepo"></param>
        /// <param name="logger"></param>
        private void UpgradeDBData100_101(FormsConfigContext appContext, OptionRepository _optionRepo, MigrationLogger logger)
        {
            // Stage 13 to 16: moves error messages from config into the database, updates
            // formulas, then deletes main instances, each sub-step recording its own step.
            string migrateStep = _optionRepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            if (int.TryParse(migrateStep, out curStep) && curStep == 13)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 14));
                new ErrorMessageMigrator(appContext, logger).MigrateErrorMessageFromConfig();
                _optionRepo.SetFormsOptions(OptionKeys.MigrateStep, "14", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 14));
            }

            if (int.TryParse(_optionRepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 14)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 15));
                // The step is set and committed inside the using block, so it happens before the
                // formula repository is disposed.
                using (FormulaRepository formulaRepo = new FormulaRepository(appContext))
                {
                    formulaRepo.UpdateDBFormulas();
                    _optionRepo.SetFormsOptions(OptionKeys.MigrateStep, "15", true);
                    appContext.Commit();
                }
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 15));
            }

            if (int.TryParse(_optionRepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 15)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 16));
                EntityModelHelper.GetEntityContext(appContext).MigrationDeleteMainInstances();
                _optionRepo.SetFormsOptions(OptionKeys.MigrateStep, "16", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 16));
            }
        }

        /// <summary>
        /// Update DB data for version 10.1.0 to 10.2.0
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionRepo"></param>
        private void UpgradeDBData101_102(FormsConfigContext appContext, OptionRepository _optionRepo, MigrationLogger logger)
        {
            string migrateStep = _optionRepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;

            // Sub-step 16 to 17, like 17 to 18 in the next method, empties session variables and
            // sessions before recording its step.
            if (int.TryParse(migrateStep, out curStep) && curStep == 16)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 17));
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                ent.Database.ExecuteSqlCommand("TRUNCATE TABLE [cf_session_variables]");
                ent.Database.ExecuteSqlCommand("DELETE FROM [cf_sessions]");
                _optionRepo.SetFormsOptions(OptionKeys.MigrateStep, "17", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 17));
            }
        }

        /// <summary>
        /// Update DB data for version 10.2.0 to 10.2.1
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionRepo"></param>
        private void UpgradeDBData102_1021(FormsConfigContext appContext, OptionRepository _optionRepo, MigrationLogger logger)
        {
            string migrateStep = _optionRepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;

            if (int.TryParse(migrateStep, out curStep) && curStep == 17)
            {
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 18));
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                ent.Database.ExecuteSqlCommand("TRUNCATE TABLE [cf_session_variables]");
                ent.Database.ExecuteSqlCommand("DELETE FROM [cf_sessions]");
                _optionRepo.SetFormsOptions(OptionKeys.MigrateStep, "18", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 18));
            }
        }

        /// <summary>
        /// Update DB Data for version 10.3.0 to 10.4.0
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        /// <param name="logger"></param>
        private void UpdateDBData103_104(FormsConfigContext appContext, OptionRepository _optionrepo, MigrationLogger logger)
        {
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            // Stage 18 to 19: updates lookup mappings, then for every user step that is not
            // deleted, in every version of every process, sets AutoOffline, resolves the due-date
            // variable id and defaults ShowDefaultLink to true.
            if (int.TryParse(migrateStep, out curStep) && curStep == 18)
            {
                UpgradeLookUpMapping(appContext);
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 19));
                foreach (var bpl in ent.cf_business_processes.ToList())
                {
                    // Built once per business process on the first step with a due-date variable,
                    // from the active version's datasets keyed by attribute id, and reused for the
                    // rest of that process.
                    Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> visitedVariables = null;
                    var bpEntity = bpl.cf_bp_processes.Where(p => p.is_global == (int)BPVersionStatus.Active).FirstOrDefault();
                    foreach (var processId in bpl.cf_bp_processes)
                    {
                        List<cf_bp_steps> userSteps = cf_bp_steps.GetTaskListNotDeleted(processId, "userTask");
                        foreach (var step in userSteps)
                        {
                            RoutingStep routingStep = new RoutingStep(appContext);
                            try
                            {
                                routingStep.GetDataFromDb(step);
                                UserTask userStep = routingStep.FlowObject as UserTask;

                                if (userStep != null)
                                {
                                    // AutoOffline is true for any auto_offline value other than
                                    // Disabled.
                                    userStep.AutoOffline = (step.auto_offline != (int)BPStepAutoOffline.Disabled);
                                    if (!String.IsNullOrEmpty(userStep.DueDateVariable))
                                    {
                                        if (visitedVariables == null)
                                        {
                                            visitedVariables = new Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>>();
                                            foreach (var ds in bpEntity.cf_bp_dataset.ToList())
                                            {
                                                visitedVariables[ds.attribute_id] = new Tuple<member, cf_bp_dataset, bool, int>(ds.member, ds, false, 0);
                                            }
                                        }
                                        userStep.DueDateVariableId = L4.FixTaskMigrator.FixDueDateVariable(userStep, visitedVariables);
                                    }

                                    if (userStep.EmailNotification != null)
                                    {
                                        // Set default to true if null
                                        if (userStep.EmailNotification.ShowDefaultLink == null)
                                        {
                                            userStep.EmailNotification.ShowDefaultLink = true;
                                        }
                                    }

                                    userStep.UpdateRoutingObjectToDb(step);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures are logged per step and the loop goes on, so the stage
                                // still commits and records step 19.
                                logger.WriteLine($"Error occurred setting ShowDefaultLink or DueDateVariableId in user step '{step.step_id}' in process '{step.process_id}' with error '{ex.Message}'");
                            }
                        }
                    }
                }
                appContext.Commit();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "19", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 19));
            }
        }
        /// <summary>
        /// Update DB Data for version 10.4.0 to 10.4.3
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="_optionrepo"></param>
        /// <param name="logger"></param>
        private void UpdateDBData104_1043(FormsConfigContext appContext, OptionRepository _optionrepo, MigrationLogger logger)
        {
            string migrateStep = _optionrepo.GetFormsOptions(OptionKeys.MigrateStep);
            int curStep = 0;
            // Stage 19 to 20 pulls values out of the stored watermark argument string. E.g.
            // "--javascript-delay 500 --page-size A4" stores 500 as AdditionalWksTimeout and A4 as
            // PagingSize; a part that does not match leaves its option untouched.
            if (int.TryParse(migrateStep, out curStep) && curStep == 19)
            {
                string watermarkJavascriptDelay = _optionrepo.GetFormsOptions(OptionKeys.WatermarkJavascriptDelay);
                if (!string.IsNullOrEmpty(watermarkJavascriptDelay))
                {
                    string watermarkJavascriptDelayValue = "";
                    // \s* also accepts no space, so "--javascript-delay500" matches 500 as well.
                    Match match = (new Regex(@"--javascript-delay\s*(\d+)")).Match(watermarkJavascriptDelay);
                    if (match.Success)
                    {
                        watermarkJavascriptDelayValue = match.Groups[1].Value;
                    }
                    if (!string.IsNullOrEmpty(watermarkJavascriptDelayValue))
                    {
                        _optionrepo.SetFormsOptions(OptionKeys.AdditionalWksTimeout, watermarkJavascriptDelayValue, true);
                    }
                    watermarkJavascriptDelayValue = "";
                    match = (new Regex(@"--page-size\s*([^\s]+)")).Match(watermarkJavascriptDelay);
                    if (match.Success)
                    {
                        watermarkJavascriptDelayValue = match.Groups[1].Value;
                    }
                    if (!string.IsNullOrEmpty(watermarkJavascriptDelayValue))
                    {
                        _optionrepo.SetFormsOptions(OptionKeys.PagingSize, watermarkJavascriptDelayValue, true);
                    }
                }
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 20));
                appContext.Commit();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "20", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 20));
            }
            // Sub-step 20 to 21 seeds HSTS from RedirectToSSL; if RedirectToSSL is missing or
            // empty, both are set to "0".
            if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out curStep) && curStep == 20)
            {
                string redirectAllToSSL = _optionrepo.GetFormsOptions(OptionKeys.RedirectToSSL);
                if (string.IsNullOrEmpty(redirectAllToSSL))
                {
                    _optionrepo.SetFormsOptions(OptionKeys.RedirectToSSL, "0", true);
                    _optionrepo.SetFormsOptions(OptionKeys.HSTS, "0", true);
                }
                else
                {
                    _optionrepo.SetFormsOptions(OptionKeys.HSTS, redirectAllToSSL, true);
                }
                IFormsEntities ent = EntityModelHelper.GetEntityContext(appContext);
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_START, 21));
                appContext.Commit();
                _optionrepo.SetFormsOptions(OptionKeys.MigrateStep, "21", true);
                appContext.Commit();
                logger.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIGRATION_STEP_END, 21));
            }
        }

        /// <summary>
        /// change all HTML in business process javascript steps from text to \r\n to <br>
        /// </summary>
        /// <param name="appContext">FormsEntities</param>
        private void UpgradePMJSON(FormsConfigContext appContext, OptionRepository _optionrepo)
        {
            // Works only on active process versions; a start-event message that already begins
            // with this text is left alone.
            const string formattingError = @"<div ";

            foreach (var bpEntity in EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Where(p => p.is_global == (int)BPVersionStatus.Active))
            {
                // start event
                var startEventEntities = cf_bp_steps.GetMessageStartEventList(bpEntity);
                foreach (var startEventEntity in startEventEntities)
                {
                    RoutingStep sentEventData = new RoutingStep(appContext);
                    sentEventData.GetDataFromDb(startEventEntity);
                    var startEvent = sentEventData.FlowObject as StartEvent;
                    if (startEvent != null)
                    {
                        // Otherwise the message is wrapped in the thank-you template, then
                        // Environment.NewLine and any remaining \n become <br/>; replacing the
                        // full newline first keeps a CRLF pair from producing two tags.
                        if (string.IsNullOrEmpty(startEvent.MsgContent) || !startEvent.MsgContent.StartsWith(formattingError))
                        {
                            startEvent.MsgContent = string.Format(
                                NoTranslate.TMP_THANKYOUTEMPLATE,
                                Resources.STR_THANK_YOU,
                                startEvent.MsgContent ?? string.Empty,
                                Resources.STR_BTN_CLOSE).Replace(Environment.NewLine, "<br/>").Replace("\n", "<br/>");
                            // A message event definition is added when the list is null or empty.
                            if (startEvent.EventDefinitionList == null)
                            {
                                startEvent.EventDefinitionList = new List<EventDefinition>();
                            }

                            if (startEvent.EventDefinitionList.Count == 0)
                            {
                                startEvent.EventDefinitionList.Add(new MessageEventDefinition());
                            }
                            startEvent.UpdateRoutingObjectToDb(startEventEntity);
                        }
                    }
                }

                // User Steps
                var userStepEntities = cf_bp_steps.GetTaskList(bpEntity, "userTask");
                foreach (var userStepEntity in userStepEntities)
                {
                    RoutingStep getStepData = new RoutingStep(appContext);
                    getStepData.GetDataFromDb(userStepEntity);
                    var userStep = getStepData.FlowObject as UserTask;
                    if (userStep != null)
                    {
                        // User-task email bodies get the same line-break conversion; steps with no
                        // email or an empty body are not saved.
                        if (userStep.EmailNotification != null && !string.IsNullOrEmpty(userStep.EmailNotification.EmailBody))
                        {
                            userStep.EmailNotification.EmailBody = userStep.EmailNotification.EmailBody.Replace(Environment.NewLine, "<br/>").Replace("\n", "<br/>");
                            userStep.UpdateRoutingObjectToDb(userStepEntity);
                        }
                    }
                }

                // Service Task
                var serviceStepEntities = cf_bp_steps.GetTaskList(bpEntity, "serviceTask")
                    .Where(s => s.step_sub_type == "email").ToList();
                // Only service tasks of sub-type email are considered, and only those whose
                // service is an EmailService with a non-empty body are saved.
                foreach (var serviceStepEntity in serviceStepEntities)
                {
                    RoutingStep sentEventData = new RoutingStep(appContext);
                    sentEventData.GetDataFromDb(serviceStepEntity);
                    var serviceStep = sentEventData.FlowObject as ServiceTask;
                    if (serviceStep != null)
                    {
                        var emailService = serviceStep.Service as EmailService;
                        if (emailService != null && !string.IsNullOrEmpty(emailService.EmailBody))
                        {
                            emailService.EmailBody = emailService.EmailBody.Replace(Environment.NewLine, "<br/>").Replace("\n", "<br/>");
                            serviceStep.UpdateRoutingObjectToDb(serviceStepEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// change all HTML email templates from text to \r\n to <br>
        /// </summary>
        /// <param name="appContext">FormsEntities</param>
        private void UpgradeEmailTemp(FormsConfigContext appContext)
        {
            // A template body that parses as XML is kept; a body that fails to parse has its line
            // breaks replaced with <br>. The caller commits the changes.
            var emailTemplates = EntityModelHelper.GetEntityContext(appContext).cf_templates.ToList();
            foreach (var emailTemplate in emailTemplates)
            {
                try
                {
                    XDocument.Parse(emailTemplate.body);
                }
                catch (Exception)
                {
                    emailTemplate.body = emailTemplate.body.Replace(Environment.NewLine, "<br>").Replace("\n", "<br>");
                }
            }
        }

        /// <summary>
        /// change form host in cf_options
        /// </summary>
        /// <param name="appContext">FormsEntities</param>
        private void UpgradeFormsHost(FormsConfigContext appContext, OptionRepository _optionrepo, string FormsHost)
        {
            // Writes the given host name as the FormsHost option; appContext is not used.
            _optionrepo.SetFormsOptions(OptionKeys.FormsHost, FormsHost, false);
        }

        /// <summary>
        /// Upgrade symbolic LookUp Mapping to actual form name.
        /// </summary>
        /// <param name="appContext">FormsEntities</param>
        private void UpgradeLookUpMapping(FormsConfigContext appContext)
        {
            cf_external_datasources.AddMissingMappingWithBusinessProcess(appContext);
        }
        #endregion
        /// <summary>
        /// Get the latest database information. The information should be reloaded from config file.
        /// </summary>
        /// <returns>The latest database information.</returns>
        public DatabaseInfo GetDatabaseInfo()
        {
            // Reloads under the lock and returns a new object, never the cache itself. A stored
            // password comes back as DummyPassword, which the copy constructor maps back to the
            // real password when it is submitted unchanged.
            lock (CachedInfo)
            {
                ReloadCache();

                return
                    new DatabaseInfo
                    {
                        DbmsType = CachedInfo.DbmsType,
                        ServerName = CachedInfo.ServerName,
                        OracleODBCDriver = CachedInfo.OracleODBCDriver,
                        AuthType = CachedInfo.AuthType,
                        DataBase = CachedInfo.DataBase,
                        UserName = CachedInfo.UserName,
                        Password = string.IsNullOrEmpty(CachedInfo.Password) ? String.Empty : DummyPassword,
                        NeedWizard = CachedInfo.NeedWizard,
                        needUpgradeStep = CachedInfo.needUpgradeStep,
                        versionTooHigh = CachedInfo.versionTooHigh,
                        needUpgradePassword = CachedInfo.needUpgradePassword,
                        needMigrateStep = CachedInfo.needMigrateStep,
                        UpgradeType = CachedInfo.UpgradeType,
                        NeedRestartRoutingService = CachedInfo.NeedRestartRoutingService,
                        ErrorMsg = CachedInfo.ErrorMsg
                    };
            }
        }

        /// <summary>
        /// Save the database information to config file if the database is newly created or exists.
        /// </summary>
        /// <returns>DB existed and saved, or DB not existed and saved</returns>
        public DBSaveType SaveDatabaseInfo()
        {
            // Returns UnchangedSaved at once when the entity string equals the cached one and the
            // database exists. Otherwise it may create the database, enables snapshot isolation,
            // may create the forms schema, refreshes the upgrade flags, writes the config files
            // and copies everything into the cache.
            lock (CachedInfo)
            {
                // Starts at ExistNotSaved and changes to NonExist or SchemaNonExist when the
                // database or schema is created here; only the starting value maps to
                // UnchangedSaved at the end.
                DBStatus cachedStatus = DBStatus.ExistNotSaved;
                var dataHelper = new DatabaseHelper(DataBase, DbmsType);

                using (SqlConnection connection = new SqlConnection(ConnectionString()))
                {
                    connection.Open();
                    dataHelper.EnforceDBVersionRequirements(connection);
                    bool dbExist = dataHelper.DatabaseExists(connection);

                    // If there is no change, return saved without change.
                    if (this.SameWithCachedInfo() && dbExist)
                    {
                        return DBSaveType.UnchangedSaved;
                    }

                    if (dbExist == false)
                    {
                        cachedStatus = DBStatus.NonExist;
                        dataHelper.CreateDB(connection);
                    }

                    // All connection pools are cleared before the following connections, which
                    // name the database, are opened.
                    SqlConnection.ClearAllPools();
                }

                // Enable IsolationSnapshot.
                using (SqlConnection connection = new SqlConnection(ConnectionStringWithDatabase(DataBase)))
                {
                    connection.Open();

                    // Snapshot isolation is switched on only when it is not already enabled.
                    if (!dataHelper.IsolationSnapshotEnabled(connection))
                    {
                        dataHelper.EnableIsolationSnapshot(connection);
                    }
                }

                // Check forms schema exist and set cached info accordingly.
                using (SqlConnection connection = new SqlConnection(ConnectionStringWithDatabase(DataBase)))
                {
                    connection.Open();
                    if (!dataHelper.FormsSchemaExists(connection))
                    {
                        // As in GetDbStatus, a missing forms schema is created only when no schema
                        // named after the user exists; otherwise the save throws before any config
                        // file is touched.
                        if (!dataHelper.SchemaExists(connection, UserName))
                        {
                            cachedStatus = DBStatus.SchemaNonExist;
                            dataHelper.CreateSchema(connection, SchemaFolder);
                        }
                        else
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SQLCONFIG_NEWUSERNAME);
                        }
                    }
                }

                // This is the instance's own entity string, set by the copy constructor; on an
                // object built with an initializer it is null and the flag refresh is skipped.
                if (!string.IsNullOrEmpty(EntityConnectionString))
                {
                    try
                    {
                        // Flags follow the same rules as ReloadCache, but are read through the
                        // option repository on the database just checked.
                        OptionRepository _optionrepo = new OptionRepository(new FormsConfigContext(EntityConnectionString));

                        if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.SchemaUpdateStep), out int strValue))
                        {
                            needUpgradeStep = (strValue < InstallProperty.SchemaUpgradeStep);
                            versionTooHigh = (strValue > InstallProperty.SchemaUpgradeStep);
                        }
                        else
                        {
                            needUpgradeStep = true;
                        }

                        if (int.TryParse(_optionrepo.GetFormsOptions(OptionKeys.MigrateStep), out int migrateStep))
                        {
                            needMigrateStep = (migrateStep < InstallProperty.MigrateStep);
                        }
                        else
                        {
                            needMigrateStep = true;
                        }

                        needUpgradePassword = string.IsNullOrEmpty(_optionrepo.GetFormsOptions(OptionKeys.IsAllPasswordEncrypted));
                    }
                    catch
                    {
                        // If the options cannot be read, the cache is marked as version too high
                        // with every upgrade flag off.
                        CachedInfo.versionTooHigh = true;
                        CachedInfo.needUpgradeStep = false;
                        CachedInfo.needMigrateStep = false;
                        CachedInfo.needUpgradePassword = false;
                    }
                }

                // NeedWizard is set when the server or database name differs from the previously
                // saved ones.
                NeedWizard = ServerName != CachedInfo.ServerName || DataBase != CachedInfo.DataBase;
                // Config files are written before the cache is updated, so if writing fails and
                // the files are restored, the cache still holds the old settings.
                UpdateConnStrInConfigFile();

                CachedInfo.EntityConnectionString = EntityConnectionString;
                CachedInfo.SQLConnectionString = SQLConnectionString;
                CachedInfo.DbmsType = DbmsType;
                CachedInfo.ServerName = ServerName;
                CachedInfo.OracleODBCDriver = OracleODBCDriver;
                CachedInfo.AuthType = AuthType;
                CachedInfo.DataBase = DataBase;
                CachedInfo.UserName = UserName;
                CachedInfo.Password = Password;
                CachedInfo.NeedWizard = NeedWizard;
                CachedInfo.needUpgradeStep = needUpgradeStep;
                CachedInfo.versionTooHigh = versionTooHigh;
                CachedInfo.needMigrateStep = needMigrateStep;
                CachedInfo.needUpgradePassword = needUpgradePassword;
                CachedInfo.ErrorMsg = null;

                // E.g. with the database and schema both already present, ExistNotSaved gives
                // UnchangedSaved; a newly created database or schema gives NonExistSaved.
                return cachedStatus == DBStatus.ExistNotSaved ? DBSaveType.UnchangedSaved : DBSaveType.NonExistSaved;
            }
        }
    }
}
