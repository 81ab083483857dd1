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
namespace FormsConfig.Util
{
    class DatabaseHelper
    {
        private const string UUID = "BBF78DF1-79D2-4CBE-BEDF-CC36925AF1A6";
        /// <summary>
        /// According to Microsoft, SQL server 2005 compatibility level is not fully supported
        /// https://technet.microsoft.com/en-us/library/bb510680.aspx
        /// </summary>
        static readonly Version MinVersion = new Version(10, 0);

        string dbName = string.Empty;
        Infrastructure.DBMSType dbType = Infrastructure.DBMSType.MsSql;

        public DatabaseHelper(string dbName, Infrastructure.DBMSType dbType)
        {
            this.dbName = dbName;
            this.dbType = dbType;
        }

        private bool IsBatchTerminator(string line)
        {
            if (this.dbType == Infrastructure.DBMSType.MsSql)
                return String.Compare("GO", 0, line, 0, 2, true) == 0;
            else if (this.dbType == Infrastructure.DBMSType.Oracle)
                return line == "/";
            return false;
        }

        private bool IsNotLessThanSqlServer2008(string versionStr)
        {
            return new Version(versionStr) >= MinVersion;
        }

        public bool DatabaseExists(SqlConnection conn)
        {
            if (this.dbType == Infrastructure.DBMSType.Oracle)
                return true;
            using (SqlCommand cmd = new SqlCommand("SELECT count(*) from master..sysdatabases where name = @Name", conn)) {
                cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
                cmd.Parameters["@Name"].Value = this.dbName;
                using (SqlDataReader r = cmd.ExecuteReader()) {
                    if (r.Read())
                        return (r.GetInt32(0) != 0);
                }
            }

            return false;
        }

        public bool IgnoreTimeoutStep(int step)
        {
            if(step == 343)
            {
                return true;
            }

            return false; 
        }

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

        public string GetExecuteScriptBatch(StreamReader sr)
        {
            // added to avoid potential error
            int maxLength = 512 * 1024; // 512kb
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
                    sb.Append(line = sr.ReadLine()).Append("\n");
                    if (line.Equals("END", StringComparison.InvariantCultureIgnoreCase))
                    {
                        break;
                    }
                }

            }
            return sb.ToString();
        }

        public void CreateDB(SqlConnection conn) 
        {
            if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress)
            { 
                using (SqlCommand dbCmd = conn.CreateCommand())
                {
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
        }

        public void CreateSchema(SqlConnection conn, string schemaFolder)
        {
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
                            // also write the initial data
                            cmd.CommandText = Infrastructure.DBRawData.RawData;
                            String hostForceHttps = Obnevio.Forms.CommonUtils.DnsUtil.GetHostForceHttps(HttpContext.Current.Request) + "/Forms";
                            cmd.Parameters.AddWithValue("@hostname", hostForceHttps);
                            cmd.ExecuteNonQuery();

                            trans.Commit();
                        }
                        catch (Exception ex) {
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


        public bool UpgradeDBSchema(SqlConnection conn, string schemFolder, int curStep)
        {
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
                        cmd.CommandText = "SET XACT_ABORT ON";
                        cmd.ExecuteNonQuery();

                        // default time-out is hardcoring 30 seconds, which is not enough for certain upgrade schema
                        // change the timeout period to be 30 mins
                        // Also, we allow database administrator to adjust the upgrade timeout
                        int seconds = Math.Max(1800, cmd.CommandTimeout);
                        cmd.CommandText = "Select optionvalue from dbo.cf_options where optionname = 'SQLUpgradeCommandTimeout'";
                        object tmp = cmd.ExecuteScalar();
                        if (tmp != null)
                        {
                            Int32.TryParse(tmp.ToString(), out seconds);
                        }
                        cmd.CommandTimeout = seconds;

                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            int? step = GetCurrentStep(line);
                            if (step != null)
                            {
                                // we won't run all line when already upgraded
                                if (step >= curStep) 
                                {
                                    // newly added code for some steps which takes longer than 5 mins, see #335036 for example
                                    if (IgnoreTimeoutStep((int)step))
                                    {
                                        cmd.CommandTimeout = 0; // infinity
                                    }
                                    cmd.CommandText = line + "\n" + this.GetExecuteScriptBatch(sr);
                                    if (cmd.ExecuteNonQuery() == -1)
                                    {
                                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DatabaseRollback);
                                    }
                                    curStep = (int)(++step);
                                    if (curStep == Obnevio.Forms.CommonUtils.InstallProperty.SchemaUpgradeStep)
                                    {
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
            return srvList;
        }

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
            }
            return dbList;
        }

        public bool FormsSchemaExists(SqlConnection conn)
        {
            // required option: uuid in cf_options
            using (SqlCommand cmd=conn.CreateCommand())
            { 
                if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress) {
                    cmd.CommandText = "select [optionvalue] from [dbo].[cf_options] where [optionname] = 'uuid' or [optionname] = 'UUID'";
                }

                bool uuidCorrect = false;

                try
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            uuidCorrect = reader["optionvalue"].ToString().Equals(UUID);
                        }
                        reader.Close();
                    }
                } catch { }

                return uuidCorrect;
            }
        }

        public bool SchemaExists(SqlConnection conn, string userName) 
        {
            using (SqlCommand cmd = conn.CreateCommand()) {
                if (this.dbType == Infrastructure.DBMSType.MsSql || this.dbType == Infrastructure.DBMSType.SQLExpress) {
                    cmd.CommandText = "SELECT COUNT(*) FROM sysobjects Where xType= 'U'";
                } else {
                    string tempname = userName;
                    cmd.Parameters.AddWithValue("@userName", tempname.ToUpper());
                    cmd.CommandText = "SELECT count(*) from ALL_TABLES where AND OWNER=@userName";
                }

                object result = cmd.ExecuteScalar();
                return (result != System.DBNull.Value && System.Convert.ToInt32(result) > 0);
            }
        }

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
