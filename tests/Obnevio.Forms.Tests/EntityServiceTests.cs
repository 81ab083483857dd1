/*
 * Exercises the task and team services against a real database, through fresh contexts from
 * TestDatabase. The private helpers seed committed rows in a set order. AddUsers comes first,
 * since AddTeam needs the user_id values it gets back. AddTeamTask then links an unclaimed task
 * and its approver row to that team. Each fact calls the services on those tracked entities and
 * checks one behaviour: visibility, performing rights, team listings, round-robin choice, claiming
 * and unlocking, a variable migration, or the overdue query. Names built from random GUIDs keep
 * the rows of one run from colliding with rows left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Forms.Persistence.EntityFramework.Repositories;
using FormsMigration.Forms_911_92;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Services;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The task services of 004 (team membership, visibility, round robin, the task lock) on the MariaDB database that
    /// scripts/db-start.sh starts (settings FORMS_DB_* as there), through the program's own context.
    /// </summary>
    public class EntityServiceTests
    {
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Appends the first 12 hex digits of a new GUID to the prefix; format "N" has no hyphens,
        /// so "team" becomes "team" plus 12 hex characters. Uniqueness across rows is only probable
        /// and is not checked.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Commits so that the database assigns each user_id before teams, order entries or
        /// snapshots refer to it. A count of 0 gives an empty array and a commit with nothing to
        /// write.
        /// </summary>
        private static cf_users[] AddUsers(GeneralEntityContext context, int count)
        {
            // Each user gets one random SID, which also serves as the username and display name;
            // every user is an activated local user.
            var users = Enumerable.Range(0, count).Select(i => Unique("S-1-5-")).Select(sid =>
                new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser }).ToArray();
            context.GetPersistenceContext().cf_users.AddRange(users);
            context.Commit();
            return users;
        }

        private static team AddTeam(GeneralEntityContext context, params (cf_users user, TeamMemberRights rights, bool left)[] members)
        {
            var team = new team { name = Unique("team"), team_member = new List<team_member>() };
            foreach (var (user, rights, left) in members)
            {
                // When the left flag is true, the member gets a leave date of now. The first fact
                // shows the effect: such a member neither sees the task nor may perform it.
                team.team_member.Add(new team_member { user_group_id = user.user_id, member_rights = rights, leave_date = left ? DateTime.UtcNow : (DateTime?)null });
            }
            context.GetPersistenceContext().team.Add(team);
            context.Commit();
            return team;
        }

        /// <summary>
        /// An unclaimed task of a running instance, offered to the team as a whole.
        /// </summary>
        private static cf_bp_worker_instnc_to_resume AddTeamTask(GeneralEntityContext context, team team)
        {
            // The step's process is the instance's own process object, so both refer to the one
            // process row that gets inserted.
            var instance = new cf_bp_main_instances { title = "request", user_snapshot_id = -5, cf_bp_processes = new cf_bp_processes { process_name = Unique("p") } };
            // The team may be null, as the overdue fact passes it; the task and its approver row
            // then name no team.
            var resume = new cf_bp_worker_instnc_to_resume
            {
                resume_id = Unique("r"), step_name = "approve", status = WorkerInstanceToResumeStatus.New, team = team,
                cf_bp_worker_instances = new cf_bp_worker_instances { cf_bp_main_instances = instance, cf_bp_steps = new cf_bp_steps { name = "approve", step_type = "userTask", cf_bp_processes = instance.cf_bp_processes } },
                cf_bp_instance_approvers = new List<cf_bp_instance_approvers> { new cf_bp_instance_approvers { team = team } }
            };
            // Adding only the resume row is enough. The worker instance, step, main instance,
            // process and approver row reach the context through navigation properties, and the
            // same commit inserts them.
            context.GetPersistenceContext().cf_bp_worker_instnc_to_resume.Add(resume);
            context.Commit();
            return resume;
        }

        [Fact]
        public void ATeamTaskIsSeenByItsMembersAndDoneOnlyByThoseWhoMayPerformIt()
        {
            using (var context = NewContext())
            {
                var u = AddUsers(context, 4);
                // u[0] may view and perform, u[1] is a plain member, u[2] may perform but has
                // left, and u[3] belongs to no team.
                var team = AddTeam(context, (u[0], TeamMemberRights.VIEW_TASKS | TeamMemberRights.PerformTask, false),
                    (u[1], TeamMemberRights.MEMBER, false), (u[2], TeamMemberRights.PerformTask, true));
                var task = AddTeamTask(context, team);
                var service = new TaskAssignmentService(context);

                // Visibility follows current membership. Both present members see the task
                // whatever their rights, while the former member and the outsider do not.
                Assert.True(service.IsTaskVisibleToUser(task, u[0].user_id));
                Assert.True(service.IsTaskVisibleToUser(task, u[1].user_id));
                Assert.False(service.IsTaskVisibleToUser(task, u[2].user_id));
                Assert.False(service.IsTaskVisibleToUser(task, u[3].user_id));
                // Performing needs PerformTask on top of membership, so u[1], with MEMBER only,
                // sees the task but may not do it.
                Assert.True(service.IsTaskAvailableAndUserCanPerformTask(task, u[0].user_id));
                Assert.False(service.IsTaskAvailableAndUserCanPerformTask(task, u[1].user_id));
                // While the task has no owner, it reports the team's name as its assignee.
                Assert.Equal(team.name, service.GetUserTaskAssignedTo(task));

                // Setting an owner snapshot hands the task to u[3]. The commit fills
                // owner_snapshot_id from the navigation property, which the next assert checks.
                task.task_owner_snapshot = u[3].GetLatestSnapshot();
                context.Commit();
                Assert.Equal(task.task_owner_snapshot.id, task.owner_snapshot_id);
                // Once the task has an owner, that owner sees it even from outside the team, and a
                // plain member no longer does.
                Assert.True(service.IsTaskVisibleToUser(task, u[3].user_id));
                Assert.False(service.IsTaskVisibleToUser(task, u[1].user_id));

                // The deletion is never committed, so the service reads the flag from the tracked
                // team entity. A deleted team hides the task even from a member with view rights.
                team.is_deleted = true;
                Assert.False(service.IsTaskVisibleToUser(task, u[0].user_id));
            }
        }

        [Fact]
        public void TeamsAreListedForAMemberAndManagersByTheirAdminRights()
        {
            using (var context = NewContext())
            {
                var u = AddUsers(context, 2);
                var managed = AddTeam(context, (u[0], TeamMemberRights.MEMBER, false), (u[1], TeamMemberRights.MEMBER, false));
                // The admin right is set on the tracked member row; the commit below saves it
                // together with the deleted flag.
                managed.team_member.First(m => m.user_group_id == u[0].user_id).admin_rights = TeamAdminRights.MANAGE_MEMBERS;
                var other = AddTeam(context, (u[0], TeamMemberRights.MEMBER, false));
                var deleted = AddTeam(context, (u[0], TeamMemberRights.MEMBER, false));
                deleted.is_deleted = true;
                context.Commit();
                var service = new TeamUserService(context);

                // Both sides are sorted because the service returns the teams in no fixed order.
                // The deleted team is left out.
                Assert.Equal(new[] { managed.id, other.id }.OrderBy(i => i), service.GetAllActiveTeamsForUser(u[0]).Select(t => t.id).OrderBy(i => i));
                // Only the team where u[0] holds MANAGE_MEMBERS counts. u[1], a plain member
                // there, manages no team.
                Assert.Equal(new[] { managed.id }, service.GetAllTeamIdsWhereUserIsManagerOrAbove(u[0]));
                Assert.Empty(service.GetAllTeamIdsWhereUserIsManagerOrAbove(u[1]));
                // Common users are those found in every listed team. u[1] is only in the managed
                // team, so u[0] alone remains.
                Assert.Equal(new[] { u[0].user_id }, service.GetCommonTeamUsers(new List<int> { managed.id, other.id }).Select(c => c.user_id));
            }
        }

        [Fact]
        public void RoundRobinGivesTasksToNewcomersFirstThenToWhoWaitedLongest()
        {
            using (var context = NewContext())
            {
                var u = AddUsers(context, 4);
                // u[3] lacks PerformTask, so it is never a candidate.
                var team = AddTeam(context, (u[0], TeamMemberRights.PerformTask, false), (u[1], TeamMemberRights.PerformTask, false),
                    (u[2], TeamMemberRights.PerformTask, false), (u[3], TeamMemberRights.MEMBER, false));
                // u[0] holds order 3 and u[1] holds order 5, which equals prev_order. u[2] has no
                // entry at all.
                var roundRobin = new round_robin_distribution { team = team, prev_order = 5 };
                roundRobin.distribution_order.Add(new distribution_order { user_id = u[0].user_id, cf_users = u[0], order = 3 });
                roundRobin.distribution_order.Add(new distribution_order { user_id = u[1].user_id, cf_users = u[1], order = 5 });
                context.GetPersistenceContext().round_robin_distribution.Add(roundRobin);
                var service = new TaskAssignmentService(context);

                var first = AddTeamTask(context, team);
                // u[2], which has no order entry, is chosen before anyone who has one, and the
                // task moves from New to Ready.
                Assert.Equal(u[2].user_id, service.TryAutoAssignTask(first, roundRobin).user_id);
                Assert.Equal(WorkerInstanceToResumeStatus.Ready, first.status);
                var second = AddTeamTask(context, team);
                // Next the lowest order wins: u[0] at 3 comes before u[1] at 5. The two
                // assignments together take prev_order from 5 to 7.
                Assert.Equal(u[0].user_id, service.TryAutoAssignTask(second, roundRobin).user_id);
                Assert.Equal(7, roundRobin.prev_order);
                context.Commit();

                // A task that is already assigned is not assigned again; the call returns null.
                Assert.Null(service.TryAutoAssignTask(second, roundRobin));
                var empty = AddTeamTask(context, AddTeam(context, (u[3], TeamMemberRights.MEMBER, false)));
                // A team whose only member lacks PerformTask has no candidate, so the call throws
                // with FilterTeamHasNoMembers instead of returning null.
                Assert.Equal(FormsErrorCode.FilterTeamHasNoMembers, Assert.ThrowsAny<Exception>(() => service.TryAutoAssignTask(empty, roundRobin)).GetErrorCode());
            }
        }

        [Fact]
        public void AMemoizedFunctionKeepsApartArgumentsWhoseTextsJoinAlike()
        {
            // Joined without a separator, the arguments (1, 23) and (12, 3) would both read "123",
            // and the second call would then return "1/23". The asserts require a separate cache
            // entry for each.
            Func<int, int, string> step = (process, id) => process + "/" + id;
            var cachedStep = FunctionCacheService.Memoize(step);
            Assert.Equal("1/23", cachedStep(1, 23));
            Assert.Equal("12/3", cachedStep(12, 3));

            // The same check across four parameters, one of them nullable: "" with 10 and "1" with
            // 0 both join to "10".
            Func<string, bool, string, int?, string> option = (key, addIfNull, defaultValue, tenant) => defaultValue + "@" + tenant;
            var cachedOption = FunctionCacheService.Memoize(option);
            Assert.Equal("@10", cachedOption("FormsHost", false, "", 10));
            Assert.Equal("1@0", cachedOption("FormsHost", false, "1", 0));
        }

        [Fact]
        public void ATaskIsLockedForOneCallerAtATimeAndReleased()
        {
            // The seeding context is disposed before the claims, so the two contexts below start
            // with nothing tracked and read the task from the database.
            string resumeId;
            int member;
            using (var context = NewContext())
            {
                var u = AddUsers(context, 1);
                member = u[0].user_id;
                // The only member has just VIEW_TASKS, which is enough for CheckAuthority below.
                resumeId = AddTeamTask(context, AddTeam(context, (u[0], TeamMemberRights.VIEW_TASKS, false))).resume_id;
            }

            using (var first = NewContext())
            using (var second = NewContext())
            {
                // BPLevelDetail preloading makes the worker instance and main instance available
                // on the claimed task, so the title can be read after the claim.
                Assert.True(cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(first, resumeId, null, out var claimed, InstanceToResumePreLoading.BPLevelDetail));
                Assert.Equal(WorkerInstanceToResumeStatus.In_Progress, claimed.status);
                Assert.Equal("request", claimed.cf_bp_worker_instances.cf_bp_main_instances.title);
                // The second context sees the In_Progress status saved by the first. It fails with
                // AlreadyClaimed rather than returning false.
                var exception = Assert.ThrowsAny<Exception>(() => cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(second, resumeId, null, out _));
                Assert.Equal(FormsErrorCode.AlreadyClaimed, exception.GetErrorCode());
                // An id with no matching row returns false and sets the out value to null instead
                // of throwing.
                Assert.False(cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(second, Unique("r"), null, out var missing));
                Assert.Null(missing);

                // Unlocking succeeds once; the second attempt returns false.
                Assert.True(cf_bp_worker_instnc_to_resume.TryUnlockWorkerInstanceToResume(first, resumeId));
                Assert.False(cf_bp_worker_instnc_to_resume.TryUnlockWorkerInstanceToResume(first, resumeId));
                var repository = new WorkerInstanceToResumeRepository(second);
                var task = repository.Find(resumeId);
                // The second context may still track the task as it loaded it during its failed
                // claim. Reload reads the status that the unlock saved.
                second.GetPersistenceContext().Entry(task).Reload();
                Assert.Equal(WorkerInstanceToResumeStatus.New, task.status);
                // The team member passes the authority check; -5 is not the id of any member here,
                // so it fails.
                Assert.True(repository.CheckAuthority(task, member));
                Assert.False(repository.CheckAuthority(task, -5));
            }
        }
        // A root process of a new business process with these attributes, as proxies, as the migration step finds them when it loads the rows.
        private static cf_bp_processes AddRootProcess(IFormsEntities db, params (string attribute, string type)[] datasets)
        {
            var root = db.cf_bp_processes.Create();
            root.process_name = Unique("p");
            // is_global is set here, and it is the field that the second migration fact leaves
            // unset on its other process.
            root.is_global = 1;
            root.cf_business_processes = new cf_business_processes { name = Unique("bp") };
            foreach (var (attribute, type) in datasets)
            {
                var dataset = db.cf_bp_dataset.Create();
                dataset.attribute_name = attribute;
                dataset.attribute_type = type;
                dataset.cf_bp_processes = root;
                db.cf_bp_dataset.Add(dataset);
            }
            // Nothing is committed here. The caller's commit writes the process together with its
            // datasets.
            db.cf_bp_processes.Add(root);
            return root;
        }
        [Fact]
        public void TheVariableMigrationGivesTheAttributesOfARootProcessMembersAndMemberPaths()
        {
            using (var context = NewContext())
            using (context.GetPersistenceContext().BeginTransaction())
            {
                // The step walks every business process; inside this transaction, which is never committed, only this one is left.
                var db = context.GetPersistenceContext();
                var root = AddRootProcess(db, ("name", "text"), ("items", "collection"));
                // The commit writes inside the open transaction so that root.bp_id is assigned
                // before the delete below uses it.
                context.Commit();
                // Removing every other business process leaves the migrator a single one to walk,
                // so the asserts see only its results.
                db.Database.ExecuteSqlCommand("DELETE FROM cf_business_processes WHERE bp_id <> @p0", root.bp_id);

                using (var log = new StreamWriter(new MemoryStream()))
                {
                    // The migration log goes to a memory stream that is discarded.
                    new VariableManagementMigrator(context, log).MigrateDatabase();
                }

                // Including the member and its associated entity loads both with the datasets,
                // ready for the asserts.
                var datasets = db.cf_bp_dataset.Include("member.entity_associated").Where(d => d.cf_bp_processes.process_id == root.process_id).ToList();
                var name = datasets.Single(d => d.attribute_name == "name");
                var items = datasets.Single(d => d.attribute_name == "items");
                // A text attribute's path is its member id alone; member 42 gives "42".
                Assert.Equal(name.member.id.ToString(), name.member_path);
                // A collection attribute's path ends in an underscore, such as "42_". Its member
                // points to a Custom entity, and exactly one relationship leads to that member.
                Assert.Equal(items.member.id + "_", items.member_path);
                Assert.Equal(entity_type.Custom, items.member.entity_associated.type);
                Assert.Equal(1, db.relationship.Count(r => r.member_to_id == items.member.id));
            }
        }
        [Fact]
        public void TheVariableMigrationPassesOverABusinessProcessWithoutARootProcess()
        {
            using (var context = NewContext())
            using (context.GetPersistenceContext().BeginTransaction())
            {
                // As above: inside this transaction, never committed, only these two business processes are left.
                var db = context.GetPersistenceContext();
                var root = AddRootProcess(db, ("name", "text"));
                // This process leaves is_global unset, so its business process has no root, and
                // the migrator must pass over it without failing.
                var local = db.cf_bp_processes.Create();
                local.process_name = Unique("p");
                local.cf_business_processes = new cf_business_processes { name = Unique("bp") };
                db.cf_bp_processes.Add(local);
                context.Commit();
                db.Database.ExecuteSqlCommand("DELETE FROM cf_business_processes WHERE bp_id NOT IN (@p0, @p1)", root.bp_id, local.bp_id);

                using (var log = new StreamWriter(new MemoryStream()))
                {
                    new VariableManagementMigrator(context, log).MigrateDatabase();
                }

                // Single fails unless the root process ends up with exactly one dataset, the one
                // added above.
                var name = db.cf_bp_dataset.Include("member").Single(d => d.cf_bp_processes.process_id == root.process_id);
                Assert.Equal(name.member.id.ToString(), name.member_path);
            }
        }
        [Fact]
        public void ATaskLikelyOverdueCarriesTheChanceCachedForTheLastStepOfItsBranch()
        {
            using (var context = NewContext())
            {
                // The task is created with no team.
                var task = AddTeamTask(context, null);
                var older = new cf_bp_worker_instance_history { status = "complete" };
                var last = new cf_bp_worker_instance_history { status = "waiting" };
                // Two history rows for the same worker instance, in insertion order. The commit
                // assigns their ids so that the predictions can refer to them.
                task.cf_bp_worker_instances.cf_bp_worker_instance_history = new List<cf_bp_worker_instance_history> { older, last };
                context.Commit();
                // The earlier row gets 0.1 and the last row 0.8; only the last row's value may
                // show up.
                foreach (var (history, chance) in new[] { (older, 0.1m), (last, 0.8m) })
                {
                    context.GetPersistenceContext().cached_overdue_predictions.Add(new cached_overdue_predictions
                    {
                        history_id = history.history_id, overdue_chance = chance, exclude_weekends = true, update_date = DateTime.UtcNow
                    });
                }
                context.Commit();

                // The filter limits the totals to this one task, so rows from other runs do not
                // enter them.
                var totals = new WorkerResumeQueryObject().DoQueryForTaskLikelyOverdueTotals(wr => wr.resume_id == task.resume_id, true, context);
                // Even after sorting and taking the top five, the single task yields exactly one
                // total.
                var total = Assert.Single(totals.OrderByDescending(t => t.likelyOverdue).Take(5).ToList());
                Assert.Equal(0.8m, total.likelyOverdue);
                Assert.Equal("approve", total.taskName);
                // The predictions were stored with exclude_weekends true; with the flag false, the
                // query returns nothing for this task.
                Assert.Empty(new WorkerResumeQueryObject().DoQueryForTaskLikelyOverdueTotals(wr => wr.resume_id == task.resume_id, false, context).ToList());
            }
        }
    }
}
