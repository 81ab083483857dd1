/*
 * Integration tests that write rows through the entity model and its helper methods, commit them
 * in one GeneralEntityContext, and read them back in a second one, so the assertions see stored
 * data rather than objects the first context still tracks. Most tests leave their rows in place,
 * so names and SIDs carry a random suffix to keep repeated runs from colliding. A few tests use
 * stored procedures or raw SQL, and the option test deletes its own row before and after it runs.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Runs on the MariaDB database that scripts/db-start.sh starts and loads (settings FORMS_DB_PORT,
    /// FORMS_DB_NAME, FORMS_DB_USER, FORMS_DB_PASSWORD as there).
    /// </summary>
    public class EntityModelTests
    {
        /// <summary>
        /// Every call returns a fresh context. Tests open one to write and another to read, so
        /// queries in the second cannot be answered from entities the first already holds.
        /// </summary>
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Appends the first 12 of the 32 hex digits that the "N" format gives (no hyphens). For
        /// example, Unique("bp") yields "bp" followed by 12 hex characters, 14 characters in all.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Compares the columns the model maps against the columns the connected schema really has.
        /// Extra database columns are allowed; only a mapped column missing from the database fails
        /// the test.
        /// </summary>
        [Fact]
        public void TheSchemaHoldsEveryColumnTheModelMaps()
        {
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // CreateDatabaseScript builds the DDL from the model mapping as text without
                // running it, so it lists every mapped table and column.
                var script = ((IObjectContextAdapter)db).ObjectContext.CreateDatabaseScript();
                // The outer pattern takes each backquoted table name and its body up to the
                // closing parenthesis, lazily and across lines (Singleline). The inner pattern
                // uses Multiline to keep only lines that begin with a backquoted name, which are
                // the column definitions. Each match becomes a lowercased "table.column"; for
                // example, a line "`user_id` int" inside "CREATE TABLE `cf_users`(" gives
                // "cf_users.user_id".
                var mapped = System.Text.RegularExpressions.Regex.Matches(script, "CREATE TABLE `(\\w+)`\\((.*?)\\);", System.Text.RegularExpressions.RegexOptions.Singleline)
                    .Cast<System.Text.RegularExpressions.Match>()
                    .SelectMany(m => System.Text.RegularExpressions.Regex.Matches(m.Groups[2].Value, "^\\s*`(\\w+)`", System.Text.RegularExpressions.RegexOptions.Multiline)
                        .Cast<System.Text.RegularExpressions.Match>().Select(c => (m.Groups[1].Value + "." + c.Groups[1].Value).ToLowerInvariant())).ToList();
                // information_schema is limited to the current schema by DATABASE(). The CAST to a
                // utf8mb4 CHAR makes the value map to string, and LOWER makes it match the
                // lowercased mapped names.
                var present = db.Database.SqlQuery<string>(
                    "SELECT CAST(LOWER(CONCAT(table_name, '.', column_name)) AS CHAR CHARACTER SET utf8mb4) FROM information_schema.columns WHERE table_schema = DATABASE()").ToList();
                // Except keeps the mapped names that are absent from the database, so an empty
                // result means every mapped column exists.
                Assert.Empty(mapped.Except(present));
            }
        }

        [Fact]
        public void ABusinessProcessIsSavedWithItsStepsAndReadBack()
        {
            string name = Unique("bp");
            int processId;
            using (var context = NewContext())
            {
                var bp = new cf_business_processes { name = name, is_activated = 1 };
                var process = new cf_bp_processes { process_name = name, cf_business_processes = bp };
                // Three steps, including a second startEvent marked deleted. The count of 3 below
                // shows that the Steps preload returns deleted steps too.
                process.cf_bp_steps = new[]
                {
                    new cf_bp_steps { step_id = 1, name = "approve", step_type = "userTask" },
                    new cf_bp_steps { step_id = 2, name = "start", step_type = "startEvent" },
                    new cf_bp_steps { step_id = 3, name = "gone", step_type = "startEvent", is_deleted = 1 },
                };
                context.GetPersistenceContext().cf_bp_processes.Add(process);
                // process_id is only known after the commit, when the database has assigned it.
                context.Commit();
                processId = process.process_id;
            }

            using (var context = NewContext())
            {
                var process = cf_bp_processes._GetProcessByProcessId(context.GetPersistenceContext(), processId, ProcessPreLoading.Steps);
                Assert.Equal(name, process.cf_business_processes.name);
                Assert.Equal(3, process.cf_bp_steps.Count);
                // GetFirstStep must pick "start", so the deleted startEvent "gone" is not chosen
                // even though it has the same type.
                Assert.Equal("start", cf_bp_steps.GetFirstStep(process).name);
                // Find returns the entity this context already tracks, so the process reached
                // through the id list must be the very object loaded above.
                Assert.Same(process, cf_bp_processes._GetProcessIdListById(context.GetPersistenceContext(), processId)
                    .ToList().Select(id => context.GetPersistenceContext().cf_bp_processes.Find(id)).Single());
                // Form id -1 must give either null, handled by the ?? fallback, or a process with
                // this bp_id. Any other process fails the assertion.
                Assert.Equal(process.bp_id, cf_business_processes.GetBusinessProcessByFormId(context, -1)?.bp_id ?? process.bp_id);
                // Exactly one starting step is expected, the same one GetFirstStep returns.
                Assert.Equal(new[] { cf_bp_steps.GetFirstStep(process).step_id }, cf_bp_steps.FindStartingStepList(context, processId));
            }
        }

        [Fact]
        public void AUserSubmissionAndOptionAreSavedAndReadBackThroughTheHelpers()
        {
            string sid = Unique("S-1-");
            int instanceId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The SID doubles as the username, so both are unique for this run.
                var user = new cf_users { username = sid, displayname = "Ann", sid = sid, is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                var snapshot = user.GetLatestSnapshot();
                var instance = new cf_bp_main_instances { title = "request", cf_user_snapshot = snapshot, status = (int)RoutingMainInstanceStatus.Running };
                instance.Create(context);
                db.cf_submissions.Add(new cf_submissions { cf_bp_main_instances = instance, cf_user_snapshot = snapshot, ip_address = "127.0.0.1", date_created = DateTime.UtcNow, action = "submit" });
                // A single commit saves the user, the snapshot, the instance and the submission as
                // one graph.
                context.Commit();
                instanceId = instance.bp_instance_id;
            }

            using (var context = NewContext())
            {
                var user = cf_users.GetSingleUserBySid(context, sid, UserPreLoading.None);
                Assert.Equal("Ann", user.displayname);
                // Lookups by SID and by id in the same context resolve to the same tracked object.
                Assert.Same(user, cf_users.GetSingleUserById(context, user.user_id));
                // Calling GetLatestSnapshot again returns the stored snapshot's id, matching the
                // user's only snapshot row.
                Assert.Equal(user.cf_user_snapshot.Single().id, user.GetLatestSnapshot().id);
                var instance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(context, instanceId);
                Assert.Equal(sid, instance.cf_submissions.Single().cf_user_snapshot.sid);
                // Relies on the loaded database holding the built-in BuiltInUsers.SYSTEM account
                // with username "_system".
                Assert.Equal("_system", cf_users.GetSingleUserById(context, BuiltInUsers.SYSTEM).username);
            }
        }

        [Fact]
        public void AnOptionRowIsReadAndTheMachineZoneStandsInForAMissingOne()
        {
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Removing any leftover row first makes the missing-row case hold no matter what
                // earlier runs left behind.
                db.Database.ExecuteSqlCommand("DELETE FROM cf_options WHERE optionname = 'ServerTimeZone'");
                // With no ServerTimeZone row, the server zone falls back to the machine's local
                // zone id.
                Assert.Equal(TimeZoneInfo.Local.Id, cf_options.RetrieveServerTimeZone(context));
                // The enum name built by ToString must equal the literal 'ServerTimeZone' used in
                // the raw DELETE statements, or the cleanup would miss this row.
                db.cf_options.Add(new cf_options { optionname = OptionKeys.ServerTimeZone.ToString(), optionvalue = "UTC" });
                context.Commit();
                Assert.Equal("UTC", cf_options.RetrieveServerTimeZone(context));
                // Cleanup. If an assertion fails first, the row remains, and the DELETE at the
                // start of the next run removes it.
                db.Database.ExecuteSqlCommand("DELETE FROM cf_options WHERE optionname = 'ServerTimeZone'");
            }
        }

        [Fact]
        public void TheMainInstanceViewJoinsProcessAndInitiator()
        {
            string name = Unique("view");
            int instanceId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The process and its business process are new, and the snapshot has no user, so
                // the view must join rows that exist only through these navigations.
                var process = new cf_bp_processes { process_name = name, cf_business_processes = new cf_business_processes { name = name } };
                var snapshot = new cf_user_snapshot { username = name, displayname = "Bo" };
                var instance = new cf_bp_main_instances { cf_bp_processes = process, cf_user_snapshot = snapshot, title = "t" };
                db.cf_bp_main_instances.Add(instance);
                // This submission's IP address is what the view exposes as initiator_ip_address.
                db.cf_submissions.Add(new cf_submissions { cf_bp_main_instances = instance, ip_address = "10.0.0.9", date_created = DateTime.UtcNow });
                context.Commit();
                instanceId = instance.bp_instance_id;
            }

            using (var context = NewContext())
            {
                // main_instance_data is read like an entity set, one row per main instance, with
                // process, snapshot and submission columns already joined.
                var row = context.GetPersistenceContext().main_instance_data.Single(d => d.bp_instance_id == instanceId);
                Assert.Equal(name, row.process_name);
                Assert.Equal("Bo", row.snapshot_displayname);
                Assert.Equal("10.0.0.9", row.initiator_ip_address);
                Assert.False(row.has_error);
            }
        }

        [Fact]
        public void TheGatewayConvergesOnceEveryActiveBranchHasArrived()
        {
            // A random high id keeps converging rows from earlier runs out of the counts. No main
            // instance row is created for it.
            int instanceId = new Random().Next(1000000, int.MaxValue);
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // An output parameter typed decimal, which is why its value is read through
                // Convert.ToInt32.
                var result = new ObjectParameter("return_value", typeof(decimal));
                Assert.Equal(1, db.AddNewConvergingInfo(instanceId, 7, 9, 3, 101, result));
                Assert.Equal(1, Convert.ToInt32(result.Value));
                // After one recorded arrival, the check returns 0 and sets the output to 0.
                Assert.Equal(0, db.CheckToResetConvergingInfo(instanceId, 7, 9, 2, result));
                Assert.Equal(0, Convert.ToInt32(result.Value));

                db.AddNewConvergingInfo(instanceId, 7, 9, 4, 102, result);
                // The second call differs only in its last two values and adds a second row for
                // step 9.
                Assert.Equal(2, db.cf_bp_converging_instances.Count(c => c.bp_instance_id == instanceId && c.step_id == 9));
                // With two rows for step 9, the same check now returns 1, and afterwards no
                // cf_bp_convergence row remains for the instance.
                Assert.Equal(1, db.CheckToResetConvergingInfo(instanceId, 7, 9, 2, result));
                Assert.False(db.cf_bp_convergence.Any(c => c.bp_instance_id == instanceId));
            }
        }

        [Fact]
        public void RetentionDeletesSubmissionDataThenTheInstance()
        {
            int instanceId, submissionId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var instance = new cf_bp_main_instances { title = Unique("retention") };
                // The submission reaches its instance through the navigation, so adding the
                // submission also saves the instance.
                var submission = new cf_submissions { cf_bp_main_instances = instance, date_created = DateTime.UtcNow };
                db.cf_submissions.Add(submission);
                db.cf_bp_data.Add(new cf_bp_data { cf_submissions = submission, value = "v" });
                context.Commit();
                instanceId = instance.bp_instance_id;
                submissionId = submission.submission_id;
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // First pass: submissions and their data rows go, but the instance row stays with
                // submission_data_removed set.
                db.DeleteMainInstances(new[] { instanceId }, keepAnalyticsData: true, keepSubmissionData: false);
                Assert.False(db.cf_submissions.Any(s => s.submission_id == submissionId));
                Assert.False(db.cf_bp_data.Any(d => d.submission_id == submissionId));
                // Single also confirms that the instance row still exists after the first pass.
                Assert.True(db.cf_bp_main_instances.Single(m => m.bp_instance_id == instanceId).submission_data_removed);

                // Second pass: without keepAnalyticsData, the instance row itself is removed.
                db.DeleteMainInstances(new[] { instanceId }, keepAnalyticsData: false, keepSubmissionData: false);
                Assert.False(db.cf_bp_main_instances.AsNoTracking().Any(m => m.bp_instance_id == instanceId));
            }
        }

        [Fact]
        public void OnlyDraftsAreRenamed()
        {
            int draftId, submittedId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // cf_form_submissions rows are added to the base cf_submissions set, so the model
                // stores the derived type through its base set.
                var draft = new cf_form_submissions { status = SubmissionStatus.Draft, draft_name = "old", date_created = DateTime.UtcNow };
                var submitted = new cf_form_submissions { status = SubmissionStatus.Submitted, draft_name = "old", date_created = DateTime.UtcNow };
                db.cf_submissions.Add(draft);
                db.cf_submissions.Add(submitted);
                context.Commit();
                draftId = draft.submission_id;
                submittedId = submitted.submission_id;
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // RenameDraft returns one result row per id. A null result goes with the draft,
                // which is renamed; a non-null result goes with the submitted row, which keeps
                // "old".
                var results = db.RenameDraft("new", new[] { draftId, submittedId }).ToList();
                Assert.Null(results.Single(r => r.submission_id == draftId).result);
                Assert.NotNull(results.Single(r => r.submission_id == submittedId).result);
                // OfType is needed because draft_name exists only on the derived type; the
                // dictionary is keyed by submission id.
                var names = db.cf_submissions.OfType<cf_form_submissions>().Where(s => s.submission_id == draftId || s.submission_id == submittedId)
                    .ToDictionary(s => s.submission_id, s => s.draft_name);
                Assert.Equal("new", names[draftId]);
                Assert.Equal("old", names[submittedId]);
            }
        }

        [Fact]
        public void AQueryCanLazyLoadWhileAnotherIsStillBeingRead()
        {
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                db.cf_users.Add(new cf_users { username = Unique("lazy"), is_activated = 1 }.WithSnapshot());
                context.Commit();
            }
            using (var context = NewContext())
            {
                int loaded = 0;
                // The foreach keeps the user query open while each cf_user_snapshot navigation
                // issues a second query. The test passes only if the connection allows that.
                // StartsWith("lazy") also matches users left by earlier runs, so loaded counts at
                // least this run's snapshot.
                foreach (var user in context.GetPersistenceContext().cf_users.Where(u => u.username.StartsWith("lazy")))
                {
                    loaded += user.cf_user_snapshot.Count;
                }
                Assert.True(loaded > 0);
            }
        }

        [Fact]
        public void AFieldFormulaIsFoundThroughTheFormOfItsTriggerField()
        {
            // The formula and form are declared outside the first context so that their ids,
            // assigned on commit, can still be read in the second.
            var formula = new field_typed_formula { expression = "=q1" };
            var form = new cf_forms { name = Unique("form") };
            using (var context = NewContext())
            {
                var trigger = new cf_fields { field_id = 1, label = "q1" };
                form.cf_fields = new[] { trigger };
                context.GetPersistenceContext().cf_forms.Add(form);
                // Links the formula to the trigger field as a field operand. This link is how the
                // repository below finds the formula from the field's form.
                formula.AddOrUpdateFieldTypedOperand(trigger, new System.Collections.Generic.HashSet<int>());
                context.GetPersistenceContext().formulae.Add(formula);
                context.Commit();
            }
            using (var context = NewContext())
            {
                // Looks up formula ids by form id. Only the formula tied to this form's field is
                // expected.
                var ids = new global::Forms.Persistence.EntityFramework.Repositories.FormulaRepository(context).ObtainFieldFormulaIds(form.form_id);
                Assert.Equal(new[] { formula.id }, ids);
            }
        }

        [Fact]
        public void AGroupsRoleOnABusinessProcessIsListedUntilTheAccountsAreRemoved()
        {
            string name = Unique("grp");
            int bpId, roleId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var bp = cf_business_processes.Create(context, name, "", null, false);
                var role = db.cf_roles.Add(new cf_roles { role_name = name });
                var group = db.cf_usergroups.Add(new cf_usergroups { full_group_name = name, group_type = "W", is_activated = 1 });
                // This first commit assigns group_id and role_id, because the mapping row below
                // takes them as plain key values rather than navigations.
                context.Commit();
                db.cf_usergroups_in_role.Add(new cf_usergroups_in_role { bizprocess_applied = bp.bp_id, group_id = group.group_id, role_id = role.role_id });
                context.Commit();
                bpId = bp.bp_id;
                roleId = role.role_id;
            }
            using (var context = NewContext())
            {
                var group = cf_business_processes.GetAuthorizedGroups(context, bpId, 0).Single();
                // Comparing as object arrays checks name, role id and IsGroup in one assertion.
                Assert.Equal(new object[] { name, roleId, true }, new object[] { group.Name, group.RoleId, group.IsGroup });
                // Once the process's accounts are removed and committed, the group no longer
                // appears for the process.
                cf_business_processes.GetBusinessProcessByBpId(context, bpId).RemoveAccounts(context);
                context.Commit();
                Assert.Empty(cf_business_processes.GetAuthorizedGroups(context, bpId, 0));
            }
        }

        [Fact]
        public void NamedAccountsAreFilteredSortedAndPaged()
        {
            string name = Unique("named");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The insert order b, a, c differs from any sorted order, so the result shows that
                // sorting really happened.
                foreach (var suffix in new[] { "b", "a", "c" })
                {
                    var user = db.cf_users.Add(new cf_users { username = name + suffix, user_type = UserType.Forms, is_activated = 1 }.WithSnapshot());
                    db.cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = 0, cf_users = user, role_id = 1 });
                }
                context.Commit();
            }
            using (var context = NewContext())
            {
                // The filter is given in upper case against lowercase names, so matching must
                // ignore case. total counts all 3 matches before paging. Sorted descending they
                // run c, b, a, and the expected "b" is the second of them.
                var page = cf_business_processes.GetNamedAccounts(context, name.ToUpper(), "name_desc", 1, 1, out int total);
                Assert.Equal(3, total);
                Assert.Equal(name + "b", page.Single().Name);
            }
        }

        [Fact]
        public void AViewIsListedForItsProcessUntilItIsDeleted()
        {
            int bpId, viewId;
            using (var context = NewContext())
            {
                var bp = cf_business_processes.Create(context, Unique("viewbp"), "", null, false);
                // The view joins the business process through a collection navigation, so one Add
                // stores the link as well.
                var view = context.GetPersistenceContext().cf_view_profile_by_bp.Add(new cf_view_profile_by_bp { view_name = "v", cf_business_processes = new[] { bp } });
                context.Commit();
                bpId = bp.bp_id;
                viewId = view.view_id;
            }
            using (var context = NewContext())
            {
                Assert.Equal(new[] { viewId }, cf_view_profile_by_bp.GetAllViewProfilesByBPId(context, bpId).Select(v => v.view_id));
                // DeleteViewProfile returns true for an existing view. After the commit,
                // validation fails and the process lists no views.
                Assert.True(cf_view_profile_by_bp.DeleteViewProfile(context, viewId));
                context.Commit();
                Assert.False(cf_view_profile_by_bp.ValidateViewProfile(context, viewId));
                Assert.Empty(cf_view_profile_by_bp.GetAllViewProfilesByBPId(context, bpId));
            }
        }

        [Fact]
        public void OnlyActivatedUsersAreApproversBySid()
        {
            string active = Unique("sid"), inactive = Unique("sid");
            using (var context = NewContext())
            {
                context.GetPersistenceContext().cf_users.Add(new cf_users { username = active, sid = active, is_activated = 1 }.WithSnapshot());
                context.GetPersistenceContext().cf_users.Add(new cf_users { username = inactive, sid = inactive, is_activated = 0 }.WithSnapshot());
                context.Commit();
            }
            using (var context = NewContext())
            {
                Assert.Equal(new[] { active }, cf_users.GetActiveUsersBySID(context, new[] { active, inactive }).Select(u => u.sid));
                // Snapshot lookup by SID does not filter on activation, so both SIDs yield ids.
                Assert.Equal(2, cf_user_snapshot.GetSnapshotIdsBySid(context, new System.Collections.Generic.List<string> { active, inactive }).Count());
            }
        }

        [Fact]
        public void AnAttachmentLeadsToTheDataEntryThatHoldsIt()
        {
            string path = Unique("path");
            int attachmentId;
            using (var context = NewContext())
            {
                var attachment = new cf_bp_attachment_data { file_name = "a.pdf" };
                // The attachment is attached through the data row's collection, so one Add saves
                // both and links them.
                context.GetPersistenceContext().cf_bp_data.Add(new cf_bp_data { member_path = path, cf_bp_attachment_data = new[] { attachment } });
                context.Commit();
                attachmentId = attachment.attachment_id;
            }
            using (var context = NewContext())
            {
                Assert.Equal(path, cf_bp_attachment_data.GetBPDataByAttachmentId(context, attachmentId).member_path);
                Assert.Equal(new[] { "a.pdf" }, cf_bp_attachment_data.GetAttachmentFileNameListById(context, new[] { attachmentId }));
            }
        }

        [Fact]
        public void WorkBegunWithoutATransactionIsCommittedAndRolledBackAsItWasSaved()
        {
            string name = Unique("notx");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // With NoTracking set to true, SaveChanges writes the user straight away. The
                // assertion afterwards shows that neither Commit nor the later Rollback undoes it,
                // and that neither call fails.
                using (var transaction = db.BeginTransaction(NoTransaction: true))
                {
                    db.cf_users.Add(new cf_users { username = name, is_activated = 1 }.WithSnapshot());
                    db.SaveChanges();
                    transaction.Commit();
                    transaction.Rollback();
                }
            }
            using (var context = NewContext())
            {
                Assert.Equal(1, context.GetPersistenceContext().cf_users.Count(u => u.username == name));
            }
        }
    }

    /// <summary>
    /// WithSnapshot calls GetLatestSnapshot for its effect on the user's snapshots and returns the
    /// same user, so it can be chained inside an Add call.
    /// </summary>
    internal static class TestUsers
    {
        public static cf_users WithSnapshot(this cf_users user)
        {
            user.GetLatestSnapshot();
            return user;
        }
    }
}
