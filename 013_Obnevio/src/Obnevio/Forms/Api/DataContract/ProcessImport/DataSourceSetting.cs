/*
 * Carries the connection details of an external SQL data source (server, database, user, and a
 * table or stored procedure name) between the process-import API and the entity model. A setting
 * is filled from an ExternalDatabase, from a table or stored-procedure cf_external_datasources
 * entity, or from a cf_external_databases row. It can be turned back into an ExternalDatabase, or
 * used to look up the matching datasource entity. DataSourceSettingList builds whole lists, either
 * from a business process's datasources or from two lists of databases, and marks the entries from
 * the second list with ProcessRights.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract.ProcessImport
{
    [DataContract(Name = "dataSourceSetting", Namespace = "")]
    public class DataSourceSetting
    {
        /// <summary>
        /// SQL Server
        /// </summary>
        [DataMember(Name = "server", Order = 0)]
        public string Server { get; set; }

        /// <summary>
        /// SQL Database
        /// </summary>
        [DataMember(Name = "database", Order = 1)]
        public string Database { get; set; }

        /// <summary>
        /// Lookup table name
        /// </summary>
        [DataMember(Name = "tableName", Order = 3)]
        public string TableName { get; set; }

        /// <summary>
        /// SQL Username
        /// </summary>
        [DataMember(Name = "user", Order = 4)]
        public string User { get; set; }

        /// <summary>
        /// External stored procedure name
        /// </summary>
        [DataMember(Name = "storedProcedure", EmitDefaultValue = false, Order = 5)]
        public string StoredProcedure { get; set; }

        /// <summary>
        /// Both lists start empty only through the parameterless constructor; the ExternalDatabase
        /// constructor and the Populate methods do not touch them, so they stay null on an instance
        /// built from an ExternalDatabase.
        /// </summary>
        [DataMember(Name = "tableNames", Order = 6)]
        public List<string> TableNames { get; set; }

        /// <summary>
        /// EmitDefaultValue = false drops this element from the output when the list is null.
        /// </summary>
        [DataMember(Name = "storedProcedures", EmitDefaultValue = false, Order = 7)]
        public List<string> StoredProcedures { get; set; }

        /// <summary>
        /// Comes from ExternalDatabase.IsMsSql or from cf_external_databases.database_type;
        /// PopulateFromExternalDatasource leaves it unchanged.
        /// </summary>
        [DataMember(Name = "isMsSql", Order = 8)]
        public int IsMsSql { get; set; }

        [DataMember(Name = "id", Order = 9)]
        public int Id { get; set; }

        /// <summary>
        /// Only the two Populate methods set this; the ExternalDatabase constructor and
        /// ConvertToExternalDatabase do not carry it.
        /// </summary>
        [DataMember(Name = "databaseId", Order = 10)]
        public int DatabaseId { get; set; }

        /// <summary>
        /// True only for the entries that the two-list DataSourceSettingList constructor builds
        /// from its second list.
        /// </summary>
        [DataMember(Name = "processRights", Order = 11)]
        public bool ProcessRights { get; set; }

        public DataSourceSetting()
        {
            TableNames =new List<string>();
            StoredProcedures =new List<string>();
        }

        #region Public Method
        /// <summary>
        /// Copies seven connection fields from an ExternalDatabase, the same seven that
        /// ConvertToExternalDatabase maps back; DatabaseId stays 0.
        /// </summary>
        public DataSourceSetting(ExternalDatabase lookupDB)
        {
            Server = lookupDB.Server;
            Database = lookupDB.Database;
            TableName = lookupDB.TableName;
            StoredProcedure = lookupDB.StoredProcedure;
            User = lookupDB.User;
            IsMsSql = lookupDB.IsMsSql;
            Id = lookupDB.Id;
        }

        /// <summary>
        /// Reads the connection data through the datasource's parent cf_external_databases row. A
        /// table datasource fills TableName and a stored-procedure datasource fills
        /// StoredProcedure, which later decides the lookup branch in GetExternalDatasource. Any
        /// other subtype leaves the instance unchanged.
        /// </summary>
        public void PopulateFromExternalDatasource(cf_external_datasources ds)
        {
            if (ds is cf_external_dbtables)
            {
                Server = (ds as cf_external_dbtables).cf_external_databases.sql_server;
                Database = (ds as cf_external_dbtables).cf_external_databases.sql_database;
                TableName = (ds as cf_external_dbtables).table_name;
                User = (ds as cf_external_dbtables).cf_external_databases.user_account;
                Id = (ds as cf_external_dbtables).datasource_id;
                DatabaseId = (ds as cf_external_dbtables).cf_external_databases.database_id;
            }
            else if (ds is cf_external_stored_procedures)
            {
                Server = (ds as cf_external_stored_procedures).cf_external_databases.sql_server;
                Database = (ds as cf_external_stored_procedures).cf_external_databases.sql_database;
                StoredProcedure = (ds as cf_external_stored_procedures).stored_procedure_name;
                User = (ds as cf_external_stored_procedures).cf_external_databases.user_account;
                Id = (ds as cf_external_stored_procedures).datasource_id;
                DatabaseId = (ds as cf_external_stored_procedures).cf_external_databases.database_id;
            }
        }

        /// <summary>
        /// Sets TableName and StoredProcedure to empty strings so that the setting names no single
        /// table or procedure; Id is left as it was.
        /// </summary>
        public void PopulateFromExternalDatabases(cf_external_databases dbs)
        {
            Server = dbs.sql_server;
            Database = dbs.sql_database;
            TableName = "";
            StoredProcedure = "";
            User = dbs.user_account;
            IsMsSql = dbs.database_type;
            DatabaseId = dbs.database_id;
        }

        /// <summary>
        /// Retrieve the external datasource that matches the underlying
        /// external database configuration.
        /// </summary>
        /// <param name="appContext"></param>
        /// <returns></returns>
        public cf_external_datasources GetExternalDatasource(IEntityContext appContext)
        {
            // A null or empty StoredProcedure selects the lookup by server, database, table name
            // and user, so StoredProcedure "" with TableName "Orders" takes this branch; otherwise
            // only server, database and procedure name are passed, and User plays no part.
            if (string.IsNullOrEmpty(StoredProcedure))
            {
                return cf_external_datasources.GetExternalDatasourceByParams(appContext, Server, Database, TableName, User);
            }
            else
            {
                return cf_external_datasources.GetExternalDatasourceByParams(appContext, Server, Database, StoredProcedure);
            }
        }

        /// <summary>
        /// Converts current instance to its corresponding ExternalDatabase
        /// </summary>
        /// <returns></returns>
        public ExternalDatabase ConvertToExternalDatabase()
        {
            // DatabaseId, ProcessRights and the two name lists are not carried over.
            return new ExternalDatabase()
            {
                Server = Server,
                Database = Database,
                TableName = TableName,
                StoredProcedure = StoredProcedure,
                User = User,
                IsMsSql = IsMsSql,
                Id = Id
            };
        }
        #endregion
    }

    [CollectionDataContract(Name = "dataSourceSettingList", ItemName = "dataSourceSettingList", Namespace = "")]
    public class DataSourceSettingList : List<DataSourceSetting>
    {
        public DataSourceSettingList() { }

        /// <summary>
        /// Adds the given settings in their order; a null dbList makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public DataSourceSettingList(List<DataSourceSetting> dbList)
        {
            Clear();
            AddRange(dbList);
        }

        /// <summary>
        /// Keeps only the process's table and stored-procedure datasources, in enumeration order,
        /// and converts each with PopulateFromExternalDatasource; datasources of any other type are
        /// skipped.
        /// </summary>
        public DataSourceSettingList(cf_business_processes cf_bp)
        {
            foreach (cf_external_datasources cf_ext_ds in cf_bp.cf_external_datasources)
            {
                if (cf_ext_ds is cf_external_dbtables || cf_ext_ds is cf_external_stored_procedures)
                {
                    DataSourceSetting dataSourceSetting = new DataSourceSetting();
                    dataSourceSetting.PopulateFromExternalDatasource(cf_ext_ds);
                    Add(dataSourceSetting);
                }
            }
        }

        /// <summary>
        /// Adds every database from userRightsList first, then every database from
        /// processRightsList with ProcessRights set; a database in both lists yields two entries,
        /// one of each kind.
        /// </summary>
        public DataSourceSettingList(List<cf_external_databases> userRightsList, List<cf_external_databases> processRightsList)
        {
            foreach (cf_external_databases cf_ext_dbs in userRightsList)
            {
                DataSourceSetting usersDanting = new DataSourceSetting();
                usersDanting.PopulateFromExternalDatabases(cf_ext_dbs);
                Add(usersDanting);
            }

            foreach (cf_external_databases cf_ext_dbs in processRightsList)
            {
                DataSourceSetting processRightsDs = new DataSourceSetting();
                processRightsDs.PopulateFromExternalDatabases(cf_ext_dbs);
                processRightsDs.ProcessRights = true;
                Add(processRightsDs);
            }
        }
    }
}
