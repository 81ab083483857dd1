/*
 * Runs one scenario end to end against a database in four phases, each with its own entity
 * context. The first phase creates the user, roles, process, form, stage, steps and flows. The
 * second submits the start form as that user. The third lists instances and creates and reads a
 * team, and the last queries the user's tasks and exports them. Only the ids and the SID from the
 * first phase carry forward, held in locals.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Export;
using Obnevio.Forms.Routing;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;

namespace QueryServicesExample
{
    /// <summary>
    /// The query services' example: fills the database of scripts/db-start.sh through the repositories (a user, a process
    /// whose instance the routing dispatcher runs to a task of that user, a team), signs in the user's identity, prints the
    /// instance list, the user's tasks and the team, then exports the task list to XLSX and CSV.
    /// Usage: mono QueryServicesExample.exe [database port]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, so repeated runs against the same database
        /// get fresh names and SIDs, e.g. "ann" becomes "ann" plus 8 hex characters.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static int Main(string[] args)
        {
            // This has to run before any context opens, because it rewrites the config's
            // connection string. Only the first argument is used.
            if (args.Length > 0) UsePort(args[0]);
            // The exports find their template at ../Template from the program's folder, as the routing service runs.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            int userId, processId, bpId;
            // The same SID becomes the user's sid, the process argument and the approver value
            // below, which is what ties the task to this user.
            string sid = Unique("S-1-5-");
            using (var context = new GeneralEntityContext(new CymeTixEntities()))
            {
                var db = context.GetPersistenceContext();
                var user = new cf_users { username = Unique("ann"), displayname = "Ann Example", sid = sid, is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                var processAdmin = new cf_roles { role_name = "Process Admin" };
                db.cf_roles.Add(processAdmin);
                // This commit assigns user_id and role_id, which the role rows below need.
                context.Commit();
                user.GetLatestSnapshot();
                // a process admin (teams) and data admin (task list) of every process
                db.cf_users_in_role.Add(new cf_users_in_role { user_id = user.user_id, role_id = processAdmin.role_id, bizprocess_applied = -1 });
                db.cf_users_in_role.Add(new cf_users_in_role { user_id = user.user_id, role_id = 7, bizprocess_applied = -1 });
                new OptionRepository(context).SetFormsOptions(OptionKeys.FormsHost, "http://127.0.0.1/forms", false);

                var repository = new BusinessProcessRepository(context);
                var process = repository.Create(repository.Create(Unique("orders "), "example", user, false), Unique("order "), sid, true, 0);
                process.tz_setting = "UTC";
                var form = new cf_forms { name = "request", title = "Request" };
                process.cf_forms = new List<cf_forms> { form };
                // This commit saves the role rows and the option too, and assigns process_id,
                // bp_id and form_id; bp_id.Value throws if bp_id is still null.
                context.Commit();
                (userId, processId, bpId) = (user.user_id, process.process_id, process.bp_id.Value);

                // start -> approve (a task of the user) -> end, saved through the step models as the designer saves them
                var steps = new Dictionary<string, FlowObject>
                {
                    ["start"] = new StartEvent { Name = "start", SubType = "none" },
                    ["approve"] = new UserTask { Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit", FormId = form.form_id,
                        ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = sid } } },
                    ["end"] = new EndEvent { Name = "end", SubType = "none" },
                };
                int stepId = 0;
                foreach (var step in steps.Values)
                {
                    step._AppContext = context;
                    step.ProcessId = processId;
                    // These sequential numbers are replaced below by the database ids once the
                    // rows exist.
                    step.StepId = ++stepId; // steps are numbered in their process, as the designer numbers them
                    step.CreateRoutingObjectInDb();
                }
                context.Commit();
                var ids = new Dictionary<string, int>();
                var stage = new cf_bp_milestones { process_id = processId, name = "Review", bg_color = "#4a90d9", m_order = 1 };
                db.cf_bp_milestones.Add(stage);
                // The stage is committed before the loop so its milestone_id is set.
                context.Commit();
                foreach (var step in steps)
                {
                    // Single throws unless exactly one row of this process has the step's name, so
                    // step names must be unique within a process.
                    var row = db.cf_bp_steps.Single(s => s.process_id == processId && s.name == step.Key);
                    // StepId is set before the step is serialized, so the stored JSON is produced
                    // with the database id.
                    step.Value.StepId = ids[step.Key] = row.step_id;
                    row.milestone = stage.milestone_id;
                    row.definition_json = step.Value.SerializeRoutingObject();
                }
                // The flows are created only after the loop because they need the database ids
                // collected in ids.
                new SequenceFlow(context, processId, ids["start"], ids["approve"]) { Name = "start-approve" }.CreateRoutingObjectInDb();
                new SequenceFlow(context, processId, ids["approve"], ids["end"]) { Name = "approve-end" }.CreateRoutingObjectInDb();
                context.Commit();
            }

            // the user submits the start form: the dispatcher runs the instance to the user's task
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = userId })
            {
                // The submission carries no attribute data, so the instance starts with no field
                // values.
                new RoutingDispatcher(context).RunProcess(0, processId, 0, new SubmissionDataSet
                {
                    HeaderData = new SubmissionHeaderData { UserId = userId, Action = "Submit", SubmissionUniqueId = Guid.NewGuid().ToString(), TypeofSubmission = TypeofSubmission.Form, IpAddress = "127.0.0.1" },
                    AttributeDataSet = new SubmissionAttributeData[0]
                });
            }

            // This one identity is used for every query, the team calls and both exports.
            var identity = new ObnevioIdentity(sid, Guid.Empty, sid, 0, userId);
            // the in-progress tasks the user owns, as the task list's filter names them
            string myTasks = "{\"Users\":\"" + sid + "\"}";
            using (var context = new GeneralEntityContext(new CymeTixEntities()))
            {
                // Each service gets its own WebApiContext from SignIn, which also sets the thread
                // principal again before the call.
                var instances = new InstanceServices(SignIn(context, identity), "id,title,status,startDate,workerInstances", "show", "self", "", "", "", "RUNNING",
                    "all", "instanceId,status", "none", "", "none", "", "none", "", "none", "", "", "none", "", "", "none", "")
                    .Get(10, 0, "start_date_dec", null, null, null, null, null, false, false, null, null, bpId.ToString(), null, null, null,
                        null, null, null, null, null, null, null, -1, "all");
                Console.WriteLine($"Instances I started (InstanceServices): {instances.TotalCount}");
                foreach (var instance in instances.MainInstanceDCList)
                {
                    // The status number is cast to the enum so that its name is printed.
                    Console.WriteLine($"  #{instance.ID} \"{instance.Title}\" status {(RoutingInstanceStatus)instance.Status}, {instance.WorkerInstances.Count} worker instance(s)");
                }

                // The member rights are combined flags ORed together and stored as a long. The
                // user is the team's only member.
                var team = new TeamServices(SignIn(context, identity), "all", "all", "all", "all").Create(new TeamDC { Name = Unique("reviewers "), Description = "example team",
                    Members = new TeamMemberDCList { new TeamMemberDC { Account = new TeamMemberAccountDC { ID = userId, AccountType = (byte)MembershipType.user },
                        MemberRights = (long)(TeamMemberRights.MEMBER | TeamMemberRights.PerformTask | TeamMemberRights.VIEW_TASKS), AdminRights = (long)TeamAdminRights.ADD_MEMBERS } } });
                // The team is committed before it is read back through a second service.
                context.Commit();
                var read = new TeamServices(SignIn(context, identity), "all", "all", "all", "all").Get(team.id, 10, 0, "");
                Console.WriteLine($"Team (TeamServices): {read.Name} - {read.Description}; members: {string.Join(", ", read.Members.Select(m => m.Account.ID))}");
            }

            // A failure here is printed and the run goes on to the exports.
            try
            {
                using (var context = new GeneralEntityContext(new CymeTixEntities()))
                {
                    // With sid "S-1-5-ab12cd34", the filter reads {"Users":"S-1-5-ab12cd34"}. The
                    // SID contains no quotes, so the JSON stays well formed.
                    var tasks = new TaskMetricServices(context, identity, "all", myTasks, "all").Get(bpId, "", "", "", 10, 0);
                    Console.WriteLine($"My tasks (TaskMetricServices): {tasks.TotalCount}");
                    foreach (var task in tasks.TaskMetricDCList)
                    {
                        Console.WriteLine($"  {task.TaskName} of \"{task.InstanceName}\": {task.TaskStatus}");
                    }
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("My tasks (TaskMetricServices) failed: " + Innermost(error).Message);
            }

            // Each file type has its own try, so a failed XLSX export still lets the CSV export
            // run.
            foreach (var fileType in new[] { ExportFileType.Xlsx, ExportFileType.Csv })
            {
                try
                {
                    var result = new FormExportService().ExportProcessData_Sync(new ReportingExportParameters
                    {
                        DataType = ExportDataType.MyTasks, FileType = fileType, BpId = bpId, SID = sid, CurrentUser = identity, Filter = myTasks,
                        TimeZone = "UTC", DateFormat = "yyyy-MM-dd", DateTimeFormat = "yyyy-MM-dd HH:mm", Culture = "en-US"
                    });
                    // The stream is disposed before the file's size is read from the temp folder.
                    // If the file is missing there, FileInfo.Length throws and the catch below
                    // prints the error.
                    result.FileStream?.Dispose();
                    var path = Path.Combine(InstallProperty.TempFileFolderPath, result.FileName);
                    Console.WriteLine($"Task list as {fileType}: {path} ({new FileInfo(path).Length} bytes)");
                }
                catch (Exception error)
                {
                    Console.WriteLine($"Task list as {fileType} failed: " + Innermost(error).Message);
                }
            }
            // The exit code is 0 even when the task query or an export printed a failure.
            return 0;
        }

        /// <summary>The request context of a signed-in user, as the Web API host makes it (roles read the thread's identity).</summary>
        private static WebApiContext SignIn(GeneralEntityContext context, ObnevioIdentity identity)
        {
            // The principal is created with no role names.
            System.Threading.Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(identity, null);
            return new WebApiContext(context) { CurrentLogonUserStub = new CymeTixUser(context) { SID = identity.SID, UserId = identity.UserId, TenantId = identity.TenantId } };
        }

        /// <summary>
        /// Follows InnerException down to the deepest exception, whose message is usually the most
        /// specific.
        /// </summary>
        private static Exception Innermost(Exception error) => error.InnerException == null ? error : Innermost(error.InnerException);

        /// <summary>Points the config's FormsEntities connection string, which the services' own contexts read, at the port.</summary>
        private static void UsePort(string port)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var settings = config.ConnectionStrings.ConnectionStrings["FormsEntities"];
            // The match is case-sensitive. For example, "port=3306" with argument 3307 becomes
            // "port=3307", and a string with no "port=" is left unchanged.
            settings.ConnectionString = System.Text.RegularExpressions.Regex.Replace(settings.ConnectionString, @"port=\d+", "port=" + port);
            // The change is written to the program's config file, so it also holds for later runs.
            config.Save();
            // Refreshing makes ConfigurationManager reread the section instead of returning its
            // cached connection strings.
            ConfigurationManager.RefreshSection("connectionStrings");
        }
    }
}
