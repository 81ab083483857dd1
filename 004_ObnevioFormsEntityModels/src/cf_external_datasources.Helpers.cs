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

        /// <summary>
        /// Adds to each business process the data sources that the lookup rules of its forms use (through a field
        /// mapping or a token) and that its set of data sources lacks; the caller commits.
        /// </summary>
        public static void AddMissingMappingWithBusinessProcess(IEntityContext appContext)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            foreach (var bizProcess in db.cf_business_processes.ToList())
            {
                var formIds = bizProcess.cf_bp_processes.SelectMany(p => p.cf_forms).Select(f => f.form_id).Distinct().ToList();
                var usedIds = db.cf_field_column_mapping.Where(m => formIds.Contains(m.form_id)).Select(m => m.cf_lookup_rules.external_datasource_id)
                    .Concat(db.cf_lookup_tokens.Where(t => formIds.Contains(t.form_id)).Select(t => t.cf_lookup_rules.external_datasource_id))
                    .Where(id => id != null).Select(id => id.Value).Distinct().ToList();
                foreach (var source in db.cf_external_datasources.Where(s => usedIds.Contains(s.datasource_id)).ToList().Except(bizProcess.cf_external_datasources).ToList())
                {
                    bizProcess.cf_external_datasources.Add(source);
                }
            }
        }
    }
}
