/*
 * Tests the repositories and query objects against a live database. Each test writes rows through
 * one context, commits, and disposes it, then reads them back through a fresh context, so the
 * assertions see what was stored rather than what the first context still tracks. Keys such as
 * SIDs, process names and resume ids get a random suffix from Unique, so repeated runs can share
 * one database without colliding. Some repositories take the entity context and others its
 * persistence context. The last test runs a migration step and checks the task rows it rewrote.
 */
using System;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using FormsMigration.Forms92_93;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The repositories (008) and a migration step (007) on the MariaDB database that scripts/db-start.sh starts and
    /// loads (settings FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER, FORMS_DB_PASSWORD as there), each repository
    /// created as the program creates it: on an entity context, or on the context itself as 019's container does.
    /// </summary>
    public class RepositoryTests
    {
        /// <summary>
        /// Every test opens its contexts through this, so a read after a commit runs in a separate
        /// context and goes to the database.
        /// </summary>
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Appends the first 12 hex digits of a new GUID; format "N" has no dashes. For example,
        /// Unique("S-1-5-") gives "S-1-5-" followed by 12 hex characters, which keeps keys apart
        /// across repeated runs.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Adds an activated user whose username, display name and SID are all the given SID. The
        /// row is only queued on the context and gets its user_id when the caller commits.
        /// </summary>
        private static cf_users AddUser(IFormsEntities db, string sid, UserType type)
        {
            var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = type };
            db.cf_users.Add(user);
            return user;
        }

        // Options

        [Fact]
        public void AnAnswersServerAddressThatIsSetIsReadBackUnderItsKey()
        {
            using (var context = NewContext())
            {
                // Both spellings of the key are removed first, so the read below can only succeed
                // if SetAnswersServerURL wrote the row under the key that GetFormsOptions uses for
                // OptionKeys.AnswerServerURL.
                context.GetPersistenceContext().Database.ExecuteSqlCommand(
                    "DELETE FROM cf_options WHERE optionname IN ('AnswerServerURL', 'AnswersServerURL')");
                new OptionRepository(context.GetPersistenceContext()).SetAnswersServerURL("http://127.0.0.1/answers");
            }

            // A second context, so the value comes from the database and not from the first
            // context's tracked entities.
            using (var context = NewContext())
            {
                var options = new OptionRepository(context.GetPersistenceContext());
                Assert.Equal("http://127.0.0.1/answers", options.GetFormsOptions(OptionKeys.AnswerServerURL));
            }
        }

        [Fact]
        public void AnOptionTheContextHoldsIsFoundByItsKeyWithoutAQuery()
        {
            using (var context = NewContext())
            {
                // The repository is built on the entity context itself. The set and the read share
                // this one context, and no Commit is called between them.
                var options = new OptionRepository(context);
                // The stored "1" is what GetWFServerSSLFromCache must turn into true.
                options.SetFormsOptions(OptionKeys.WFSSL, "1");
                Assert.True(options.GetWFServerSSLFromCache());
            }
        }

        [Fact]
        public void ATenantSpecificOptionOfATenantNotFoundIsTheDefaultTenants()
        {
            using (var context = NewContext())
            {
                var options = new OptionRepository(context);
                // -987654 is an id no tenant has. The value set without a tenant id is expected
                // back for it.
                options.SetFormsOptions(OptionKeys.EmailSender, "tenant0@example.test");
                Assert.Equal("tenant0@example.test", options.GetFormsOptions(OptionKeys.EmailSender, tenantID: -987654));
            }
        }

        [Fact]
        public void ATenantNotFoundHasTheDefaultNotificationSettingsAndNoPaymentGateway()
        {
            using (var context = NewContext())
            {
                var options = new OptionRepository(context);
                // The defaults expected for an unknown tenant are a trigger time of "08:00 AM",
                // e-mail priority that follows the user task's priority, and a gateway object with
                // an empty merchant id rather than null.
                Assert.Equal("08:00 AM", options.GetAggregateNotificationSettings(-987654).TriggerTime);
                Assert.True(options.IsEmailPriorityFollowingUsertaskPriority(-987654));
                Assert.Equal("", options.GetPaymentGateway(1, -987654).merchant_id);
                Assert.Empty(options.GetPaymentGateways(-987654));
                // Deleting a gateway the tenant doesn't have must not throw; the test passes if
                // this call returns.
                options.DeletePaymentGateway(1, -987654);
            }
        }

        [Fact]
        public void TheServerAddressForEmailIsEmptyWhenNeitherItNorTheHostIsSet()
        {
            // The transaction is disposed without being committed, so the deletes below are meant
            // to stay within this test.
            using (var context = NewContext())
            using (context.GetPersistenceContext().BeginTransaction())
            {
                context.GetPersistenceContext().Database.ExecuteSqlCommand(
                    "DELETE FROM cf_options WHERE optionname IN ('FormsServerForEmail', 'FormsHost')");
                // With both FormsServerForEmail and FormsHost gone, the expected result is an
                // empty string, not null.
                Assert.Equal("", new OptionRepository(context).GetFormsServerForEmail());
            }
        }

        // Users and groups

        [Fact]
        public void AUserAndAGroupAreFoundBySidAndAParticipantIsToldApart()
        {
            // Three distinct SIDs: a local user, a group and a participant user.
            string sid = Unique("S-1-5-"), groupSid = Unique("S-1-5-"), participantSid = Unique("S-1-5-");
            int userId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var user = AddUser(db, sid, UserType.LocalUser);
                AddUser(db, participantSid, UserType.Participant);
                db.cf_usergroups.Add(new cf_usergroups { sid = groupSid, full_group_name = groupSid, is_activated = 1 });
                // One commit saves all three rows and fills in user.user_id, which is read just
                // after.
                context.Commit();
                userId = user.user_id;
            }

            using (var context = NewContext())
            {
                var users = new UserRepository(context.GetPersistenceContext());
                Assert.Equal(userId, users.GetUserBySID(sid).user_id);
                Assert.Equal(sid, users.GetSIDByUserId(userId));
                Assert.Equal(groupSid, users.GetSingleUsergroupBySId(groupSid).full_group_name);
                // Looking up the group's SID as a user must return null, so the user lookup
                // doesn't reach cf_usergroups.
                Assert.Null(users.GetUserBySID(groupSid));
                // Participant status comes from user_type: the Participant user gives true and the
                // LocalUser gives false.
                Assert.True(users.IsParticipantUser(participantSid));
                Assert.False(users.IsParticipantUser(sid));
            }
        }

        [Fact]
        public void SwitchingToFederatedSignInDisablesTheRepositoryAccountsOnly()
        {
            string repoSid = Unique("S-1-5-"), localSid = Unique("S-1-5-");
            using (var context = NewContext())
            {
                AddUser(context.GetPersistenceContext(), repoSid, UserType.RepoUser);
                AddUser(context.GetPersistenceContext(), localSid, UserType.LocalUser);
                context.Commit();
                // Called after Commit on the same context, so both users are saved before the
                // repository updates them.
                new UserRepository(context).DisableAllRepositoryUsers();
            }

            using (var context = NewContext())
            {
                var users = new UserRepository(context);
                // Only the RepoUser row is expected at is_activated 0. The cast lets the value be
                // compared with the int literal.
                Assert.Equal(0, (int)users.GetUserBySID(repoSid).is_activated);
                Assert.Equal(1, (int)users.GetUserBySID(localSid).is_activated);
            }
        }

        // Process design

        [Fact]
        public void AFormulaIsFoundWithItsIncludesThoughItsSetIsNamedFormulae()
        {
            int id;
            using (var context = NewContext())
            {
                var formula = new field_typed_formula { expression = "=1+1" };
                // The set is named formulae while the entity type is field_typed_formula, and
                // FindIncluding must still reach it.
                context.GetPersistenceContext().formulae.Add(formula);
                context.Commit();
                id = formula.id;
            }

            using (var context = NewContext())
            {
                Assert.Equal("=1+1", new FormulaRepository(context).FindIncluding(id).expression);
            }
        }

        // Variables

        [Fact]
        public void ClearingAMembersRelationshipsRemovesEachOfThem()
        {
            int memberId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Entities need a top-level process and the process a business process, so these
                // are created and committed before anything refers to them.
                var process = new cf_bp_processes { process_name = Unique("p"), cf_business_processes = new cf_business_processes { name = Unique("bp") } };
                db.cf_bp_processes.Add(process);
                context.Commit();
                var root = new entity { name = "root", top_level_process = process };
                var items = new entity { name = "items", top_level_process = process };
                db.entity.AddRange(new[] { root, items });
                // Each commit gives rows their generated ids before the next rows refer to them.
                // The member needs root.id and items.id, and the relationships need
                // itemsMember.id.
                context.Commit();
                var itemsMember = new member("items", 0, root.id) { entity_associated_id = items.id };
                db.member.Add(itemsMember);
                context.Commit();
                foreach (var name in new[] { "a", "b" })
                    db.relationship.Add(new relationship { name = name, entity_from_id = root.id, member_from_id = itemsMember.id, entity_to_id = items.id });
                context.Commit();
                memberId = itemsMember.id;
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The member is loaded in the new context. The removal reaches the database only
                // through the Commit that follows, and the count below then queries it.
                new MemberRepository(context).ClearAllRelationships(db.member.Find(memberId));
                context.Commit();
                Assert.Equal(0, db.relationship.Count(r => r.member_from_id == memberId));
            }
        }

        // Instances and tasks

        [Fact]
        public void DeletingATaskWithoutAnEmailApprovalLeavesNothingBehind()
        {
            string resumeId = Unique("r");
            using (var context = NewContext())
            {
                // No approval row has this resume id. The test passes if both Delete and Commit
                // return without throwing.
                new EmailApprovalRepository(context).Delete(resumeId);
                context.Commit();
            }
        }

        [Fact]
        public void AnInstanceIsReadWithTheStepsOfItsProcess()
        {
            int instanceId;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var process = new cf_bp_processes { process_name = Unique("p") };
                // The step hangs off the process and the instance points to the process by
                // navigation, so one Commit inserts all three and fills in their keys.
                process.cf_bp_steps = new[] { new cf_bp_steps { name = "approve", step_type = "userTask" } };
                db.cf_bp_processes.Add(process);
                var instance = new cf_bp_main_instances { title = "request", cf_bp_processes = process, user_snapshot_id = -5 };
                db.cf_bp_main_instances.Add(instance);
                context.Commit();
                instanceId = instance.bp_instance_id;
            }

            using (var context = NewContext())
            {
                // Only the Steps component is requested for preloading. The assertion then walks
                // from the instance through cf_bp_processes to cf_bp_steps.
                var steps = new InstancePreLoadingComponents { Components = new[] { InstanceComponents.Steps }.ToList() };
                var instance = new InstanceQueryObject().DoViewQueryByKey(instanceId, steps, entityContext: context);
                Assert.Equal("approve", instance.cf_bp_processes.cf_bp_steps.Single().name);
            }
        }

        [Fact]
        public void AnArchivedTaskIsFoundByItsKey()
        {
            string resumeId = Unique("r");
            int id;
            using (var context = NewContext())
            {
                var archive = new cf_bp_worker_instnc_to_resume_archive { resume_id = resumeId, step_name = "approve" };
                context.GetPersistenceContext().cf_bp_worker_instnc_to_resume_archive.Add(archive);
                context.Commit();
                id = archive.id;
            }

            using (var context = NewContext())
            {
                // The archive row is looked up by the generated id read after the first commit.
                Assert.Equal(resumeId, new WorkerResumeArchiveQueryObject().QueryByKey(id, entityContext: context).resume_id);
            }
        }

        // Reports

        [Fact]
        public void ATaskCycleTimeLeavesTheWeekendOutWhenAsked()
        {
            int processId, stepId;
            using (var context = NewContext())
            {
                // step_id is set explicitly to 1. The process comes in by navigation, so
                // process_id is only known after the Commit.
                var step = new cf_bp_steps { step_id = 1, name = "approve", step_type = "userTask", cf_bp_processes = new cf_bp_processes { process_name = Unique("p") } };
                context.GetPersistenceContext().cf_bp_steps.Add(step);
                context.Commit();
                (processId, stepId) = (step.process_id, step.step_id);
                // Friday 10:00 to Monday 10:00: three days, one of them a working day.
                context.GetPersistenceContext().cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history
                {
                    process_id = processId, step_id = stepId, status = "complete",
                    task_first_assigned_date = new DateTime(2026, 12, 18, 10, 0, 0), finish_date = new DateTime(2026, 12, 21, 10, 0, 0)
                });
                context.Commit();
            }

            using (var context = NewContext())
            {
                // The filter on both process_id and step_id limits the data to the single history
                // row added above.
                var histories = context.GetPersistenceContext().cf_bp_worker_instance_history.Where(h => h.process_id == processId && h.step_id == stepId);
                // With skipWeekend the span counts as 86400 seconds, one day. Without it, the span
                // is the full 3 × 86400 = 259200.
                Assert.Equal(86400, histories.GetTaskLengthMetricData(0, skipWeekend: true).Single().total_cycle_time);
                Assert.Equal(3 * 86400, histories.GetTaskLengthMetricData(0).Single().total_cycle_time);
            }
        }

        [Fact]
        public void StaticReportsAreListedAPageAtATimeInTheAskedOrder()
        {
            string owner = Unique("S-1-5-");
            using (var context = NewContext())
            {
                // The names are saved in the order b, c, a, so ordering by name and saved order
                // differ.
                foreach (var name in new[] { "b", "c", "a" })
                    context.GetPersistenceContext().cf_bp_static_reports.Add(new cf_bp_static_reports { name = name, created_by_sid = owner });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var reports = new StaticReportQueryObject();
                Assert.Equal(3, reports.DoQueryForCounts(r => r.created_by_sid == owner, context));
                // Name descending gives c, b, a. Offset 1 skips c and limit 2 takes b, a. The
                // sr_id and second name keys only break ties, and three distinct names have none.
                var page = reports.DoQuery(r => r.created_by_sid == owner, r => r.name, SortDirection.Descending, r => r.sr_id, SortDirection.Ascending,
                    r => r.name, SortDirection.Ascending, limit: 2, offset: 1, appContext: context);
                Assert.Equal(new[] { "b", "a" }, page.Select(r => r.name));
            }
        }

        [Fact]
        public void StaticReportsAskedAPageAtATimeWithoutASortComeInTheOrderTheyWereSaved()
        {
            string owner = Unique("S-1-5-");
            using (var context = NewContext())
            {
                foreach (var name in new[] { "b", "c", "a" })
                    context.GetPersistenceContext().cf_bp_static_reports.Add(new cf_bp_static_reports { name = name, created_by_sid = owner });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var reports = new StaticReportQueryObject();
                // No sort key is given, so the page follows saved order b, c, a, and offset 1 with
                // limit 2 gives c, a. The type arguments must be written out because null keys
                // leave nothing to infer them from.
                var page = reports.DoQuery<int, int, int>(r => r.created_by_sid == owner, null, SortDirection.Ascending, null, null, null, null, limit: 2, offset: 1, appContext: context);
                Assert.Equal(new[] { "c", "a" }, page.Select(r => r.name));
                // With no filter either, rows of every owner are included, so at least three exist
                // and the page still holds exactly two.
                Assert.Equal(2, reports.DoQuery<int, int, int>(null, null, SortDirection.Ascending, null, null, null, null, limit: 2, offset: 1, appContext: context).Count());
            }
        }

        [Fact]
        public void OpenTasksAreCountedByDueDateForTheUserAndTheTeamThatHoldThem()
        {
            string stepName = Unique("step");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // These snapshots serve as task owner, approver and team creator.
                var owner = AddUser(db, Unique("S-1-5-"), UserType.LocalUser).GetLatestSnapshot();
                var approver = AddUser(db, Unique("S-1-5-"), UserType.LocalUser).GetLatestSnapshot();
                var team = new team { name = Unique("team"), creator_snapshot = owner };
                db.team.Add(team);
                context.Commit(); // a task of no team keeps team_id 0, which a team not yet saved would also have
                // Adds one open task of this test's step with an optional due date, owner and
                // team, plus one approver row per snapshot given.
                void Task(DateTime? due, cf_user_snapshot taskOwner, team holder, params cf_user_snapshot[] approvers)
                {
                    var task = new cf_bp_worker_instnc_to_resume { resume_id = Unique("r"), step_name = stepName, due_date = due, task_owner_snapshot = taskOwner, team = holder };
                    foreach (var a in approvers)
                        db.cf_bp_instance_approvers.Add(new cf_bp_instance_approvers { cf_bp_worker_instnc_to_resume = task, cf_user_snapshot = a });
                    db.cf_bp_worker_instnc_to_resume.Add(task);
                }
                // The five tasks are: the owner's, overdue by an hour; the approver's, due in two
                // hours; one with no due date shared by owner and approver; the team's, due in
                // three days; and the team's, overdue by five hours.
                Task(DateTime.UtcNow.AddHours(-1), owner, null);
                Task(DateTime.UtcNow.AddHours(2), null, null, approver);
                Task(null, null, null, owner, approver);
                Task(DateTime.UtcNow.AddDays(3), null, team, approver);
                Task(DateTime.UtcNow.AddHours(-5), null, team);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var tasks = new WorkerResumeQueryObject();
                // Two user rows are expected, in this order: one overdue task for the owner and
                // one due within 24 hours for the approver. The undated shared task adds to
                // neither total.
                var users = tasks.DoQueryForUserTotals(wr => wr.step_name == stepName, "overdue", context).ToList();
                Assert.Equal(new[] { (1, 0, 0), (0, 1, 0) }, users.Select(t => (t.overdue, t.dueWithin24Hours, t.onTime)));
                var teams = tasks.DoQueryForTeamTotals(wr => wr.step_name == stepName, "name", context).Single();
                // The team has one overdue task and one on time, since three days lies outside the
                // 24-hour window.
                Assert.Equal((1, 0, 1), (teams.overdue, teams.dueWithin24Hours, teams.onTime));
            }
        }

        // Migration step 6 -> 7 (9.2 -> 9.3)

        [Fact]
        public void ATaskWaitingOnOneApproverIsClaimedForThatApprover()
        {
            // The "single" task gets one approver and the "shared" task gets two; only "single"
            // should be claimed.
            string single = Unique("r"), shared = Unique("r");
            int approverSnapshot;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var one = AddUser(db, Unique("S-1-5-"), UserType.LocalUser).GetLatestSnapshot();
                var two = AddUser(db, Unique("S-1-5-"), UserType.LocalUser).GetLatestSnapshot();
                cf_bp_worker_instnc_to_resume Task(string id, params cf_user_snapshot[] approvers)
                {
                    // Both tasks start as StartedWaiting, so a change of status on the
                    // single-approver task can be seen.
                    var task = new cf_bp_worker_instnc_to_resume { resume_id = id, status = WorkerInstanceToResumeStatus.StartedWaiting, step_name = "approve" };
                    foreach (var approver in approvers)
                        db.cf_bp_instance_approvers.Add(new cf_bp_instance_approvers { cf_bp_worker_instnc_to_resume = task, cf_user_snapshot = approver });
                    db.cf_bp_worker_instnc_to_resume.Add(task);
                    return task;
                }
                Task(single, one);
                Task(shared, one, two);
                context.Commit();
                // one.id is read after Commit because the snapshot's id is generated on save.
                approverSnapshot = one.id;
            }

            using (var context = NewContext())
            {
                // No Commit is called here. The next context checks that the migrator's changes
                // reached the database.
                new TaskMigrator(context).ClaimSingleApproverTasks();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var claimed = db.cf_bp_worker_instnc_to_resume.Single(r => r.resume_id == single);
                // The claimed task moves to StartedUnclaimed and gets its only approver as owner.
                // The shared task keeps StartedWaiting.
                Assert.Equal(WorkerInstanceToResumeStatus.StartedUnclaimed, claimed.status);
                Assert.Equal(approverSnapshot, claimed.task_owner_snapshot.id);
                Assert.Equal(WorkerInstanceToResumeStatus.StartedWaiting, db.cf_bp_worker_instnc_to_resume.Single(r => r.resume_id == shared).status);
            }
        }
    }
}
