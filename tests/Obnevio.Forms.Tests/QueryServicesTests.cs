/*
 * Runs the query and command services against a database, with each test opening its own context
 * from TestDatabase.NewContext, adding rows through the persistence context, committing, then
 * calling one service and checking the data contracts it returns. NewUser, NewProcessAdmin and
 * Seed store users, a role grant and a business process with its instances. SignIn builds the
 * request context and also replaces the thread's current principal, which stays in place until the
 * next SignIn. Random Guid suffixes keep names and SIDs apart from rows earlier tests left in the
 * same database. Seeded rows are committed before a service reads them, and generated ids such as
 * user_id or bp_id are read only after that Commit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;
using Obnevio.Forms.SharedServices.QueryServices;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// 019's query services as the background callers (009's exports, 018's scheduled reports) run them: a database context and
    /// the identity of the user they act for.
    /// </summary>
    public class QueryServicesTests
    {
        /// <summary>
        /// The string is parsed with the invariant culture, so "2024-03-10 03:30" reads the same
        /// under any machine culture. DateTime.Parse applies no zone conversion to a string without
        /// an offset, so the wall time is stored exactly as written. The tests then pass "UTC" as
        /// the time zone wherever a service asks for one.
        /// </summary>
        private static DateTime Utc(string date) => DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A stored user and the identity it signs in with.</summary>
        private static ObnevioIdentity NewUser(GeneralEntityContext context, string name)
        {
            // A fresh Guid goes into the SID on every call, so two users given the same name, such
            // as "starter" in separate tests, still get distinct SIDs.
            var user = new cf_users { username = name, displayname = name, sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = UserType.Forms };
            context.GetPersistenceContext().cf_users.Add(user);
            context.Commit();
            // user.user_id is read after the Commit above, so it holds the stored key. SignIn
            // later copies SID, UserId and TenantId from this identity.
            return new ObnevioIdentity(name, Guid.Empty, user.sid, 0, user.user_id);
        }

        /// <summary>A stored user who is process admin of every process (who may create teams).</summary>
        private static ObnevioIdentity NewProcessAdmin(GeneralEntityContext context, string name)
        {
            var identity = NewUser(context, name);
            // A new "Process Admin" role row is added on every call rather than looked up, so
            // repeated runs leave several rows with that name.
            var role = new cf_roles { role_name = "Process Admin" };
            context.GetPersistenceContext().cf_roles.Add(role);
            // This Commit comes first so that role.role_id is set before the membership row below
            // refers to it.
            context.Commit();
            // bizprocess_applied is -1 here, and that value is what ties this grant to every
            // process.
            context.GetPersistenceContext().cf_users_in_role.Add(new cf_users_in_role { user_id = identity.UserId, role_id = role.role_id, bizprocess_applied = -1 });
            context.Commit();
            return identity;
        }

        /// <summary>One business process with the instances; returns the business process id.</summary>
        private static int Seed(GeneralEntityContext context, params cf_bp_main_instances[] instances)
        {
            // Twelve hex characters of a Guid make the name unique per call, so processes from
            // other tests never share it.
            var name = "query" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The process and its business process are linked by navigation properties and are
            // only written when an instance attached below brings them into the context.
            var process = new cf_bp_processes { process_name = name, cf_business_processes = new cf_business_processes { name = name } };
            foreach (var instance in instances)
            {
                // With no instances, nothing attaches the process to the context, so it would not
                // be stored and bp_id would keep its default. Every caller passes at least one
                // instance.
                instance.cf_bp_processes = process;
                // An instance without an initiator gets its own "Ann" snapshot object. In the
                // summary report test, the two instances left without one are still counted
                // together under "Ann".
                instance.cf_user_snapshot ??= new cf_user_snapshot { username = "ann", displayname = "Ann" };
                context.GetPersistenceContext().cf_bp_main_instances.Add(instance);
            }
            context.Commit();
            // The id is read after Commit, so callers get the stored key and can look the business
            // process up with it.
            return process.cf_business_processes.bp_id;
        }

        /// <summary>The request context of a signed-in user, as the Web API host makes it (roles read the thread's identity).</summary>
        private static WebApiContext SignIn(GeneralEntityContext context, ObnevioIdentity identity)
        {
            // GenericPrincipal with a null role list answers false to every IsInRole check, so
            // role checks that read the thread identity find none. Anything the caller granted in
            // the database is read from there instead.
            System.Threading.Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(identity, null);
            // The stub carries the user's SID, UserId and TenantId. Services that act for the
            // current user read it through this context.
            return new WebApiContext(context) { CurrentLogonUserStub = new CymeTixUser(context) { SID = identity.SID, UserId = identity.UserId, TenantId = identity.TenantId } };
        }

        /// <summary>
        /// The member rights are flags combined with | and stored as a long. MEMBER, PerformTask
        /// and VIEW_TASKS give a plain member who can see and do tasks. Admin rights default to
        /// None unless a caller passes, for example, ADD_MEMBERS.
        /// </summary>
        private static TeamMemberDC Member(ObnevioIdentity user, TeamAdminRights adminRights = TeamAdminRights.None) => new TeamMemberDC
        {
            Account = new TeamMemberAccountDC { ID = user.UserId, AccountType = (byte)MembershipType.user },
            MemberRights = (long)(TeamMemberRights.MEMBER | TeamMemberRights.PerformTask | TeamMemberRights.VIEW_TASKS), AdminRights = (long)adminRights
        };

        [Fact]
        public void ATeamGetsAMemberFromItsManagerAndRefusesOthersTheChange()
        {
            using (var context = TestDatabase.NewContext())
            {
                // Only the lead is a process admin. The member and the outsider are plain users
                // with no role rows.
                var lead = NewProcessAdmin(context, "lead");
                var member = NewUser(context, "member");
                var outsider = NewUser(context, "outsider");

                string name = "reviewers " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // A new TeamServices and SignIn are made for every call, so the thread principal
                // always matches the user acting in that step.
                var team = new TeamServices(SignIn(context, lead), "all", "all", "all", "all")
                    .Create(new TeamDC { Name = name, Description = "review team", Members = new TeamMemberDCList { Member(lead, TeamAdminRights.ADD_MEMBERS) } });
                // Commit stores the team before another service instance works with team.id.
                context.Commit();
                new TeamServices(SignIn(context, lead), "all", "all", "all", "all").CreateManyMembers(team.id, new TeamMemberDCList { Member(member) });
                context.Commit();

                // The outsider has no role and no membership in the team, and its attempt to add
                // itself fails.
                var error = Assert.Throws<CymeTixException>(() =>
                    new TeamServices(SignIn(context, outsider), "all", "all", "all", "all").CreateManyMembers(team.id, new TeamMemberDCList { Member(outsider) }));
                Assert.Equal(FormsErrorCode.AccessDenied, error.ErrorCode);
                var read = new TeamServices(SignIn(context, lead), "all", "all", "all", "all").Get(team.id, 10, 0, "");
                Assert.Equal(name, read.Name);
                // Members are sorted by account id before comparing. The expected order [lead,
                // member] relies on lead having been stored first, so its generated id sorts
                // lower.
                Assert.Equal(new[] { lead.UserId, member.UserId }, read.Members.Select(m => m.Account.ID).OrderBy(id => id));
            }
        }

        [Fact]
        public void ATeamIsCreatedWithoutADescription()
        {
            using (var context = TestDatabase.NewContext())
            {
                var lead = NewProcessAdmin(context, "lead");

                string name = "undescribed " + Guid.NewGuid().ToString("N").Substring(0, 8);
                var team = new TeamServices(SignIn(context, lead), "all", "all", "all", "all")
                    .Create(new TeamDC { Name = name, Members = new TeamMemberDCList { Member(lead) } });
                context.Commit();

                var read = new TeamServices(SignIn(context, lead), "all", "all", "all", "all").Get(team.id, 10, 0, "");
                Assert.Equal(name, read.Name);
                // Reading back null rather than "" shows that the missing description stays unset
                // all the way to storage.
                Assert.Null(read.Description);
            }
        }

        [Fact]
        public void AUserSeesTheTasksOwnedAndTheTeamTasksAvailable()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var identity = NewUser(context, "worker");
                // The tracked user row is changed in place, and Seed's Commit below writes the
                // change.
                var me = db.cf_users.Single(u => u.user_id == identity.UserId);
                // The activation flag is set on the stored user before the team and tasks are
                // built.
                me.is_activated = 1;
                // The team is built straight from the entity model with the user as a member,
                // bypassing TeamServices and its rights checks.
                var team = new team { name = "desk " + Guid.NewGuid().ToString("N").Substring(0, 8), description = "", date_created = DateTime.UtcNow, date_updated = DateTime.UtcNow };
                team.team_member.Add(new team_member { user_group_id = me.user_id, type = (byte)MembershipType.user, join_date = DateTime.UtcNow, date_updated = DateTime.UtcNow,
                    member_rights = TeamMemberRights.MEMBER | TeamMemberRights.PerformTask | TeamMemberRights.VIEW_TASKS });
                // The team is only added here. Seed's Commit writes it together with the instance.
                db.team.Add(team);
                var instance = new cf_bp_main_instances { title = "order", status = 1 };
                Seed(context, instance);
                // The local function adds one resume row per call. With a team, the approver row
                // points at the team. Without one, it points at the owner's snapshot.
                void Task(WorkerInstanceToResumeStatus status, cf_user_snapshot owner, team approverTeam) => db.cf_bp_worker_instnc_to_resume.Add(new cf_bp_worker_instnc_to_resume
                {
                    resume_id = Guid.NewGuid().ToString("N"), step_name = "approve", status = status, task_owner_snapshot = owner,
                    cf_bp_worker_instances = new cf_bp_worker_instances { cf_bp_main_instances = instance },
                    cf_bp_instance_approvers = new List<cf_bp_instance_approvers> { new cf_bp_instance_approvers { team = approverTeam, cf_user_snapshot = approverTeam == null ? owner : null } }
                });
                // One claimed task has this user as owner, which makes MyTaskOwnedCount 1.
                Task(WorkerInstanceToResumeStatus.ClaimTask, me.GetLatestSnapshot(), null);
                // Two Available tasks sit with the team. The Suspended one is excluded, so
                // MyTaskAvailableCount is 2 rather than 3.
                Task(WorkerInstanceToResumeStatus.Available, null, team);
                Task(WorkerInstanceToResumeStatus.Available, null, team);
                Task(WorkerInstanceToResumeStatus.Suspended, null, team);
                context.Commit();

                // The string arguments choose which counts and lists the result carries. Only the
                // fields named here, the two task counts and teams, are checked below.
                var user = new UserServices(SignIn(context, identity), "all", "myTaskOwnedCount,myTaskAvailableCount,teams", "none", "", "UserTeamOnly", "name")
                    .Get(identity.SID, null);

                Assert.Equal(1, user.MyTaskOwnedCount);
                Assert.Equal(2, user.MyTaskAvailableCount);
                // Only the one team built here is listed, because the user belongs to no other
                // team.
                Assert.Equal(new[] { team.name }, user.Teams.Select(t => t.Name));
            }
        }

        [Fact]
        public void ASummaryReportCountsTheInstancesOfEachInitiatorPageByPageWithItsTotal()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "summary");
                // Instances a and b get the default "Ann" initiator from Seed, and c is started by
                // Zoe. That gives two groups holding 2 and 1 instances, 3 in all.
                int bpId = Seed(context,
                    new cf_bp_main_instances { title = "a", status = 1, start_date = Utc("2024-03-10 03:30") },
                    new cf_bp_main_instances { title = "b", status = 1, start_date = Utc("2024-03-11 03:30") },
                    new cf_bp_main_instances { title = "c", status = 3, start_date = Utc("2024-03-12 03:30"),
                        cf_user_snapshot = new cf_user_snapshot { username = "zoe", displayname = "Zoe" } });
                var db = context.GetPersistenceContext();
                // The subview groups by initiator and counts start dates, which gives one row per
                // initiator with the number of instances it started.
                var subview = new report_subview { type = ReportType.REPORT, style_json = "{}" };
                subview.report_grouping_keys.Add(new report_grouping_keys { groupby_column_id = (int)ReportRegularColumnName.INITIATOR,
                    report_grouping_modifiers = new List<report_grouping_modifiers> { new report_grouping_modifiers { modifier = 0 } } });
                subview.report_aggregations.Add(new report_aggregations { aggregate_type = (int)AggregationType.Count,
                    aggregation_column_id = (int)ReportRegularColumnName.START_DATE, display_name = "Instances" });
                // The view is linked to the business process row loaded from the database, so it
                // shares the key Seed stored.
                var view = new cf_view_profile_by_bp { view_name = "by initiator", unique_id = Guid.NewGuid(), report_subview = new List<report_subview> { subview },
                    cf_business_processes = new List<cf_business_processes> { db.cf_business_processes.Single(b => b.bp_id == bpId) } };
                db.cf_view_profile_by_bp.Add(view);
                context.Commit();

                // The identity holds no role, so each call below passes noAuthCheck: true to get
                // past the authorization that AReportIsRefusedToAUserWithoutTheRole shows
                // refusing.
                var services = new AggregationServices(context, identity, "all", "default");
                // The fourth and fifth arguments ask for page 1 of size 1, and the next call asks
                // for page 2 of size 1, so each returns a single group.
                var first = services.GetAggregationResults(bpId, view.view_id, subview.subview_id, 1, 1, "UTC", true, noAuthCheck: true);
                var second = services.GetAggregationResults(bpId, view.view_id, subview.subview_id, 2, 1, "UTC", true, noAuthCheck: true);

                Assert.Equal("by initiator", first.ReportName);
                // TotalGroups counts every group (Ann and Zoe), not only the one on this page.
                Assert.Equal(2, first.TotalGroups);
                Assert.Equal("Instances", Assert.Single(first.AggregationHeaders).AggregationDisplayName);
                Assert.Equal(new object[] { 2 }, Assert.Single(first.AggregationResults).Result);
                Assert.Equal(new object[] { 1 }, Assert.Single(second.AggregationResults).Result);
                // Paging one group at a time gives Ann on the first page and Zoe on the second.
                Assert.Equal(new[] { "Ann", "Zoe" }, new[] { first, second }.Select(r => r.AggregationResults[0].GroupByKeyName));
                // The overall total adds up all pages: 2 for Ann plus 1 for Zoe makes 3.
                Assert.Equal(new object[] { 3 }, first.TotalAggregationResults.Result);
            }
        }

        [Fact]
        public void TheInstanceListIsFilteredAndSortedAsTheExportAsksForIt()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "viewer");
                // Two titles contain "order" and one does not. Their start dates differ, so a
                // descending sort gives a single order.
                int bpId = Seed(context,
                    new cf_bp_main_instances { title = "order one", status = 1, start_date = Utc("2024-03-10 03:30") },
                    new cf_bp_main_instances { title = "order two", status = 2, start_date = Utc("2024-03-11 06:00") },
                    new cf_bp_main_instances { title = "invoice", status = 1, start_date = Utc("2024-03-12 07:00") });

                var sorts = new List<SortParameter>
                {
                    new SortParameter { RegularColumnId = ReportRegularColumnName.StartDate, Direction = SortDirection.Descending },
                    new SortParameter { RegularColumnId = ReportRegularColumnName.StartDate, Direction = SortDirection.Descending }
                };
                // The filter arrives as JSON, as an export sends it. "order" keeps "order one" and
                // "order two" and drops "invoice".
                var result = new DrilldownServices(context, identity, "all")
                    .Get(bpId, "{\"InstanceName\":\"order\"}", 0, sorts: sorts,
                        tz: "UTC", isDownload: true, noAuthCheck: true);

                Assert.Equal(2, result.TotalCount);
                // Sorted by start date descending, "order two" (2024-03-11 06:00) comes before
                // "order one" (2024-03-10 03:30). TotalCount is 2 because the filter drops
                // "invoice" before counting.
                Assert.Equal(new[] { "order two", "order one" }, result.InstanceMetricDCList.Select(i => i.InstanceName));
            }
        }

        [Fact]
        public void AReportIsRefusedToAUserWithoutTheRole()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "nobody");
                int bpId = Seed(context, new cf_bp_main_instances { title = "secret", status = 1 });
                // The user has no role rows, so every check below runs without any grant.
                var authorization = new AuthorizationServices(context, identity);

                Assert.False(authorization.IsDataAdmin(bpId));
                // A user with no role gets AccessType.None for the metrics table.
                // CheckAuthorization then turns that into the NoAccess exception.
                var access = authorization.GetMetricsTableAuthorization(bpId);
                Assert.Equal(AccessType.None, access.AccessType);
                var error = Assert.Throws<CymeTixException>(() => authorization.CheckAuthorization(access));
                Assert.Equal(FormsErrorCode.NoAccess, error.ErrorCode);
            }
        }

        [Fact]
        public void AStaticReportCreatedWithoutTheRoutingEngineIsQueuedForIt()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "reporter");
                int bpId = Seed(context, new cf_bp_main_instances { title = "row", status = 1 });
                var bp = context.GetPersistenceContext().cf_business_processes.Single(b => b.bp_id == bpId);
                // The subview is of type Dynamic, and the static report is created from this view
                // and subview pair.
                var subview = new report_subview { type = ReportType.Dynamic, style_json = "{}" };
                var view = new cf_view_profile_by_bp { view_name = "snapshot view", unique_id = Guid.NewGuid(),
                    report_subview = new List<report_subview> { subview }, cf_business_processes = new List<cf_business_processes> { bp } };
                context.GetPersistenceContext().cf_view_profile_by_bp.Add(view);
                context.Commit();
                // The generation task is written as a file into this folder under
                // ProgramDataRootPath.
                string taskFolder = Path.Combine(InstallProperty.ProgramDataRootPath, "SrGenerationTask");
                // Directory.GetFiles throws if the folder does not exist, so the folder is created
                // first. CreateDirectory does nothing if it is already there.
                Directory.CreateDirectory(taskFolder);
                string name = "snapshot " + Guid.NewGuid().ToString("N").Substring(0, 8);

                // The report name, the requesting user name and SID, the view, the subview and the
                // culture go in, and the new report's id comes back.
                int srId = new StaticReportServices(context, identity).CreateStaticReport(name, "reporter", identity.SID, view.view_id, subview.subview_id, null, "en-US");

                // no routing engine answers: the generation task waits in the task folder for it
                Assert.Contains(Directory.GetFiles(taskFolder).Select(File.ReadAllText), task => task.Contains("\"srId\":" + srId + ","));
                // its listing (GetByBpId) reads the request's user, and its rows the T-SQL of StaticReportDbHelper: the report is read
                // back through the repository the services use
                var stored = new WebApiContext(context).StaticReportRepository.GetStaticReportInstance(srId);
                Assert.Equal(name, stored.name);
                Assert.Equal("snapshot view", stored.sr_def_name);
                // The stored report stays in UpdatingData, because only the queued task goes on to
                // fill it.
                Assert.Equal(StaticReportStatus.UpdatingData, stored.status);
                // The report is mapped to exactly the one business process of the view.
                Assert.Equal(bpId, Assert.Single(stored.static_report_process_mapping).bp_id);
            }
        }

        [Fact]
        public void AStaticReportCreatedOnAnAuthKeyRequestIsQueuedForTheRequestsUser()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "keyholder");
                int bpId = Seed(context, new cf_bp_main_instances { title = "row", status = 1 });
                var subview = new report_subview { type = ReportType.Dynamic, style_json = "{}" };
                var view = new cf_view_profile_by_bp { view_name = "key view", unique_id = Guid.NewGuid(), report_subview = new List<report_subview> { subview },
                    cf_business_processes = new List<cf_business_processes> { context.GetPersistenceContext().cf_business_processes.Single(b => b.bp_id == bpId) } };
                context.GetPersistenceContext().cf_view_profile_by_bp.Add(view);
                context.Commit();
                string taskFolder = Path.Combine(InstallProperty.ProgramDataRootPath, "SrGenerationTask");
                Directory.CreateDirectory(taskFolder);
                // The request context comes from SignIn, so its stub user is the keyholder.
                var webApiContext = SignIn(context, identity);
                // A random auth key is set on the same context, so the request counts as signed by
                // a key rather than by the web session.
                webApiContext.Authkey = Guid.NewGuid().ToString("N");

                // a request signed by an auth key, not by the web session: the task is written for the request's user
                int srId = new StaticReportServices(webApiContext).CreateStaticReport("key " + Guid.NewGuid().ToString("N").Substring(0, 8), "keyholder", identity.SID, view.view_id, subview.subview_id, null, "en-US");

                // Assert.Single with a predicate requires exactly one task file for this srId
                // among everything in the folder.
                string task = Assert.Single(Directory.GetFiles(taskFolder).Select(File.ReadAllText), t => t.Contains("\"srId\":" + srId + ","));
                // The task JSON carries the SID of the request's user, the keyholder.
                Assert.Contains("\"SID\":\"" + identity.SID + "\"", task);
            }
        }

        [Fact]
        public void TheInboxListsTheUsersReadyTasksOfRunningInstancesByDueDate()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var identity = NewUser(context, "inbox");
                var me = db.cf_users.Single(u => u.user_id == identity.UserId).GetLatestSnapshot();
                // This second user is added without a commit of its own. Seed's Commit below
                // stores it, so its snapshot exists by the time the tasks are added.
                var other = new cf_users { username = "other", displayname = "other", sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = UserType.Forms };
                db.cf_users.Add(other);
                // Status 1 marks the running instance and status 3 the done one. Only tasks of the
                // running instance are meant to appear.
                var running = new cf_bp_main_instances { title = "running order", bp_name = "orders", status = 1 };
                var done = new cf_bp_main_instances { title = "done order", bp_name = "orders", status = 3 };
                Seed(context, running, done);
                // Each task goes in through the repository's InsertGraph, together with its worker
                // instance and approver row.
                var repository = new global::Forms.Persistence.EntityFramework.Repositories.WorkerInstanceToResumeRepository(context);
                void Task(string step, WorkerInstanceToResumeStatus status, cf_bp_main_instances instance, string due, cf_user_snapshot approver)
                {
                    repository.InsertGraph(new cf_bp_worker_instnc_to_resume
                    {
                        resume_id = Guid.NewGuid().ToString("N"), step_name = step, status = status, due_date = Utc(due),
                        cf_bp_worker_instances = new cf_bp_worker_instances { cf_bp_main_instances = instance },
                        cf_bp_instance_approvers = new List<cf_bp_instance_approvers> { new cf_bp_instance_approvers { cf_user_snapshot = approver } }
                    });
                }
                // Two Ready tasks for this user on the running instance are the only ones the
                // inbox should return. Their due dates are 05-02 and 05-01.
                Task("approve", WorkerInstanceToResumeStatus.Ready, running, "2024-05-02", me);
                Task("review", WorkerInstanceToResumeStatus.Ready, running, "2024-05-01", me);
                // Each of the next three rows breaks exactly one condition: the status is New, the
                // approver is another user, or the instance is done.
                Task("not yet", WorkerInstanceToResumeStatus.New, running, "2024-04-01", me);
                Task("not mine", WorkerInstanceToResumeStatus.Ready, running, "2024-04-01", other.GetLatestSnapshot());
                Task("finished", WorkerInstanceToResumeStatus.Ready, done, "2024-04-01", me);
                context.Commit();

                // as 018's aggregated e-mail asks for the tasks assigned to the user
                var webApiContext = new WebApiContext(context) { CurrentLogonUserStub = new CymeTixUser(context) { SID = identity.SID, UserId = identity.UserId } };
                // The constructor strings narrow the list to instances that are "Running" and
                // tasks that are "Ready". "duedate_asc" then sorts what remains by due date.
                var inbox = new WorkerResumeServices(webApiContext, "all", "instance,stepName,dueDate", "self", "all", "status", "quick", "title,bpName", "Running", "Ready", "", "all")
                    .Get(webApiContext, -1, 0, "duedate_asc", "priority_des", "", "", "", "", "", "", "", "", true, "", true);

                Assert.Equal(2, inbox.TotalCount);
                // Ascending due date puts "review" (2024-05-01) before "approve" (2024-05-02).
                Assert.Equal(new[] { "review", "approve" }, inbox.WorkerResumeDCList.Select(r => r.StepName));
                Assert.All(inbox.WorkerResumeDCList, r => Assert.Equal("running order", r.instance.Title));
            }
        }

        [Fact]
        public void MyInstanceListHoldsTheRunningInstancesIStartedNewestFirstWithTheirCount()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "starter");
                // One snapshot carrying this user's id and SID is shared by the three "mine"
                // instances, which is what lets the "self" scope match them.
                var mine = new cf_user_snapshot { username = "starter", displayname = "starter", sid = identity.SID, user_id = identity.UserId };
                var newer = new cf_bp_main_instances { title = "newer", status = 1, start_date = Utc("2024-03-12 03:30"), cf_user_snapshot = mine };
                // Only "newer" gets a worker instance, which the WorkerInstances counts checked
                // below rely on.
                newer.cf_bp_worker_instances.Add(new cf_bp_worker_instances { status = RoutingInstanceStatus.Running });
                int bpId = Seed(context,
                    new cf_bp_main_instances { title = "older", status = 1, start_date = Utc("2024-03-10 03:30"), cf_user_snapshot = mine },
                    newer,
                    new cf_bp_main_instances { title = "finished", status = 2, start_date = Utc("2024-03-13 03:30"), cf_user_snapshot = mine },
                    new cf_bp_main_instances { title = "someone else's", status = 1, start_date = Utc("2024-03-11 03:30") });

                // the instances the user started, as a list page asks for them: running ones of one process, with the total
                var list = new InstanceServices(SignIn(context, identity), "id,title,status,startDate,workerInstances", "show", "self", "", "", "", "RUNNING",
                    "all", "instanceId,status", "none", "", "none", "", "none", "", "none", "", "", "none", "", "", "none", "")
                    .Get(10, 0, "start_date_dec", null, null, null, null, null, false, false, null, null, bpId.ToString(), null, null, null,
                        null, null, null, null, null, null, null, -1, "all");

                Assert.Equal(2, list.TotalCount);
                // "newer" (2024-03-12) comes before "older" (2024-03-10), and TotalCount is 2
                // after both drops.
                Assert.Equal(new[] { "newer", "older" }, list.MainInstanceDCList.Select(i => i.Title));
                Assert.All(list.MainInstanceDCList, i => Assert.Equal((int)RoutingInstanceStatus.Running, i.Status));
                // a running instance comes with its worker instances (WorkerInstanceServices)
                Assert.Equal(new[] { 1, 0 }, list.MainInstanceDCList.Select(i => i.WorkerInstances.Count));
            }
        }

        [Fact]
        public void MyInstanceListKeepsTheInstancesStartedInAPredefinedRangeGivenWithoutDates()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "starter");
                var mine = new cf_user_snapshot { username = "starter", displayname = "starter", sid = identity.SID, user_id = identity.UserId };
                int bpId = Seed(context,
                    new cf_bp_main_instances { title = "recent", status = 1, start_date = DateTime.UtcNow.AddDays(-1), cf_user_snapshot = mine },
                    new cf_bp_main_instances { title = "old", status = 1, start_date = DateTime.UtcNow.AddDays(-40), cf_user_snapshot = mine });

                // the last seven days, named by the range alone: no from or to date comes with it
                var list = new InstanceServices(SignIn(context, identity), "id,title", "show", "self", "", "", "", "RUNNING",
                    "none", "", "none", "", "none", "", "none", "", "none", "", "", "none", "", "", "none", "")
                    .Get(10, 0, "start_date_dec", null, null, null, null, null, false, false, null, null, bpId.ToString(), null, null, null,
                        null, null, null, null, "last7d", null, null, -1, "all");

                Assert.Equal(new[] { "recent" }, list.MainInstanceDCList.Select(i => i.Title));
            }
        }

        [Fact]
        public void MyCompletedTasksListTheStepsISubmittedLatestFirst()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var identity = NewUser(context, "submitter");
                var me = db.cf_users.Single(u => u.user_id == identity.UserId).GetLatestSnapshot();
                // The other user's snapshot is never stored as a cf_users row and has no user id,
                // so it matches nothing of the signed-in user.
                var other = new cf_user_snapshot { username = "other", displayname = "other", sid = "S-1-5-" + Guid.NewGuid().ToString("N") };
                var instance = new cf_bp_main_instances { title = "expense", status = 1 };
                Seed(context, instance);
                // stepId goes up on each call, giving the steps ids 1, 2 and 3 so they stay
                // distinct within the one process.
                int stepId = 0;
                void Completed(string step, string action, cf_user_snapshot by, string finished)
                {
                    // Each call builds its own worker instance and step, with a history row and a
                    // submission made by the given user.
                    var worker = new cf_bp_worker_instances { cf_bp_main_instances = instance,
                        cf_bp_steps = new cf_bp_steps { step_id = ++stepId, name = step, step_type = "userTask", step_sub_type = "none", cf_bp_processes = instance.cf_bp_processes } };
                    db.cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history { cf_bp_worker_instances = worker, cf_bp_steps = worker.cf_bp_steps,
                        process_id = instance.process_id, status = "complete", finish_date = Utc(finished),
                        submission = new cf_submissions { cf_bp_main_instances = instance, cf_user_snapshot = by, action = action, ip_address = "127.0.0.1", date_created = Utc(finished) } });
                }
                Completed("submit", "Submit", me, "2024-05-01");
                Completed("approve", "Approve", me, "2024-05-03");
                // The reject is submitted by the other user, so only "Submit" and "Approve" belong
                // to the signed-in user.
                Completed("review", "Reject", other, "2024-05-02");
                context.Commit();

                var webApiContext = SignIn(context, identity);
                // "date_completed_des" sorts by completion date, newest first.
                var tasks = new SubmissionServices(webApiContext, "all", "id,action,step", "none", "")
                    .Get(webApiContext, 10, 0, "date_completed_des", "", "", "", "", "", "", "", "", false, "");

                Assert.Equal(2, tasks.TotalCount);
                // Newest first gives "Approve" (2024-05-03) before "Submit" (2024-05-01).
                // TotalCount is 2 because the other user's "Reject" is left out.
                Assert.Equal(new[] { "Approve", "Submit" }, tasks.SubmissionsDCList.Select(t => t.Action));
            }
        }

        [Fact]
        public void MyCompletedTasksAndStartedInstancesArePagedTogetherAndSortedByTwoKeys()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var identity = NewUser(context, "starter");
                var me = db.cf_users.Single(u => u.user_id == identity.UserId).GetLatestSnapshot();
                // The instance is started by this user's own snapshot, so it counts as one of the
                // instances they started.
                var instance = new cf_bp_main_instances { title = "leave", status = 1, cf_user_snapshot = me };
                Seed(context, instance);
                int stepId = 0;
                void Finished(string step, string type, string action, string finished)
                {
                    var worker = new cf_bp_worker_instances { cf_bp_main_instances = instance,
                        cf_bp_steps = new cf_bp_steps { step_id = ++stepId, name = step, step_type = type, step_sub_type = "none", cf_bp_processes = instance.cf_bp_processes } };
                    db.cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history { cf_bp_worker_instances = worker, cf_bp_steps = worker.cf_bp_steps,
                        process_id = instance.process_id, status = "complete", finish_date = Utc(finished),
                        submission = action == null ? null : new cf_submissions { cf_bp_main_instances = instance, cf_user_snapshot = me, action = action, ip_address = "127.0.0.1", date_created = Utc(finished) } });
                }
                // The start event finishes last (2024-05-04), so it sorts first under newest first
                // despite having no submission.
                Finished("start", "startEvent", null, "2024-05-04");
                Finished("approve", "userTask", "Approve", "2024-05-03");
                Finished("submit", "userTask", "Submit", "2024-05-01");
                context.Commit();

                // the second page of one: newest first (the start, then the approval), ties by process name (a key of another type)
                var webApiContext = SignIn(context, identity);
                var tasks = new SubmissionServices(webApiContext, "all", "id,action,step", "none", "")
                    .Get(webApiContext, 1, 1, "date_completed_des", "process_asc", "", "", "", "", "", "", "", false, "");

                Assert.Equal(new[] { "Approve" }, tasks.SubmissionsDCList.Select(t => t.Action));
            }
        }

        [Fact]
        public void AProcessControlLandingKeepsTheProcessesThatExistAndRefusesAnUnsetType()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "designer");
                int bpId = Seed(context, new cf_bp_main_instances { title = "any", status = 1 });
                // This services object is kept for the create call, the later read by id and the
                // refused create at the end.
                var services = new LandingServices(SignIn(context, identity));
                string name = "start " + Guid.NewGuid().ToString("N").Substring(0, 8);

                // FriendlyName is the name with spaces turned into hyphens.
                var landing = services.Create(new LandingDC { Name = name, FriendlyName = name.Replace(" ", "-"), Type = (int)LandingDCTypeValue.ProcessControl,
                    BpListJson = "{\"type\":4,\"bpList\":[{\"id\":" + bpId + "},{\"id\":-7}]}" });
                context.Commit();
                var names = new List<string>();
                var ids = new List<int>();
                // The call fills the names and ids lists passed in and returns the landing type
                // read from the stored JSON.
                int type = new LandingServices(SignIn(context, identity)).GetLandingTypeAndBpNamesById(services.GetLandingById(landing.landing_id).json_data, names, ids);

                Assert.Equal((int)LandingDCTypeValue.ProcessControl, type);
                // Only the seeded process remains in ids. The id -7 is dropped because no such
                // process exists.
                Assert.Equal(new[] { bpId }, ids);
                // A NotSet type is refused when the landing is created, with BPLandingTypeInvalid.
                var error = Assert.Throws<CymeTixException>(() => services.Create(new LandingDC { Name = "other", FriendlyName = "other", Type = (int)LandingDCTypeValue.NotSet }));
                Assert.Equal(FormsErrorCode.BPLandingTypeInvalid, error.ErrorCode);
            }
        }

        [Fact]
        public void InsightChartsAreRefusedWhileTheServerHoldsNoLicence()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "analyst");
                // The instance has both a start and an end date, so the process has a completed
                // instance.
                int bpId = Seed(context, new cf_bp_main_instances { title = "done", status = 2, start_date = Utc("2024-03-10 03:30"), end_date = Utc("2024-03-12 03:30") });

                // The factory picks the chart service by its name string.
                var chart = global::SharedServices.QueryServices.InsightsReportServiceFactory.GetReportService("scatterPlot", SignIn(context, identity));

                Assert.IsType<ScatterPlotService>(chart);
                // The call is refused with NoAccess even though a completed instance exists and
                // the range is "all".
                var error = Assert.Throws<CymeTixException>(() => chart.ExecuteReportService(new InsightsReportParameters { BpId = bpId, DateRangeStr = "all" }));
                Assert.Equal(FormsErrorCode.NoAccess, error.ErrorCode);
            }
        }

        [Fact]
        public void TheOperationalDashboardIsRefusedWhileTheServerHoldsNoLicence()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "operator");
                int bpId = Seed(context, new cf_bp_main_instances { title = "open", status = 1 });
                // A dashboard row of the performance type is stored for the process, so a
                // dashboard exists before the refused call.
                context.GetPersistenceContext().dashboard.Add(new dashboard { bp_id = bpId, type = DashboardType.PerformanceDashboard.Type });
                context.Commit();

                var dashboard = new OperationalDashboardServices(context, identity, "");

                // The call is refused with NoAccess even with the dashboard row in place.
                var error = Assert.Throws<CymeTixException>(() => dashboard.Get(bpId, "totalInProgress", "", "", -1));
                Assert.Equal(FormsErrorCode.NoAccess, error.ErrorCode);
            }
        }

        [Fact]
        public void TheUnassignedTaskListHoldsATaskOfferedToTwoUsersAndNoTeam()
        {
            var first = RoutedProcess.AddUser();
            var second = RoutedProcess.AddUser();
            // The designed flow is start, then approve, then end. The approve step lists both
            // users by SID with type "u" and names no team.
            var process = RoutedProcess.Design(p => new Dictionary<string, Obnevio.Forms.Routing.FlowObject>
            {
                ["start"] = new Obnevio.Forms.Routing.StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new Obnevio.Forms.Routing.UserTask { Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit",
                    ApproverList = new[] { first, second }.Select(u => new Obnevio.Forms.Api.DataContract.RoutingParticipant { Type = "u", Value = u.sid }).ToList() },
                ["end"] = new Obnevio.Forms.Routing.EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            // The process is started before a context is opened, so the context below reads the
            // rows the routing run wrote.
            process.Start("5");
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                // A milestone is stored first, so its generated milestone_id is set before the
                // step refers to it.
                var stage = new cf_bp_milestones { process_id = process.ProcessId, name = "Review", m_order = 1 };
                db.cf_bp_milestones.Add(stage);
                context.Commit();
                // The step is found by process id and the id of the "approve" step. The change is
                // written by the Commit that follows.
                db.cf_bp_steps.Find(process.ProcessId, process.Steps["approve"]).milestone = stage.milestone_id;
                var identity = NewUser(context, "monitor");
                // The monitoring user is given role 7 on every process (bizprocess_applied -1).
                db.cf_users_in_role.Add(new cf_users_in_role { user_id = identity.UserId, role_id = 7, bizprocess_applied = -1 });
                context.Commit();

                // no users or teams named: the in-progress tasks nobody holds (the provider's SQL as MariaDB takes it)
                var tasks = new TaskMetricServices(context, identity, "all", "{}", "all").Get(db.cf_bp_processes.Find(process.ProcessId).bp_id.Value, "", "", "", 10, 0);

                // Only "approve" is listed: it is offered to two users and no team, and no one
                // holds it yet.
                Assert.Equal(new[] { "approve" }, tasks.TaskMetricDCList.Select(t => t.TaskName));
            }
        }
    }
}
