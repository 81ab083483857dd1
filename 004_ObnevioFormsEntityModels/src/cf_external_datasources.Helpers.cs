namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_external_datasources
    {
        /// <summary>
        /// The table data source of the table, in the database of the server reached with the account.
        /// </summary>
        public static cf_external_datasources GetExternalDatasourceByParams(IEntityContext appContext, string server, string database, string tableName, string user)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_external_datasources.OfType<cf_external_dbtables>()
                .FirstOrDefault(d => d.table_name == tableName && d.cf_external_databases.sql_server == server
                    && d.cf_external_databases.sql_database == database && d.cf_external_databases.user_account == user);
        }

        /// <summary>
        /// The stored-procedure data source of the procedure, in the database of the server.
        /// </summary>
        public static cf_external_datasources GetExternalDatasourceByParams(IEntityContext appContext, string server, string database, string storedProcedure)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_external_datasources.OfType<cf_external_stored_procedures>()
                .FirstOrDefault(d => d.stored_procedure_name == storedProcedure && d.cf_external_databases.sql_server == server
                    && d.cf_external_databases.sql_database == database);
        }
    }
}
