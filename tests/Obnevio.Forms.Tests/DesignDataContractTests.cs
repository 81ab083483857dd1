using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The design of a business process read and written through 013's API data contracts (Api.DataContract), on the
    /// MariaDB database that scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER,
    /// FORMS_DB_PASSWORD as there); the design is made with 008's repositories as ProcessDesignRepositoryTests make it.
    /// </summary>
    public class DesignDataContractTests
    {
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// A business process with a global process holding one form: a text field that triggers a lookup in an external
        /// table and a number field the lookup fills; returns the ids of the process and the form.
        /// </summary>
        private static (int bpId, int processId, int formId) Design(string name)
        {
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var repo = new BusinessProcessRepository(context);
                string sid = Unique("S-1-5-");
                var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                var bp = repo.Create(repo.GetNextValidName(name, 0), "design", user, false);
                var process = repo.Create(bp, name, user.sid, true, 0);
                var database = cf_external_databases.CreateExternalDatabase(context, 0, "ext", "127.0.0.1", Unique("db"), "u", "p");
                var orders = new cf_external_dbtables { database_id = database.database_id, table_name = "orders" };
                bp.cf_external_datasources = new List<cf_external_datasources> { orders };
                var rule = new cf_lookup_rules { cf_external_datasources = orders, sort_by = "customer", is_sort_ascending = 1 };
                var snapshot = user.GetLatestSnapshot();
                var form = new cf_forms
                {
                    name = name, title = "Order", unique_id = Guid.NewGuid(), creator_snapshot = snapshot, updater_snapshot = snapshot,
                    saveMode = SaveMode.EntireForm, validation_level = ValidationLevel.Soft, label_pos = "top",
                    cf_fields = new List<cf_fields>
                    {
                        new cf_fields { field_id = 1, position = 0, label = "Customer", type = "text", IsRequired = true },
                        new cf_fields { field_id = 2, position = 1, label = "Amount", type = "number", range_min = 0, range_max = 100 },
                    },
                };
                form.cf_fields.First().cf_field_column_mapping = new List<cf_field_column_mapping>
                {
                    new cf_lookup_parent_fields { cf_lookup_rules = rule, external_datasource_column = "customer", IsTrigger = true },
                };
                form.cf_fields.Last().cf_field_column_mapping = new List<cf_field_column_mapping>
                {
                    new cf_lookup_populated_fields { cf_lookup_rules = rule, external_datasource_column = "amount" },
                };
                process.cf_forms = new List<cf_forms> { form };
                var lane = new cf_bp_swimming_lanes { name = "clerks", s_order = 1 };
                var milestone = new cf_bp_milestones { name = "intake", m_order = 1 };
                process.cf_bp_swimming_lanes.Add(lane);
                process.cf_bp_milestones.Add(milestone);
                process.cf_bp_steps = new List<cf_bp_steps>
                {
                    new cf_bp_steps { name = "start", step_type = "startEvent", step_sub_type = "none", definition_json = "{}", cf_bp_milestones = milestone, cf_bp_swimming_lanes = lane },
                    new cf_bp_steps { name = "approve", step_type = "userTask", definition_json = "{}", cf_bp_milestones = milestone, cf_bp_swimming_lanes = lane },
                };
                context.Commit();
                return (bp.bp_id, process.process_id, form.form_id);
            }
        }

        private static Form ReadForm(IEntityContext context, int formId)
        {
            var form = new Form { _AppContext = context };
            form.GetDataFromDb(context.GetPersistenceContext().cf_forms.Find(formId), GetFieldList: true);
            return form;
        }

        private static object Shape(Form form) => new
        {
            form.Title, form.FormSaveMode, form.ValidationMode, form.LabelPosition, form.CreatedBySid, form.IsAutoPopulated,
            Fields = string.Join("; ", form.Fields.Select(f => $"{f.FieldId} {f.Position} {f.Label} {f.Type} {f.IsRequired} {f.RangeMin}-{f.RangeMax} "
                + string.Join(",", f.LookupPopulatedParentList.Select(m => $"{m.ParentField}/{m.FieldPopulated} {m.IsTrigger} {m.ExternalColumn}")))),
            Rules = string.Join("; ", form.LookupRuleList.Select(r => $"{r.ExternalDatabase.TableName} {r.SortBy} {r.IsSortAscending} {r.IsDisabled}")),
        };

        [Fact]
        public void AFormDesignedInTheDatabaseIsReadWrittenUnderANewNameAndReadBackEqual()
        {
            string name = Unique("bp");
            var (_, processId, formId) = Design(name);
            Form original;
            int copyId;
            using (var context = NewContext())
            {
                original = ReadForm(context, formId);
                Assert.Equal(SaveMode.EntireForm, original.FormSaveMode);
                Assert.Equal(new[] { "Customer", "Amount" }, original.Fields.Select(f => f.Label));
                Assert.True(original.Fields[0].LookupPopulatedParentList.Single().IsTrigger);
                Assert.Equal(2, original.Fields[1].LookupPopulatedParentList.Single().FieldPopulated);

                var process = context.GetPersistenceContext().cf_bp_processes.Find(processId);
                var copy = new cf_forms();
                original.FormId = 0;
                original.Name = name + "-copy";
                original.WriteDataToDb(process, copy, cascade: true);
                process.cf_forms.Add(copy);
                context.Commit();
                copyId = copy.form_id;
            }

            using (var context = NewContext())
            {
                var copy = ReadForm(context, copyId);
                Assert.NotEqual(formId, copyId);
                Assert.Equal(name + "-copy", copy.Name);
                Assert.Equal(Shape(original), Shape(copy));
            }
        }
    }
}
