using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Process instances run in process by the routing dispatcher (018) over the steps of a process designed as the
    /// designer saves it: each step's definition_json as the step model serializes itself, its flows as transitions.
    /// A submission of the start form starts an instance; the task's form submitted by its approver resumes it. Task
    /// e-mails go to an SMTP receiver on 127.0.0.1.
    /// </summary>
    public class RoutingInstanceTests
    {
        private const int SmtpPort = 15441;

        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        internal class Design
        {
            public int ProcessId, AmountAttributeId, AmountMemberId, InitiatorId, ApproverId;
            public string ApproverEmail;
            public Dictionary<string, int> Steps = new Dictionary<string, int>();
        }

        private static cf_users AddUser(IFormsEntities db, string email = null)
        {
            string sid = Unique("S-1-5-");
            var user = new cf_users { username = sid, displayname = sid, sid = sid, email = email, is_activated = 1, user_type = UserType.LocalUser };
            db.cf_users.Add(user);
            return user;
        }

        /// <summary>
        /// A process with a number variable "amount", its steps (name -> model) and flows (source, target, condition,
        /// default); the steps are numbered 1.. in the process, as the designer numbers them, and saved through the model
        /// (CreateRoutingObjectInDb).
        /// </summary>
        private static Design DesignProcess(Func<Design, Dictionary<string, FlowObject>> steps, params (string source, string target, string condition, bool isDefault)[] flows)
        {
            var design = new Design();
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var repo = new BusinessProcessRepository(context);
                var initiator = AddUser(db);
                design.ApproverEmail = Unique("approver") + "@example.test";
                var approver = AddUser(db, design.ApproverEmail);
                var bp = repo.Create(Unique("bp"), "routing", initiator, false);
                var process = repo.Create(bp, Unique("process"), initiator.sid, true, 0);
                process.tz_setting = "UTC";
                var form = new cf_forms { name = "request", title = "Request" };
                process.cf_forms = new List<cf_forms> { form };
                var amount = new member { name = "amount", display_name = "amount", member_type_id = 2 };
                db.member.Add(amount);
                context.Commit();
                var variable = new cf_bp_dataset { attribute_name = "amount", attribute_type = "number", member = amount, member_path = amount.id.ToString(), cf_bp_processes = process, is_deleted = 0 };
                db.cf_bp_dataset.Add(variable);
                context.Commit();
                (design.ProcessId, design.AmountAttributeId, design.AmountMemberId) = (process.process_id, variable.attribute_id, amount.id);
                (design.InitiatorId, design.ApproverId) = (initiator.user_id, approver.user_id);

                var models = steps(design);
                int stepId = 0;
                foreach (var step in models.Values)
                {
                    step.StepId = ++stepId;
                    step._AppContext = context;
                    step.ProcessId = process.process_id;
                    if (step is UserTask task)
                    {
                        task.FormId = form.form_id;
                    }
                    step.CreateRoutingObjectInDb();
                }
                context.Commit();
                foreach (var step in models)
                {
                    var row = db.cf_bp_steps.Where(s => s.process_id == process.process_id && s.name == step.Key).Single();
                    step.Value.StepId = row.step_id;
                    design.Steps[step.Key] = row.step_id;
                    row.definition_json = step.Value.SerializeRoutingObject();
                }
                foreach (var flow in flows)
                {
                    new SequenceFlow(context, process.process_id, design.Steps[flow.source], design.Steps[flow.target]) { Name = flow.source + "-" + flow.target, ConditionExpression = flow.condition, IsDefault = flow.isDefault }
                        .CreateRoutingObjectInDb();
                }
                context.Commit();
            }
            return design;
        }

        private static UserTask Task(Design design, string name) => new UserTask
        {
            Name = name,
            SubmitButtonSelected = true,
            SubmitButtonText = "Submit",
            ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = TestUserSid(design.ApproverId) } },
            NotifyApprover = true,
            EmailNotification = new EmailService { EmailSubject = "Approve {/dataset/amount}", EmailBody = "<p>Amount {/dataset/amount}</p>" }
        };

        /// <summary>start -> approve (a user task of the approver, e-mailed) -> gateway: amount > 100 to "large", else default "small".</summary>
        internal static Design ApprovalProcess()
        {
            return DesignProcess(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = Task(d, "approve"),
                ["route"] = new ExclusiveGateway(GatewayDirection.Diverging) { Name = "route" },
                ["large"] = new EndEvent { Name = "large", SubType = "none" },
                ["small"] = new EndEvent { Name = "small", SubType = "none" },
            },
            ("start", "approve", null, false), ("approve", "route", null, false),
            ("route", "large", "/amount > 100", false), ("route", "small", null, true));
        }

        private static string TestUserSid(int userId)
        {
            using (var context = TestDatabase.NewContext())
            {
                return cf_users.GetSingleUserById(context, userId).sid;
            }
        }

        internal static SubmissionDataSet Submission(Design design, int userId, string amount)
        {
            return new SubmissionDataSet
            {
                HeaderData = new SubmissionHeaderData { UserId = userId, Action = "Submit", SubmissionUniqueId = Guid.NewGuid().ToString(), TypeofSubmission = TypeofSubmission.Form, IpAddress = "127.0.0.1" },
                AttributeDataSet = amount == null ? new SubmissionAttributeData[0] : new[] { new SubmissionAttributeData { AttributeId = design.AmountAttributeId, MemberPath = design.AmountMemberId.ToString(), Value = amount, Type = "number" } }
            };
        }

        private static RoutingEngineAppContext NewRoutingContext(int userId)
        {
            return new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = userId };
        }

        /// <summary>The instance's run as the database holds it: its main instance and its worker instances' steps and statuses.</summary>
        internal static (cf_bp_main_instances main, List<(string step, RoutingInstanceStatus status)> workers, List<cf_bp_worker_instnc_to_resume> tasks) Read(int processId)
        {
            var context = TestDatabase.NewContext();
            var db = context.GetPersistenceContext();
            var main = db.cf_bp_main_instances.Where(m => m.process_id == processId).OrderByDescending(m => m.bp_instance_id).First();
            var workers = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == main.bp_instance_id).OrderBy(w => w.instance_id).ToList()
                .Select(w => (db.cf_bp_steps.Single(s => s.process_id == w.current_process_id && s.step_id == w.current_step_id).name, w.status)).ToList();
            var workerIds = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == main.bp_instance_id).Select(w => w.instance_id).ToList();
            var tasks = db.cf_bp_worker_instnc_to_resume.Where(r => workerIds.Contains(r.worker_instance_id)).ToList();
            return (main, workers, tasks);
        }

        private static void Start(Design design, string amount)
        {
            using (var context = NewRoutingContext(design.InitiatorId))
            {
                new RoutingDispatcher(context).RunProcess(0, design.ProcessId, 0, Submission(design, design.InitiatorId, amount));
            }
        }

        private static void CompleteTask(Design design, cf_bp_worker_instnc_to_resume task, string amount)
        {
            using (var context = NewRoutingContext(design.ApproverId))
            {
                var worker = cf_bp_worker_instances.GetProcessWorkerInstanceById(context, task.worker_instance_id);
                new RoutingDispatcher(context).RunProcess(0, worker.instance_id, 0, Submission(design, design.ApproverId, amount), worker.bp_instance_id, 0, false, null);
            }
        }

        [Fact]
        public void ASubmissionRunsToTheTaskItsApprovalTakesTheBranchOfItsAmount()
        {
            var design = ApprovalProcess();
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                using (var context = TestDatabase.NewContext())
                {
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                    new OptionRepository(context).SetFormsOptions(OptionKeys.FormsHost, "http://127.0.0.1/forms", false);
                    context.Commit();
                }
                Start(design, "150");

                var run = Read(design.ProcessId);
                Assert.Equal(1, run.main.status);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Assigned) }, run.workers);
                var task = run.tasks.Single();
                Assert.Equal("approve", task.step_name);
                var mail = receiver.WaitFor(1).Single();
                Assert.Contains(design.ApproverEmail, mail.Data);
                Assert.Contains("Subject: Approve 150", mail.Data);

                CompleteTask(design, task, "150");
                run = Read(design.ProcessId);
                Assert.Equal(2, run.main.status);
                Assert.Contains(("large", RoutingInstanceStatus.Completed), run.workers);
                Assert.DoesNotContain(run.workers, w => w.step == "small");
            }
        }

        [Theory]
        [InlineData("50")]
        [InlineData(null)]
        public void AnAmountOutsideTheConditionOrNoAmountTakesTheDefaultFlow(string amount)
        {
            var design = ApprovalProcess();
            Start(design, amount);
            CompleteTask(design, Read(design.ProcessId).tasks.Single(), amount);

            var run = Read(design.ProcessId);
            Assert.Equal(2, run.main.status);
            Assert.Contains(("small", RoutingInstanceStatus.Completed), run.workers);
            Assert.DoesNotContain(run.workers, w => w.step == "large");
        }

        [Fact]
        public void AParallelMergeWaitsForBothBranches()
        {
            var design = DesignProcess(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["split"] = new ParallelGateway(GatewayDirection.Diverging) { Name = "split" },
                ["review"] = Task(d, "review"),
                ["merge"] = new ParallelGateway(GatewayDirection.Converging) { Name = "merge", PreviousStepCount = 2 },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            },
            ("start", "split", null, false), ("split", "review", null, false), ("split", "merge", null, false),
            ("review", "merge", null, false), ("merge", "end", null, false));

            Start(design, "10");
            var run = Read(design.ProcessId);
            Assert.Equal(1, run.main.status);
            Assert.Contains(("review", RoutingInstanceStatus.Assigned), run.workers);
            Assert.Contains(("merge", RoutingInstanceStatus.Merged), run.workers);
            Assert.DoesNotContain(run.workers, w => w.step == "end");

            CompleteTask(design, run.tasks.Single(), "10");
            run = Read(design.ProcessId);
            Assert.Equal(2, run.main.status);
            Assert.Single(run.workers, w => w.step == "end" && w.status == RoutingInstanceStatus.Completed);
        }

        [Fact]
        public void ATaskWhoseApproverIsNoActiveUserIsSuspendedAndOnlyItsProcessesNotificationIsMailed()
        {
            var design = DesignProcess(d =>
            {
                var task = Task(d, "approve");
                task.ApproverList[0].Value = Unique("S-1-5-gone-");
                return new Dictionary<string, FlowObject>
                {
                    ["start"] = new StartEvent { Name = "start", SubType = "none" },
                    ["approve"] = task,
                    ["end"] = new EndEvent { Name = "end", SubType = "none" },
                };
            },
            ("start", "approve", null, false), ("approve", "end", null, false));

            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                using (var context = TestDatabase.NewContext())
                {
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                    var bp = context.GetPersistenceContext().cf_bp_processes.Single(p => p.process_id == design.ProcessId).cf_business_processes;
                    bp.is_suspend_notification_enabled = 1;
                    bp.suspend_email_template = BaseNotification.Serialize(new SuspendNotification { Subject = "Suspended {/dataset/amount}", Body = "Held",
                        Recipients = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = TestUserSid(design.ApproverId) } } });
                    context.Commit();
                }
                Start(design, "10");

                var run = Read(design.ProcessId);
                Assert.Equal(1, run.main.status);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Suspended) }, run.workers);
                Assert.Equal(WorkerInstanceToResumeStatus.Suspended, run.tasks.Single().status);
                var mail = receiver.WaitFor(1).Single();
                Assert.Contains(design.ApproverEmail, mail.Data);
                Assert.Contains("Subject: Suspended 10", mail.Data);
                Assert.Single(receiver.WaitFor(2, 2000));
            }
        }
    }
}
