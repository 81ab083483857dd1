/*
 * Checks that navigations between entities load with the counts and links that callers rely on.
 * Each test builds a graph in one context, commits, and reads it back in a fresh context. Entities
 * are kept in locals declared outside the first context so that their database-assigned ids can be
 * used afterwards. Two tests also go through repository or upgrade helpers: adding missing
 * mappings between data sources and business processes, and creating and deleting static reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// FormsEntities' relationships with the cardinality their callers use, on the MariaDB database that
    /// scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER, FORMS_DB_PASSWORD).
    /// </summary>
    public class EntityRelationshipTests
    {
        /// <summary>
        /// A fresh context per call, so reads cannot be served from entities tracked while writing.
        /// </summary>
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// The prefix plus 12 hex digits of a new GUID.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Gives the business process an empty data source list so callers can Add to it before any
        /// commit. Only the process is added, and the business process and form are saved through
        /// its navigations.
        /// </summary>
        private static cf_business_processes AddProcessWithForm(IFormsEntities db, cf_forms form)
        {
            var bizProcess = new cf_business_processes { name = Unique("bp"), cf_external_datasources = new List<cf_external_datasources>() };
            db.cf_bp_processes.Add(new cf_bp_processes { process_name = Unique("p"), cf_business_processes = bizProcess, cf_forms = new List<cf_forms> { form } });
            return bizProcess;
        }

        /// <summary>
        /// Sorting the ids makes the comparisons independent of the order in which the collection
        /// loads.
        /// </summary>
        private static List<int> SourceIds(IFormsEntities db, int bpId) =>
            db.cf_business_processes.Find(bpId).cf_external_datasources.Select(s => s.datasource_id).OrderBy(id => id).ToList();

        [Fact]
        public void TheUpgradeAddsToEachProcessTheSourcesItsLookupRulesUseAndASourceStaysSharedBySeveralProcesses()
        {
            cf_business_processes first, second;
            cf_external_datasources shared, byField, unused;
            cf_external_databases database;
            cf_forms firstForm;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                database = cf_external_databases.CreateExternalDatabase(context, 0, "ext", "127.0.0.1", Unique("db"), "u", "p");
                // Two derived source types sit in one cf_external_datasources set. "unused" is
                // referenced by no rule.
                shared = new cf_external_dbtables { database_id = database.database_id, table_name = "orders" };
                byField = new cf_external_stored_procedures { database_id = database.database_id, stored_procedure_name = "lookup" };
                unused = new cf_external_dbtables { database_id = database.database_id, table_name = "unused" };
                db.cf_external_datasources.AddRange(new[] { shared, byField, unused });
                firstForm = new cf_forms { name = Unique("f"), cf_fields = new List<cf_fields> { new cf_fields { field_id = 1, label = "q1" } } };
                var secondForm = new cf_forms { name = Unique("f") };
                first = AddProcessWithForm(db, firstForm);
                second = AddProcessWithForm(db, secondForm);
                // The second process is mapped to "shared" before the upgrade runs, so the upgrade
                // must not add it a second time.
                second.cf_external_datasources.Add(shared);
                // This commit assigns form_id and datasource_id, which the lookup rows below take
                // as plain values.
                context.Commit();
                db.cf_lookup_tokens.Add(new cf_lookup_tokens { form_id = firstForm.form_id, position = 1, cf_lookup_rules = new cf_lookup_rules { external_datasource_id = shared.datasource_id } });
                db.cf_lookup_tokens.Add(new cf_lookup_tokens { form_id = secondForm.form_id, position = 1, cf_lookup_rules = new cf_lookup_rules { external_datasource_id = shared.datasource_id } });
                // The first form reaches "byField" only through a field column mapping, not
                // through a lookup token.
                db.cf_field_column_mapping.Add(new cf_field_column_mapping { form_id = firstForm.form_id, field_id = 1, cf_lookup_rules = new cf_lookup_rules { external_datasource_id = byField.datasource_id } });
                context.Commit();
            }

            using (var context = NewContext())
            {
                // Runs in its own context and is committed before anything is read back.
                cf_external_datasources.AddMissingMappingWithBusinessProcess(context);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The first process gains both sources that its form's rules use, and not
                // "unused".
                Assert.Equal(new[] { shared.datasource_id, byField.datasource_id }.OrderBy(id => id), SourceIds(db, first.bp_id));
                // A single id means "shared" was not duplicated for the process that already had
                // it.
                Assert.Equal(new[] { shared.datasource_id }, SourceIds(db, second.bp_id));
                // All three sources belong to the database, including the one no rule uses.
                Assert.Equal(3, cf_external_databases.GetDataSourcesOfDb(context, database.database_id).Count);
                Assert.Equal(new[] { database.database_id }, cf_external_databases.GetExternalDbListOfForm(context, firstForm.form_id).Select(d => d.database_id));
            }
        }

        [Fact]
        public void AnInstancesViewListsItsTasksWithStepFormOwnerAndParentTask()
        {
            cf_bp_worker_instances parent, worker;
            string resumeId = Unique("r");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var user = new cf_users { username = Unique("u"), displayname = "Ann", sid = Unique("S-1-5-"), is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                var owner = user.GetLatestSnapshot();
                var form = new cf_forms { name = Unique("form") };
                var process = new cf_bp_processes { process_name = Unique("p"), cf_forms = new List<cf_forms> { form } };
                var step = new cf_bp_steps { name = "approve", step_type = "userTask", cf_bp_processes = process, is_deleted = 1 };
                var instance = new cf_bp_main_instances { cf_bp_processes = process, cf_user_snapshot = owner, title = "t" };
                parent = new cf_bp_worker_instances { cf_bp_main_instances = instance, cf_bp_steps = step, status = RoutingInstanceStatus.InProgress };
                // Only the worker is added. Its parent, step, instance, process and form are saved
                // through its navigations.
                worker = new cf_bp_worker_instances { cf_bp_main_instances = instance, cf_bp_steps = step, status = RoutingInstanceStatus.Suspended, cf_bp_worker_instances_parent = parent };
                db.cf_bp_worker_instances.Add(worker);
                // The ids needed by the resume row exist only after this commit.
                context.Commit();
                db.cf_bp_worker_instnc_to_resume.Add(new cf_bp_worker_instnc_to_resume { resume_id = resumeId, worker_instance_id = worker.instance_id, step_id = step.step_id, form_id = form.form_id, owner_snapshot_id = owner.id });
                context.Commit();
            }

            using (var context = NewContext())
            {
                // Single expects one task row for the instance, even though both the parent and
                // the worker belong to it.
                var task = context.GetPersistenceContext().main_instance_data.Find(worker.bp_instance_id).worker_instance_data.Single();
                // Tuples compare several view columns in one assertion; step_deleted is expected
                // true because the step was stored with is_deleted = 1.
                Assert.Equal((resumeId, worker.instance_id, RoutingInstanceStatus.Suspended, "approve", true, true), (task.cf_bp_worker_instnc_to_resume.resume_id, task.worker_id, task.status, task.step_name, task.step_deleted, task.get_approvers));
                // The parent status is cast to a nullable type so the tuple types match the view's
                // column.
                Assert.Equal(("Ann", parent.instance_id, (RoutingInstanceStatus?)RoutingInstanceStatus.InProgress), (task.task_owner_displayname, task.parent_instance_id, task.parent_status));
            }
        }

        [Fact]
        public void AStaticReportHoldsItsRowsAndGroupsProfilesAndStepsReachTheirRelatedRows()
        {
            cf_bp_static_reports report;
            cf_usergroups group;
            global_lfrepo_profiles profile;
            cf_business_processes first, second;
            cf_bp_steps step;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var reports = new StaticReportRepository(context);
                // The report id is needed by InsertRows, so the report is committed first.
                report = reports.CreateNewStaticReportInstance(Unique("sr"), "admin", "S-1-0", "def", new cf_business_processes[0], ReportType.Simple, null);
                context.Commit();
                // Two rows of one value each, which the count of 2 below checks.
                reports.InsertRows(report.sr_id, new List<string> { null, null }, new List<List<object>> { new List<object> { 1 }, new List<object> { 2 } });
                group = new cf_usergroups { sid = Unique("S-1-5-"), friendly_name = "g", is_activated = 1 };
                group.cf_tenant_group_mapping = new List<cf_tenant_group_mapping> { new cf_tenant_group_mapping { tenant_id = 0, role_id = 1 } };
                // The group and its tenant mapping are saved through the user's group collection.
                db.cf_users.Add(new cf_users { username = group.sid, sid = group.sid, is_activated = 1, user_type = UserType.LocalUser, cf_usergroups = new List<cf_usergroups> { group } });
                profile = new global_lfrepo_profiles { name = Unique("repo") };
                // Both business processes share one profile, so the profile's own collection must
                // list both of them.
                first = new cf_business_processes { name = Unique("bp"), global_lfrepo_profiles = new List<global_lfrepo_profiles> { profile } };
                second = new cf_business_processes { name = Unique("bp"), global_lfrepo_profiles = new List<global_lfrepo_profiles> { profile } };
                var process = new cf_bp_processes { process_name = Unique("p"), cf_business_processes = first };
                step = new cf_bp_steps { name = "save", step_type = "serviceTask", cf_bp_processes = process, global_lfrepo_profiles = profile };
                // Adding the step saves its process, the first business process and the profile.
                // The second business process is added separately.
                db.cf_bp_steps.Add(step);
                db.cf_business_processes.Add(second);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                Assert.Equal(2, db.cf_bp_static_reports.Find(report.sr_id).cf_static_report_data.Count);
                Assert.Equal(1, db.cf_usergroups.Find(group.group_id).cf_tenant_group_mapping.Single().role_id);
                Assert.Equal(group.sid, db.cf_users.Single(u => u.cf_usergroups.Any(g => g.group_id == group.group_id)).sid);
                // Find takes the composite key in the order process_id, step_id.
                Assert.Equal(profile.profile_id, db.cf_bp_steps.Find(step.process_id, step.step_id).global_lfrepo_profiles.profile_id);
                Assert.Equal(new[] { first.bp_id, second.bp_id }, db.global_lfrepo_profiles.Find(profile.profile_id).cf_business_processes.Select(b => b.bp_id).OrderBy(id => id));
                // After the report is deleted and committed, none of its data rows remain.
                new StaticReportRepository(context).DeleteStaticReports(new[] { report.sr_id });
                context.Commit();
                Assert.False(db.cf_static_report_data.Any(d => d.sr_id == report.sr_id));
            }
        }
    }
}
