/*
 * Creates, inspects and upgrades a Forms database, and every public method branches on the DBMS
 * type given to the constructor. Schema creation on SQL Server runs the batches of sql_schema.sql
 * and then the install seed, all in one transaction. On MariaDB it runs schema.sql in two parts
 * with the install seed between them. A SQL Server upgrade reads a fixed list of upgrade scripts
 * line by line: GetCurrentStep picks out each step's header line, and GetExecuteScriptBatch pulls
 * the rest of that step from the same reader, so the two methods share one read position. The only
 * shared state is the database name and the DBMS type, and neither changes after construction.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
// The connections reach MariaDB, which stands in for SQL Server here; the SQL Server statements stay as written.
using SqlConnection = MySql.Data.MySqlClient.MySqlConnection;
using SqlCommand = MySql.Data.MySqlClient.MySqlCommand;
using SqlDataReader = MySql.Data.MySqlClient.MySqlDataReader;
using SqlTransaction = MySql.Data.MySqlClient.MySqlTransaction;
namespace FormsConfig.Util
{
    class DatabaseHelper
    {
        /// <summary>
        /// FormsSchemaExists compares the cf_options UUID row to this value, case-sensitively,
        /// before it accepts a database as a Forms schema.
        /// </summary>
        private const string UUID = "BBF78DF1-79D2-4CBE-BEDF-CC36925AF1A6";
        /// <summary>
        /// According to Microsoft, SQL server 2005 compatibility level is not fully supported
        /// https://technet.microsoft.com/en-us/library/bb510680.aspx
        /// </summary>
        static readonly Version MinVersion = new Version(10, 0);

        /// <summary>
        /// Used only by the methods that name a database on the server. The schema methods work on
        /// whatever database the connection has selected.
        /// </summary>
        string dbName = string.Empty;
        Infrastructure.DBMSType dbType = Infrastructure.DBMSType.MsSql;

        /// <summary>
        /// Both values are kept for the life of the helper. dbType picks the SQL dialect in every
        /// method below.
        /// </summary>
        public DatabaseHelper(string dbName, Infrastructure.DBMSType dbType)
        {
            this.dbName = dbName;
            this.dbType = dbType;
        }

        /// <summary>
        /// On SQL Server, any line whose first two characters are GO in any case ends a batch, so
        /// "go" and "GO -- end" both count. On Oracle, only a line that is exactly "/" ends a
        /// batch. Every other type has no terminator, so each line joins the batch.
        /// </summary>
        private bool IsBatchTerminator(string line)
        {
            if (this.dbType == Infrastructure.DBMSType.MsSql)
                return String.Compare("GO", 0, line, 0, 2, true) == 0;
            else if (this.dbType == Infrastructure.DBMSType.Oracle)
                return line == "/";
            return false;
        }

        /// <summary>
        /// Both GetServerList and EnforceDBVersionRequirements use the MinVersion threshold of
        /// 10.0. For example, "10.50.1600.1" passes and "9.00.5000.00" fails. A malformed string
        /// makes the Version constructor throw.
        /// </summary>
        private bool IsNotLessThanSqlServer2008(string versionStr)
        {
            return new Version(versionStr) >= MinVersion;
        }

        /// <summary>
        /// Oracle is reported as existing without a query. MariaDB counts the matching rows in
        /// information_schema. Every other type counts the rows in master..sysdatabases and returns
        /// false if no row is read.
        /// </summary>
        public bool DatabaseExists(SqlConnection conn)
        {
            if (this.dbType == Infrastructure.DBMSType.Oracle)
                return true;
            if (this.dbType == Infrastructure.DBMSType.MariaDB)
            {
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @Name", conn))
                {
                    cmd.Parameters.AddWithValue("@Name", this.dbName);
                    // COUNT(*) is converted to Int64 before the compare, so the provider's numeric
                    // type for the count does not matter.
                    return Convert.ToInt64(cmd.ExecuteScalar()) != 0;
                }
            }
            using (SqlCommand cmd = new SqlCommand("SELECT count(*) from master..sysdatabases where name = @Name", conn)) {
                cmd.Parameters.AddWithValue("@Name", this.dbName);
                using (SqlDataReader r = cmd.ExecuteReader()) {
                    if (r.Read())
                        return (r.GetInt32(0) != 0);
                }
            }

            return false;
        }

        /// <summary>
        /// Only step 343 gets an unlimited command timeout. UpgradeDBSchema gives every other step
        /// the configured timeout.
        /// </summary>
        public bool IgnoreTimeoutStep(int step)
        {
            if(step == 343)
            {
                return true;
            }

            return false; 
        }

        /// <summary>
        /// Returns the step number from an upgrade header line, or null for any other line. For
        /// "... CAST(optionvalue AS int) = 120", group 1 is 120 and group 2 is empty, so the result
        /// is 120. If the line also has "... &lt; 125", group 3 is 125 and the result is 124. The
        /// lower bound is then not used.
        /// </summary>
        public int? GetCurrentStep(string line)
        {
            // microsoft SQL Server upgrade debugging:
            //   Starting from V 8.5, all dbupgrade statements use UPDATE or IF statement on table [cf_options]
            //   and with exact UpdateStep number. 
            Regex regex_upg = new Regex(@"\[?cf_options\]?.+" +
                                        @"where.+" +
                                        @"optionname.?=.?'UpgradeStep'.+" +
                                        @"AND.+" +
                                        @"optionvalue.+" +
                                        @"IS.+NOT.+" +
                                        @"NULL.+" +
                                        @"AND.+" +
                                        @"ISNUMERIC\(optionvalue\)\s?=\s?1.+" +
                                        @"AND.+" +
                                        @"CAST\(optionvalue AS int\)\s?>?=\s?(\d+)" +
                                        @"(.+<\s?(\d+))?", RegexOptions.IgnoreCase);

            Match matches = regex_upg.Match(line);
            if (matches.Success)
            {
                int optionvalue = 0;
                // Group 1 holds digits only, so TryParse can fail only when the number is too
                // large for an int. In that case the method returns null.
                if (Int32.TryParse(matches.Groups[1].Value, out optionvalue))
                {
                    if(matches.Groups[2].Length > 0)
                    {
                        return Int32.Parse(matches.Groups[3].Value) - 1;
                    }
                    return optionvalue;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads from the caller's reader, so the caller resumes after the last line read here.
        /// Terminator lines are dropped, and every other line is kept, COMMIT included. Reading
        /// stops at a COMMIT line that is directly followed by END, or at the end of the stream.
        /// </summary>
        public string GetExecuteScriptBatch(StreamReader sr)
        {
            // added to avoid potential error
            int maxLength = 512 * 1024; // 512kb
            // Length is the size of the whole stream, not of the part still to be read. A script
            // over 512 KB therefore throws on the first call.
            if (sr.BaseStream.Length > maxLength)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidFormDefinitionLength, maxLength);
            }

            string line;
            StringBuilder sb = new StringBuilder();
            while ((line = sr.ReadLine()) != null)
            {
                if (!this.IsBatchTerminator(line))
                {
                    sb.Append(line).Append("\n");
                }
                // a batch ends with "COMMIT" followed by "END"
                if (line.Equals("COMMIT", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The line after COMMIT is appended as read, without the terminator check. At
                    // the end of the stream it appends an empty line.
                    sb.Append(line = sr.ReadLine()).Append("\n");
                    if (line != null && line.Equals("END", StringComparison.InvariantCultureIgnoreCase))
                    {
                        break;
                    }
                }

            }
            return sb.ToString();
        }

        /// <summary>
        /// Only SQL Server, SQL Express and MariaDB create anything; for other types the call does
        /// nothing. On SQL Server the name goes in as a parameter, and QUOTENAME brackets it inside
        /// the dynamic statement.
        /// </summary>
        public void CreateDB(SqlConnection conn) 
        {
            if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress)
            { 
                using (SqlCommand dbCmd = conn.CreateCommand())
                {
                    // The value is in seconds, so 1800 allows up to 30 minutes for the CREATE
                    // DATABASE.
                    dbCmd.CommandTimeout = 1800;
                    // use QUOTENAME to quote the database name
                    dbCmd.CommandText =
                        "DECLARE @DSQL nvarchar(500); " +
                        // the correct collation needed for non-English version of SQL server with CI and AS
                        "SET @DSQL = N'CREATE DATABASE ' + QUOTENAME(@dbName) + N'COLLATE SQL_Latin1_General_CP1_CI_AS\n'; " +
                        "EXEC sp_executesql @DSQL;";
                    dbCmd.Parameters.AddWithValue("@dbName", dbName);

                    dbCmd.ExecuteNonQuery();
                }
            }
            else if (this.dbType == Infrastructure.DBMSType.MariaDB)
            {
                using (SqlCommand dbCmd = conn.CreateCommand())
                {
                    // A database name is an identifier, quoted as MariaDB quotes one.
                    dbCmd.CommandText = "CREATE DATABASE " + QuoteIdentifier(dbName) + " CHARACTER SET utf8mb4";
                    dbCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Wraps the name in backticks and doubles any backtick inside it, so a`b becomes `a``b`.
        /// </summary>
        private static string QuoteIdentifier(string name) => "`" + name.Replace("`", "``") + "`";

        /// <summary>
        /// On SQL Server, snapshot_isolation_state 1 means ON. If no row matches the name,
        /// ExecuteScalar returns null and Convert.ToInt32 turns it into 0, which gives false.
        /// </summary>
        public bool IsolationSnapshotEnabled(SqlConnection conn)
        {
            if (this.dbType != Infrastructure.DBMSType.MsSql && this.dbType != Infrastructure.DBMSType.SQLExpress)
            {
                // MariaDB's InnoDB reads a consistent snapshot without a database setting.
                return true;
            }
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT snapshot_isolation_state FROM sys.databases WHERE name = @dbName";
                cmd.Parameters.AddWithValue("@dbName", dbName);
                return Convert.ToInt32(cmd.ExecuteScalar()) == 1;
            }
        }

        /// <summary>
        /// The statement has no type check of its own. ALTER DATABASE ... SET
        /// ALLOW_SNAPSHOT_ISOLATION is SQL Server syntax.
        /// </summary>
        public void EnableIsolationSnapshot(SqlConnection conn)
        {
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                    "DECLARE @DSQL nvarchar(500); " +
                    "SET @DSQL = N'ALTER DATABASE ' + QUOTENAME(@dbName) + N' SET ALLOW_SNAPSHOT_ISOLATION ON'; " +
                    "EXEC sp_executesql @DSQL;";
                cmd.Parameters.AddWithValue("@dbName", dbName);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// On the SQL Server path, every batch and the seed run in one transaction, so a failure at
        /// any step undoes all of them.
        /// </summary>
        public void CreateSchema(SqlConnection conn, string schemaFolder)
        {
            if (this.dbType == Infrastructure.DBMSType.MariaDB)
            {
                CreateMariaDBSchema(conn, schemaFolder);
                return;
            }
            // Reading the whole script into a string would consume lots of memory, so a file stream is used.

            using (StreamReader sr = new StreamReader(Path.Combine(schemaFolder, "sql_schema.sql"))) {
                // added to avoid potential error
                int maxLength = 512*1024; // 512kb
                if(sr.BaseStream.Length > maxLength)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidFormDefinitionLength, maxLength);
                }

                using (SqlCommand cmd = conn.CreateCommand()) {
                    using (SqlTransaction trans = conn.BeginTransaction()) {
                        cmd.Transaction = trans;
                        try {
                            string line;
                            string batchStatements = "";
                            // Lines build up until a terminator line, and then the batch built so
                            // far is executed. For example, "CREATE TABLE a ...", "GO" runs the
                            // CREATE as one command.
                            while ((line = sr.ReadLine()) != null) {
                                if (this.IsBatchTerminator(line)) {
                                    cmd.CommandText = batchStatements;
                                    cmd.ExecuteNonQuery();
                                    batchStatements = "";
                                }
                                else {
                                    batchStatements += line;
                                    batchStatements += "\n";
                                }
                            }
                            // Runs the text left after the last terminator, unless it is only
                            // whitespace.
                            if (batchStatements.Trim().Length > 0) {
                                cmd.CommandText = batchStatements;
                                cmd.ExecuteNonQuery();
                            }
                            // also write the initial data
                            cmd.CommandText = Infrastructure.DBRawData.RawData;
                            // HttpContext.Current must hold a request. The seed's @hostname
                            // becomes the request's host with https forced plus "/Forms". An
                            // exception here is caught below like any other failure.
                            String hostForceHttps = Obnevio.Forms.CommonUtils.DnsUtil.GetHostForceHttps(HttpContext.Current.Request) + "/Forms";
                            cmd.Parameters.AddWithValue("@hostname", hostForceHttps);
                            cmd.ExecuteNonQuery();

                            trans.Commit();
                        }
                        catch (Exception ex) {
                            // If the rollback also fails, the error reports both exceptions.
                            // Otherwise only the first exception is wrapped.
                            try {
                                trans.Rollback();
                            }
                            catch (Exception ex2) {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.SchemaCreationAndRollBackFails, ex.GetType(), ex.Message, ex2.GetType(), ex2.Message);
                            }
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.SchemaCreationFails, ex.GetType(), ex.Message);
                        }
                    }
                }
            }
                   
        }


        /// <summary>
        /// MariaDB: runs the schema script (schema.sql: tables, views, functions, procedures), then the install seed
        /// (DBRawData, its tables and columns quoted as MariaDB quotes them, the identity switches left out), then
        /// the schema script's own seed rows, which add only what the install seed lacks.
        /// </summary>
        private void CreateMariaDBSchema(SqlConnection conn, string schemaFolder)
        {
            // The script is split at the first occurrence of this marker, matched ordinally.
            // Without the marker, the whole script runs as schema and no second part runs.
            const string seedMarker = "-- Seed rows";
            string script = File.ReadAllText(Path.Combine(schemaFolder, "schema.sql"));
            int seedStart = script.IndexOf(seedMarker, StringComparison.Ordinal);
            new MySql.Data.MySqlClient.MySqlScript(conn, seedStart < 0 ? script : script.Substring(0, seedStart)).Execute();

            using (SqlCommand cmd = conn.CreateCommand())
            {
                // The session keeps only these two modes. NO_BACKSLASH_ESCAPES keeps backslashes
                // in the seed literals as plain characters. NO_AUTO_VALUE_ON_ZERO stores an
                // explicit 0 in an auto-increment column instead of generating a new value.
                cmd.CommandText = "SET SESSION sql_mode = 'NO_BACKSLASH_ESCAPES,NO_AUTO_VALUE_ON_ZERO'";
                cmd.ExecuteNonQuery();
                String hostForceHttps = Obnevio.Forms.CommonUtils.DnsUtil.GetHostForceHttps(HttpContext.Current.Request) + "/Forms";
                // The parameter is added once and reused by every seed statement that runs on this
                // command.
                cmd.Parameters.AddWithValue("@hostname", hostForceHttps);
                // Each seed line is run as a separate statement. Every line that is not blank and
                // not SET IDENTITY_INSERT must contain " VALUES", or Substring throws on the index
                // of -1.
                foreach (string line in Infrastructure.DBRawData.RawData.Split('\n').Select(l => l.Trim()))
                {
                    if (line.Length == 0 || line.StartsWith("SET IDENTITY_INSERT", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    int values = line.IndexOf(" VALUES", StringComparison.OrdinalIgnoreCase);
                    // Only the text before VALUES is rewritten, so literals stay untouched. For
                    // example, "INSERT INTO [dbo].[cf_options] ([optionname]) VALUES ('x')"
                    // becomes "INSERT INTO `cf_options` (`optionname`) VALUES ('x')". Bracketed
                    // names that contain non-word characters stay bracketed.
                    string head = Regex.Replace(line.Substring(0, values).Replace("[dbo].", string.Empty), @"\[(\w+)\]", "`$1`");
                    cmd.CommandText = head + line.Substring(values);
                    cmd.ExecuteNonQuery();
                }
            }

            if (seedStart >= 0)
            {
                // The second part starts at the marker line itself, so it begins with that
                // comment.
                new MySql.Data.MySqlClient.MySqlScript(conn, script.Substring(seedStart)).Execute();
            }
        }

        /// <summary>
        /// The return value tells whether the type has an upgrade path: true for MariaDB and SQL
        /// Server, false for the rest. On MariaDB, curStep is not used. The whole schema.sql, seed
        /// part included, runs again, and SchemaUpdateStep is set to the install step.
        /// </summary>
        public bool UpgradeDBSchema(SqlConnection conn, string schemFolder, int curStep)
        {
            if (this.dbType == Infrastructure.DBMSType.MariaDB)
            {
                // MariaDB has one schema script, which creates what is missing: it is run again, and the schema step set.
                new MySql.Data.MySqlClient.MySqlScript(conn, File.ReadAllText(Path.Combine(schemFolder, "schema.sql"))).Execute();
                using (SqlCommand cmd = new SqlCommand("UPDATE cf_options SET optionvalue = @step WHERE optionname = 'SchemaUpdateStep'", conn))
                {
                    cmd.Parameters.AddWithValue("@step", Obnevio.Forms.CommonUtils.InstallProperty.SchemaUpgradeStep.ToString());
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            // Oracle DB not a DB to upgrade for forms currently
            if (this.dbType != Infrastructure.DBMSType.MsSql && this.dbType != Infrastructure.DBMSType.SQLExpress)
            {
                return false;
            }

            List<string> fileNames = new List<string>();
            // the first one from cfmigration from 8.5.x
            fileNames.Add("mssql_upg0.sql");

            // 9.1.x addon
            fileNames.Add("mssql_upg91_92.sql");
            // 9.2.x addon
            fileNames.Add("mssql_upg92_93.sql");
            // 9.3.x addon
            fileNames.Add("mssql_upg93_100.sql");
            // 10.0.x addon
            fileNames.Add("mssql_upg100_101.sql");
            fileNames.Add("mssql_upg101_102.sql");
            fileNames.Add("mssql_upg102_103.sql");
            fileNames.Add("mssql_upg103_104.sql");

            // The scripts are read in list order. Within each file, a header runs only if its step
            // is at or above curStep at that moment.
            foreach (string fileName in fileNames)
            {
                using (StreamReader sr = new StreamReader(Path.Combine(schemFolder, fileName)))
                {
                    // added to avoid potential error
                    int maxLength = 512 * 1024; // 512kb
                    if (sr.BaseStream.Length > maxLength)
                    {
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidFormDefinitionLength, maxLength);
                    }

                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        // With XACT_ABORT ON, SQL Server rolls back the whole transaction on a
                        // runtime error instead of going on to the next statement.
                        cmd.CommandText = "SET XACT_ABORT ON";
                        cmd.ExecuteNonQuery();

                        // default time-out is hardcoring 30 seconds, which is not enough for certain upgrade schema
                        // change the timeout period to be 30 mins
                        // Also, we allow database administrator to adjust the upgrade timeout
                        int seconds = Math.Max(1800, cmd.CommandTimeout);
                        // A parsable value replaces the default even when it is lower than 1800.
                        // For example, "600" gives 600 seconds. If no row matches, or the value
                        // does not parse, the default stays.
                        cmd.CommandText = "Select optionvalue from dbo.cf_options where optionname = 'SQLUpgradeCommandTimeout'";
                        object tmp = cmd.ExecuteScalar();
                        if (tmp != null)
                        {
                            int parsedSeconds;
                            if (Int32.TryParse(tmp.ToString(), out parsedSeconds))
                            {
                                seconds = parsedSeconds;
                            }
                        }
                        cmd.CommandTimeout = seconds;

                        string line;
                        // Header lines below curStep are skipped. The body lines of that step are
                        // then read here one at a time, match no header, and are not executed.
                        while ((line = sr.ReadLine()) != null)
                        {
                            int? step = GetCurrentStep(line);
                            if (step != null)
                            {
                                // we won't run all line when already upgraded
                                if (step >= curStep) 
                                {
                                    // newly added code for some steps which takes longer than 5 mins
                                    if (IgnoreTimeoutStep((int)step))
                                    {
                                        cmd.CommandTimeout = 0; // infinity
                                    }
                                    else
                                    {
                                        cmd.CommandTimeout = seconds;
                                    }
                                    // The header line and the rest of its step are sent as one
                                    // command.
                                    cmd.CommandText = line + "\n" + this.GetExecuteScriptBatch(sr);
                                    // A result of -1 is treated as a rolled-back step and stops
                                    // the upgrade with DatabaseRollback.
                                    if (cmd.ExecuteNonQuery() == -1)
                                    {
                                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DatabaseRollback);
                                    }
                                    // curStep moves to one past the step that just ran, not to the
                                    // next header. After step 120, curStep is 121 even if the next
                                    // header is 125.
                                    curStep = (int)(++step);
                                    if (curStep == Obnevio.Forms.CommonUtils.InstallProperty.SchemaUpgradeStep)
                                    {
                                        // This break leaves only the current file's loop. The
                                        // files after it are still opened and read.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                } 
            }
            return true;
        }

        /// <summary>
        /// For SQL Server, servers that report no version, or a version below 10.0, are left out. A
        /// named instance is listed as "HOST\INSTANCE". Types other than SQL Server and MariaDB get
        /// an empty list.
        /// </summary>
        public List<String> GetServerList()
        {
            List<String> srvList = new List<String>();

            // WARNING: This is a very time consuming operation (might take about 10 ~ 30 secs depends on number of SQL servers in your network)
            if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress) {
                foreach(DataRow rw in System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources().Rows) {
                    string version = rw["Version"].ToString();
                    if (!String.IsNullOrEmpty(version) && IsNotLessThanSqlServer2008(version)) {
                        string srv = rw["ServerName"].ToString();
			            string instName = rw["InstanceName"].ToString();
			            if (!String.IsNullOrEmpty(instName))
				            srv = srv + "\\" + instName;
					    srvList.Add(srv);
                    }   
                }               
            }
            else if (this.dbType == Infrastructure.DBMSType.MariaDB)
            {
                // MariaDB servers don't announce themselves on the network: this machine's server is offered.
                srvList.Add("127.0.0.1");
            }
            return srvList;
        }

        /// <summary>
        /// The system databases are left out of the list. Types other than SQL Server and MariaDB
        /// get an empty list.
        /// </summary>
        public List<String> GetDataBaseList(SqlConnection conn)
        {
            List<String> dbList = new List<string>();            
            using (SqlCommand cmd = conn.CreateCommand()) 
            { 
                if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress)
                {
                    List<string> FilteredList = new List<string>
                    {
                        "master",
                        "model",
                        "msdb",
                        "tempdb"
                    };
                    cmd.CommandText = "select name from master..sysdatabases";
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string dbName = reader["name"].ToString();
                            if (!FilteredList.Contains(dbName))
                            {
                                dbList.Add(dbName);
                            }
                        }
                        reader.Close();
                    }
                } 
                else if (this.dbType == Infrastructure.DBMSType.MariaDB)
                {
                    // CONVERT makes the column a utf8mb4 string, so GetString can read it.
                    cmd.CommandText = "SELECT CONVERT(SCHEMA_NAME USING utf8mb4) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME NOT IN ('information_schema', 'mysql', 'performance_schema', 'sys')";
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            dbList.Add(reader.GetString(0));
                        }
                    }
                }
            }
            return dbList;
        }

        /// <summary>
        /// Reads only the first row. If a query error occurs, for example because the cf_options
        /// table is missing, the catch below leaves the result false.
        /// </summary>
        public bool FormsSchemaExists(SqlConnection conn)
        {
            // required option: uuid in cf_options
            using (SqlCommand cmd=conn.CreateCommand())
            { 
                if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress) {
                    cmd.CommandText = "select [optionvalue] from [dbo].[cf_options] where [optionname] = 'uuid' or [optionname] = 'UUID'";
                }
                else if (this.dbType == Infrastructure.DBMSType.MariaDB)
                {
                    cmd.CommandText = "SELECT optionvalue FROM cf_options WHERE optionname = 'UUID'";
                }

                bool uuidCorrect = false;

                try
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The comparison is ordinal and case-sensitive, although the SQL
                            // Server query accepts both spellings of the option name.
                            uuidCorrect = reader["optionvalue"].ToString().Equals(UUID);
                        }
                        reader.Close();
                    }
                } catch { }

                return uuidCorrect;
            }
        }

        /// <summary>
        /// Counts tables in the connection's current database on SQL Server and MariaDB. Every
        /// other type counts the tables owned by the upper-cased userName. A count above zero means
        /// that schema objects exist.
        /// </summary>
        public bool SchemaExists(SqlConnection conn, string userName) 
        {
            using (SqlCommand cmd = conn.CreateCommand()) {
                if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress) {
                    cmd.CommandText = "SELECT COUNT(*) FROM sysobjects Where xType= 'U'";
                } else if (this.dbType == Infrastructure.DBMSType.MariaDB) {
                    cmd.CommandText = "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()";
                } else {
                    cmd.Parameters.AddWithValue("@userName", userName.ToUpper());
                    cmd.CommandText = "SELECT count(*) from ALL_TABLES where OWNER=@userName";
                }

                object result = cmd.ExecuteScalar();
                // The DBNull check covers a scalar with no value. For example, a null DATABASE()
                // on MariaDB gives a count of 0, which returns false.
                return (result != System.DBNull.Value && System.Convert.ToInt32(result) > 0);
            }
        }

        /// <summary>
        /// Only SQL Server and SQL Express are checked. For example, a productversion of
        /// "15.0.2000.5" passes, and "9.00.5000.00" throws DatabaseVersionIncompatible.
        /// </summary>
        public void EnforceDBVersionRequirements(SqlConnection conn)
        {
            if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress)
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT SERVERPROPERTY('productversion')";
                    Version verNumber = new Version(cmd.ExecuteScalar().ToString());
                    if (verNumber < MinVersion)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.DatabaseVersionIncompatible);
                    }
                }
            }
        }
    }
}
