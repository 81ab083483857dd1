/*
 * Creates a small city and postcode table in the test MySQL database and registers it as an
 * external data source. It stores a form and a lookup rule that map the form's city field to that
 * table's city column and its postcode field to the postcode column. It then starts the lookup
 * host and calls it over a channel. The known city returns its postcodes in sort order, and an
 * unknown city returns an empty list for the populated field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FormsModel.SharedContracts;
using MySql.Data.MySqlClient;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service.FormsServiceHosts;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The routing service's lookup host (017's LookupServiceHost), called over net.tcp as the forms call it.
    /// </summary>
    public class LookupServiceTests
    {
        [Fact]
        public void ALookupOnATableAnswersThePostcodesOfAKnownCityInOrderAndNoneForAnUnknownOne()
        {
            // The entity model reads a private static connection string, set here through
            // reflection so the context uses the test database.
            typeof(CymeTixEntities).GetField("ConnectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestDatabase.ConnectionString);
            // A new key is set before the account password is encrypted for storage below.
            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            // A random eight-character suffix keeps each run's table separate.
            string table = "cities_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var connection = new MySqlConnection(TestDatabase.ConnectionString))
            {
                connection.Open();
                // The Lyon rows go in with 69002 first, so the sorted answer shows the rule's
                // ordering rather than insertion order.
                new MySqlCommand($"CREATE TABLE {table} (city varchar(40), postcode varchar(10)); INSERT INTO {table} VALUES "
                    + "('Lyon', '69002'), ('Paris', '75001'), ('Lyon', '69001')", connection).ExecuteNonQuery();
            }
            var account = new MySqlConnectionStringBuilder(TestDatabase.ConnectionString);
            // Ascending sort by postcode puts 69001 before 69002.
            var rule = new cf_lookup_rules { sort_by = "postcode", is_sort_ascending = 1 };
            var form = new cf_forms { name = table, cf_fields = new List<cf_fields> { new cf_fields { field_id = 1, label = "city" }, new cf_fields { field_id = 2, label = "postcode" } } };
            using (var context = TestDatabase.NewContext())
            {
                // The server is stored as host and port joined by a comma, with the password in
                // encrypted form.
                var database = cf_external_databases.CreateExternalDatabase(context, 1, "cities", $"{account.Server},{account.Port}", account.Database, account.UserID, LFEncryptionProvider.Encrypt(account.Password));
                rule.cf_external_datasources = new cf_external_dbtables { table_name = table, database_id = database.database_id };
                var db = context.GetPersistenceContext();
                db.cf_forms.Add(form);
                db.cf_lookup_rules.Add(rule);
                // This first commit gives the form and rule their ids, which the column mappings
                // below need.
                context.Commit();
                // Field 1 (city) supplies the value to match. Field 2 (postcode) is filled from
                // the matching rows.
                db.cf_field_column_mapping.Add(new cf_lookup_parent_fields { form_id = form.form_id, field_id = 1, external_datasource_column = "city", cf_lookup_rules = rule });
                db.cf_field_column_mapping.Add(new cf_lookup_populated_fields { form_id = form.form_id, field_id = 2, external_datasource_column = "postcode", cf_lookup_rules = rule });
                context.Commit();
            }

            var host = RoutingServiceTests.Open(new LookupServiceHost(), () => WCFServiceRegistry.Lookup, v => WCFServiceRegistry.Lookup = v);
            try
            {
                var service = RoutingServiceTests.Channel<IRoutingLookupService>(15730, "LookupService");
                // The input values are keyed by field id as a string: "1" is the city field.
                var lyon = service.GetLookupResult(form.form_id, rule.lookup_rule_id, new Dictionary<string, string> { { "1", "Lyon" } }, "ann", false);
                Assert.Equal(new[] { "69001", "69002" }, lyon.Single(p => p.FieldId == 2).Values);
                var nowhere = service.GetLookupResult(form.form_id, rule.lookup_rule_id, new Dictionary<string, string> { { "1", "Nowhere" } }, "ann", false);
                Assert.Empty(nowhere.Single(p => p.FieldId == 2).Values);
            }
            finally
            {
                // The host is stopped even when an assertion fails, so later tests can open it
                // again.
                host.StopService();
            }
        }
    }
}
