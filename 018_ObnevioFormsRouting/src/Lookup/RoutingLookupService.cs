using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Web.Script.Serialization;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing.Lookup
{
    /// <summary>
    /// The lookup host's service (IRoutingLookupService): runs the enabled lookup rules of a form on their external
    /// databases and answers the values of the fields they fill. A rule's query compares the columns of its parent fields
    /// with their values (keyed by field id) and the column of its "U" token with the signed-in user's name; a rule without
    /// parent fields needs no input. An external database is a MariaDB database reached as the Forms database is, its
    /// password stored encrypted.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class RoutingLookupService : IRoutingLookupService
    {
        /// <summary>
        /// The values that the form's first rule needing no input at all fills the field with, as a field's choices are
        /// stored (a JSON array of objects, each a label with an empty value); null where no such rule fills the field.
        /// </summary>
        public string PrePoluate(int formId, int fieldId)
        {
            return Run(formId, (appContext, rules) =>
            {
                var rule = rules.FirstOrDefault(r => r.ColumnMatches.Count == 0 && UserColumns(appContext, formId, r).Count == 0 && r.FieldPopulated.Contains(fieldId));
                if (rule == null)
                {
                    return null;
                }
                var values = Lookup(appContext, formId, rule, new Dictionary<string, string>(), null).First(p => p.FieldId == fieldId).Values;
                return new JavaScriptSerializer().Serialize(values.Distinct().Select(v => new Dictionary<string, string> { { v, "" } }));
            });
        }

        /// <summary>
        /// The fields that the form's rules without parent fields fill, for the signed-in user.
        /// </summary>
        public List<FieldPopulation> AutoPopulate(int formId, string logonUserName, bool isDraft)
        {
            return Run(formId, (appContext, rules) => rules.Where(r => r.ColumnMatches.Count == 0)
                .SelectMany(r => Lookup(appContext, formId, r, new Dictionary<string, string>(), logonUserName)).ToList());
        }

        public List<FieldPopulation> GetLookupResult(int formId, int ruleId, Dictionary<string, string> lookups, string logonUserName, bool isDraft)
        {
            return Run(formId, (appContext, rules) =>
            {
                var rule = rules.FirstOrDefault(r => r.LookupRuleId == ruleId) ?? throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.Lookupfailed, ruleId, formId);
                return Lookup(appContext, formId, rule, lookups ?? new Dictionary<string, string>(), logonUserName);
            });
        }

        private static T Run<T>(int formId, Func<RoutingEngineAppContext, List<LookupDataLookupRule>, T> lookup)
        {
            using (var entities = new CymeTixEntities())
            using (var appContext = new RoutingEngineAppContext(entities))
            {
                return lookup(appContext, new LookupServiceProvider(formId, entities).GetLookups().Where(r => !r.IsDisabled).ToList());
            }
        }

        private static List<string> UserColumns(RoutingEngineAppContext appContext, int formId, LookupDataLookupRule rule)
        {
            return appContext.GetPersistenceContext().cf_lookup_tokens
                .Where(t => t.form_id == formId && t.cf_lookup_rules.lookup_rule_id == rule.LookupRuleId && t.token_type == "U" && t.external_datasource_column != "")
                .Select(t => t.external_datasource_column).ToList();
        }

        /// <summary>
        /// Runs the rule's query, the values as parameters, and answers each populated field's column values.
        /// </summary>
        private static List<FieldPopulation> Lookup(RoutingEngineAppContext appContext, int formId, LookupDataLookupRule rule, Dictionary<string, string> lookups, string logonUserName)
        {
            var conditions = rule.ColumnMatches.Select(m => Tuple.Create(m.Column, lookups.TryGetValue(m.FieldId.ToString(), out string value) ? value : null))
                .Concat(UserColumns(appContext, formId, rule).Select(column => Tuple.Create(column, logonUserName))).ToList();
            var source = rule.DataSourceId == null ? null : new ExternalDatabaseRepository(appContext).Find(rule.DataSourceId.Value);
            var parameters = Enumerable.Range(0, conditions.Count).ToDictionary(i => "@p" + i, i => (object)conditions[i].Item2);
            cf_external_databases database;
            string query;
            switch (source)
            {
                case cf_external_dbtables table:
                    database = table.cf_external_databases;
                    query = "SELECT * FROM " + Quote(table.table_name)
                        + (conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions.Select((c, i) => $"{Quote(c.Item1)} = @p{i}")));
                    break;
                case cf_external_stored_procedures procedure:
                    // The procedure takes the values in the order of its parent fields (MySql.Data 6.9.5 can't read a
                    // MariaDB procedure's parameter names).
                    database = procedure.cf_external_databases;
                    query = $"CALL {Quote(procedure.stored_procedure_name)}({string.Join(", ", parameters.Keys)})";
                    break;
                default:
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DatasourceNotFound, rule.DataSourceId);
            }

            DataTable rows;
            try
            {
                string connectionString = OdbcConnector.MariaDBConnectionString(database.sql_server, database.sql_database, database.user_account, LFEncryptionProvider.Decrypt(database.password));
                using (var connector = new OdbcConnector(DataBaseType.MSSQL, connectionString))
                {
                    rows = connector.GetTable(query, parameters);
                }
            }
            catch (DbException ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.DataSourceQueryError);
            }
            if (!string.IsNullOrEmpty(rule.SortBy))
            {
                rows.DefaultView.Sort = $"[{rule.SortBy}] {(rule.IsSortAscending ? "ASC" : "DESC")}";
                rows = rows.DefaultView.ToTable();
            }
            return rule.FieldColumnMapping.Select(m => new FieldPopulation
            {
                FieldId = m.FieldId,
                Values = rows.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[m.Column], CultureInfo.InvariantCulture)).ToList()
            }).ToList();
        }

        private static string Quote(string name) => "`" + name.Replace("`", "``") + "`";
    }
}
