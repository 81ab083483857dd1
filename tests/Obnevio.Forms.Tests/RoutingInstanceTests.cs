/*
 * Runs designed processes end to end through the routing dispatcher, then checks what the database
 * and a local SMTP receiver hold. Each test builds a fresh process through DesignProcess, which
 * first adds an approver user with an e-mail address and then hands the design to
 * RoutedProcess.Design. Start and SubmitTask drive the instance forward, and Read loads the newest
 * main instance of the process with its worker instances and resumable tasks. Tests that check
 * mail first save SMTP settings pointing at SmtpPort, then start the instance inside the
 * receiver's using block.
 */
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
        /// <summary>
        /// The port the SmtpReceiver listens on; the saved e-mail settings must name the same port.
        /// </summary>
        private const int SmtpPort = 15441;

        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Adds the approver to what RoutedProcess keeps, so step factories can reach the approver
        /// through the design.
        /// </summary>
        internal class Design : RoutedProcess
        {
            public int ApproverId;
            public string ApproverEmail;
        }

        /// <summary>
        /// A process (RoutedProcess) whose tasks go to an approver with an e-mail address; its steps (name -> model) and flows
        /// (source, target, condition, default).
        /// </summary>
        private static Design DesignProcess(Func<Design, Dictionary<string, FlowObject>> steps, params (string source, string target, string condition, bool isDefault)[] flows)
        {
            // The approver is created before Design runs because the step factories given to it
            // read ApproverId.
            var design = new Design { ApproverEmail = Unique("approver") + "@example.test" };
            design.ApproverId = RoutedProcess.AddUser(design.ApproverEmail).user_id;
            return RoutedProcess.Design(design, steps, flows);
        }

        /// <summary>
        /// Each task names the approver by SID in a "u" entry and notifies by e-mail. Its subject
        /// and body embed the amount variable, so a mail shows the submitted value.
        /// </summary>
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
            // The second flow out of "route" has no condition and is the default, so it is taken
            // whenever /amount > 100 doesn't hold.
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
                // SIDs are read fresh from the database because the approver list refers to users
                // by SID, not by id.
                return cf_users.GetSingleUserById(context, userId).sid;
            }
        }

        /// <summary>The instance's run as the database holds it: its main instance and its worker instances' steps and statuses.</summary>
        internal static (cf_bp_main_instances main, List<(string step, RoutingInstanceStatus status)> workers, List<cf_bp_worker_instnc_to_resume> tasks) Read(int processId)
        {
            var context = TestDatabase.NewContext();
            var db = context.GetPersistenceContext();
            // The newest main instance of the process, the one with the highest id, is taken as
            // the one just run.
            var main = db.cf_bp_main_instances.Where(m => m.process_id == processId).OrderByDescending(m => m.bp_instance_id).First();
            // The worker rows are materialized first, then each worker's step name is looked up by
            // its current process and step ids, in worker id order.
            var workers = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == main.bp_instance_id).OrderBy(w => w.instance_id).ToList()
                .Select(w => (db.cf_bp_steps.Single(s => s.process_id == w.current_process_id && s.step_id == w.current_step_id).name, w.status)).ToList();
            var workerIds = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == main.bp_instance_id).Select(w => w.instance_id).ToList();
            // Matching by worker id collects every resumable task of this instance.
            var tasks = db.cf_bp_worker_instnc_to_resume.Where(r => workerIds.Contains(r.worker_instance_id)).ToList();
            return (main, workers, tasks);
        }

        [Fact]
        public void ASubmissionRunsToTheTaskItsApprovalTakesTheBranchOfItsAmount()
        {
            var design = ApprovalProcess();
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                using (var context = TestDatabase.NewContext())
                {
                    // Saved before Start so the task e-mail goes to the receiver.
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                    context.Commit();
                }
                design.Start("150");

                var run = Read(design.ProcessId);
                // Status 1 is expected while the instance waits on the task, and 2 after it ends,
                // as asserted further down.
                Assert.Equal(1, run.main.status);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Assigned) }, run.workers);
                var task = run.tasks.Single();
                Assert.Equal("approve", task.step_name);
                var mail = receiver.WaitFor(1).Single();
                Assert.Contains(design.ApproverEmail, mail.Data);
                Assert.Contains("Subject: Approve 150", mail.Data);

                // 150 > 100, so the conditional flow to "large" is expected.
                design.SubmitTask(task.worker_instance_id, design.ApproverId, "150");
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
            // "50" fails the condition, and with no amount submitted the condition is expected not
            // to hold either; both cases must take the default to "small".
            var design = ApprovalProcess();
            design.Start(amount);
            design.SubmitTask(Read(design.ProcessId).tasks.Single().worker_instance_id, design.ApproverId, amount);

            var run = Read(design.ProcessId);
            Assert.Equal(2, run.main.status);
            Assert.Contains(("small", RoutingInstanceStatus.Completed), run.workers);
            Assert.DoesNotContain(run.workers, w => w.step == "large");
        }

        // An attachment field "receipt" of the process (not yet committed).
        internal static cf_bp_dataset AddReceiptField(GeneralEntityContext context, RoutedProcess design)
        {
            // The member is committed so its id can fill member_path. The dataset row is left for
            // the caller to commit.
            var db = context.GetPersistenceContext();
            var member = new member { name = "receipt", display_name = "receipt", member_type_id = (int)primitive_type.ATTACHMENT };
            db.member.Add(member);
            context.Commit();
            var receipt = new cf_bp_dataset { attribute_name = "receipt", attribute_type = "attachment", member = member, member_path = member.id.ToString(), cf_bp_processes = db.cf_bp_processes.Find(design.ProcessId), is_deleted = 0 };
            db.cf_bp_dataset.Add(receipt);
            return receipt;
        }

        [Fact]
        public void AnAttachmentFieldLeftEmptyKeepsOneReportEntryOverTheInstancesSubmissions()
        {
            var design = ApprovalProcess();
            cf_bp_dataset receipt;
            using (var context = TestDatabase.NewContext())
            {
                receipt = AddReceiptField(context, design);
                context.Commit();
            }
            SubmissionDataSet WithNoReceipt(SubmissionDataSet submission)
            {
                // Appends an empty attachment value, so both the start submission and the task
                // submission carry the receipt field.
                submission.AttributeDataSet = submission.AttributeDataSet.Append(new SubmissionAttributeData
                {
                    AttributeId = receipt.attribute_id, MemberPath = receipt.member_path, Value = "", Type = "attachment"
                }).ToArray();
                return submission;
            }

            // The dispatcher is called directly rather than through Start and SubmitTask, because
            // these submissions need the extra field.
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = design.InitiatorId })
            {
                new RoutingDispatcher(context).RunProcess(0, design.ProcessId, 0, WithNoReceipt(design.Submission(design.InitiatorId, "50")));
            }
            var run = Read(design.ProcessId);
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = design.ApproverId })
            {
                new RoutingDispatcher(context).RunProcess(0, run.tasks.Single().worker_instance_id, 0, WithNoReceipt(design.Submission(design.ApproverId, "50")), run.main.bp_instance_id, 0, false, null);
            }

            Assert.Equal(2, Read(design.ProcessId).main.status);
            using (var context = TestDatabase.NewContext())
            {
                // Two submissions with an empty receipt must leave exactly one formatted_variables
                // row for the field.
                Assert.Single(context.GetPersistenceContext().formatted_variables.Where(f => f.attribute_id == receipt.attribute_id).ToList());
            }
        }

        [Fact]
        public void AParallelMergeWaitsForBothBranches()
        {
            // "split" leads both to "review" and straight to "merge", and "merge" waits on two
            // incoming flows.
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

            design.Start("10");
            var run = Read(design.ProcessId);
            Assert.Equal(1, run.main.status);
            Assert.Contains(("review", RoutingInstanceStatus.Assigned), run.workers);
            // After the start, the branch that went straight to "merge" is held there as Merged,
            // and "end" is not reached until "review" is submitted.
            Assert.Contains(("merge", RoutingInstanceStatus.Merged), run.workers);
            Assert.DoesNotContain(run.workers, w => w.step == "end");

            design.SubmitTask(run.tasks.Single().worker_instance_id, design.ApproverId, "10");
            run = Read(design.ProcessId);
            Assert.Equal(2, run.main.status);
            // Submitting the review completes the second branch, and "end" completes exactly once.
            Assert.Single(run.workers, w => w.step == "end" && w.status == RoutingInstanceStatus.Completed);
        }

        [Fact]
        public void ATaskWhoseApproverIsNoActiveUserIsSuspendedAndOnlyItsProcessesNotificationIsMailed()
        {
            var design = DesignProcess(d =>
            {
                var task = Task(d, "approve");
                // Replaces the approver's SID with one no user has.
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
                    // Turns on the business process's suspend notification, which goes to the
                    // approver.
                    bp.is_suspend_notification_enabled = 1;
                    bp.suspend_email_template = BaseNotification.Serialize(new SuspendNotification { Subject = "Suspended {/dataset/amount}", Body = "Held",
                        Recipients = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = TestUserSid(design.ApproverId) } } });
                    context.Commit();
                }
                design.Start("10");

                var run = Read(design.ProcessId);
                Assert.Equal(1, run.main.status);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Suspended) }, run.workers);
                Assert.Equal(WorkerInstanceToResumeStatus.Suspended, run.tasks.Single().status);
                var mail = receiver.WaitFor(1).Single();
                Assert.Contains(design.ApproverEmail, mail.Data);
                Assert.Contains("Subject: Suspended 10", mail.Data);
                // Waiting longer for two messages still yields one, so no task e-mail was sent
                // besides the suspend notice.
                Assert.Single(receiver.WaitFor(2, 2000));
            }
        }
    }
}
