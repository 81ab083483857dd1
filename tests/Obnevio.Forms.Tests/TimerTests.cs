/*
 * Drives the timer service both through a WCF ServiceHost of AutoTrigger and through AutoTrigger
 * instances made directly, and inspects the static TriggerRecord.Pool they share. Tests build
 * processes with RoutedProcess.Design, or for the syncer test write a waiting task and its
 * reminder straight to the database through WaitingTaskWithReminder. Mail is checked with
 * SmtpReceiver and WaitForMail after the e-mail settings are committed to point at that receiver.
 * Tests that leave timers in the pool remove them by instance or by process at their end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using AutoTriggerServiceLib;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.AutoTriggerModels;
using FormsModel.AutoTriggerModels.TimerAutoTrigger;
using FormsModel.SharedContracts;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The timer service (002 AutoTrigger with ReminderTimerService), hosted from the tests' config as the routing service hosts
    /// it: task reminders that come due mail the task's approvers through the SMTP server of the e-mail settings (a receiver on
    /// 127.0.0.1); catch timers wait in it; on start AutoTriggerSyncer hands it the stored timers.
    /// </summary>
    public class TimerTests
    {
        /// <summary>
        /// A port of its own, apart from the service task tests' receiver.
        /// </summary>
        private const int SmtpPort = 15461;

        /// <summary>
        /// Ten hex digits of a fresh Guid after the prefix keep user names, sids, process names,
        /// addresses and resume ids distinct across runs.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Serializes with the type argument as given, so Json&lt;FlowObject&gt; builds the
        /// serializer for FlowObject while passing a UserTask; the bytes are read back as UTF-8
        /// text.
        /// </summary>
        private static string Json<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// A running instance waiting at a user task assigned to a user with an e-mail address, since an hour ago, as
        /// UserTask leaves it; the task's step has a reminder due a minute after the task started. Returns the worker instance.
        /// </summary>
        private static (cf_bp_worker_instances, cf_bp_task_reminders) WaitingTaskWithReminder(GeneralEntityContext context, string email)
        {
            var db = context.GetPersistenceContext();
            var repo = new BusinessProcessRepository(context);
            // The approver's e-mail address is where the reminder mail is expected.
            var approver = new cf_users { username = Unique("ann"), displayname = "Ann", email = email, sid = Unique("S-1-5-"), is_activated = 1, user_type = UserType.LocalUser };
            db.cf_users.Add(approver);
            string name = Unique("bp");
            // The inner Create's result is passed to the outer Create, which yields the process
            // that the step and reminder attach to.
            var process = repo.Create(repo.Create(name, "timers", approver, false), name, approver.sid, true, 0);
            process.tz_setting = "UTC";
            var step = new cf_bp_steps { name = "approve", step_type = "userTask" };
            process.cf_bp_steps = new List<cf_bp_steps> { step };
            // The commit assigns step.step_id, which the step definition and the reminder row
            // below both need.
            context.Commit();
            step.definition_json = Json<FlowObject>(new UserTask { Name = "approve", StepId = step.step_id });
            // Due 60 seconds after the task started, while the start dates below lie an hour back,
            // so the due time is long past; not repeatable, so it is expected to fire once.
            var reminder = new cf_bp_task_reminders
            {
                process_id = process.process_id, step_id = step.step_id, name = "nudge",
                timer_definition = Json(new ReminderTimerDefinition { TimerOpt = "waitFor", WaitSeconds = 60, Repeatable = false }),
                email_definition = Json(new EmailService { EmailSubject = "Reminder: {/dataset/_instance_id} waits", EmailBody = "Please act.", ShowDefaultLink = false })
            };
            db.cf_bp_task_reminders.Add(reminder);
            var snapshot = approver.GetLatestSnapshot();
            // A running instance whose start lies an hour back, with the approver's snapshot as
            // its starter.
            var main = new cf_bp_main_instances { title = "order", bp_name = name, status = (int)MIStatus.STARTED, cf_bp_processes = process, cf_user_snapshot = snapshot, start_date = DateTime.UtcNow.AddHours(-1) };
            // Assigned and waiting at the approve step of the same process.
            var worker = new cf_bp_worker_instances { cf_bp_main_instances = main, cf_bp_steps = step, current_process_id = process.process_id, current_step_id = step.step_id, status = RoutingInstanceStatus.Assigned };
            worker.cf_bp_worker_instance_history = new List<cf_bp_worker_instance_history>
            {
                new cf_bp_worker_instance_history { history_id = 1, process_id = process.process_id, step_id = step.step_id, status = "waiting", start_date = DateTime.UtcNow.AddHours(-1) }
            };
            // The resume row carries the approver list with the approver's snapshot, which is
            // where the syncer test expects the reminder mail to go.
            db.cf_bp_worker_instnc_to_resume.Add(new cf_bp_worker_instnc_to_resume
            {
                resume_id = Unique("r"), step_name = "approve", step_id = step.step_id, status = WorkerInstanceToResumeStatus.New, cf_bp_worker_instances = worker,
                cf_bp_instance_approvers = new List<cf_bp_instance_approvers> { new cf_bp_instance_approvers { cf_user_snapshot = snapshot } }
            });
            // One commit saves the user, process, step, reminder, instances, history and resume
            // row together.
            context.Commit();
            return (worker, reminder);
        }

        /// <summary>start -> wait (a catch timer of an hour) -> end.</summary>
        internal static RoutedProcess CatchTimerProcess() => RoutedProcess.Design(d => new Dictionary<string, FlowObject>
        {
            ["start"] = new StartEvent { Name = "start", SubType = "none" },
            ["wait"] = new IntermediateCatchEvent
            {
                Name = "wait", SubType = "timer",
                EventDefinitionList = new List<EventDefinition> { new TimerEventDefinition { TimerOpt = "waitFor", WaitSeconds = 3600 } }
            },
            ["end"] = new EndEvent { Name = "end", SubType = "none" },
        }, ("start", "wait"), ("wait", "end"));

        /// <summary>
        /// WaitFor with int.MaxValue never reaches its count, so each call waits its full second
        /// and returns every message so far. The loop stops at the first message whose recipients
        /// contain the given text, or after 40 seconds, when it returns null.
        /// </summary>
        private static SmtpReceiver.Received WaitForMail(SmtpReceiver receiver, string recipient)
        {
            SmtpReceiver.Received mail = null;
            for (DateTime end = DateTime.UtcNow.AddSeconds(40); mail == null && DateTime.UtcNow < end; )
            {
                mail = receiver.WaitFor(int.MaxValue, 1000).FirstOrDefault(m => m.Recipients.Any(r => r.Contains(recipient)));
            }
            return mail;
        }

        [Fact]
        public void AReminderTheUserTaskRegistersFiresAndMailsTheApprover()
        {
            string email = Unique("bob") + "@example.test";
            // A unique address, so the check finds this test's mail among any others the receiver
            // holds.
            var approver = RoutedProcess.AddUser(email);
            var design = RoutedProcess.Design(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new UserTask
                {
                    Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit",
                    ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = approver.sid } }
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            using (var receiver = new SmtpReceiver(SmtpPort))
            using (var host = new ServiceHost(typeof(AutoTrigger)))
            {
                // The settings and the reminder are committed before the host opens and the
                // instance starts.
                using (var context = TestDatabase.NewContext())
                {
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                    // the designer's reminder on the task: two seconds after the task started
                    new TaskReminder { _AppContext = context, ProcessId = design.ProcessId, StepId = design.Steps["approve"].ToString(), Name = "nudge",
                        Timer = new ReminderTimerDefinition { TimerOpt = "waitFor", WaitSeconds = 2, Repeatable = false },
                        Email = new EmailService { EmailSubject = "Still waiting: {/dataset/amount}", EmailBody = "Please act.", ShowDefaultLink = false } }.CreateDataInDb();
                    context.Commit();
                }
                host.Open();

                // the user task registers its reminder with the timer service, which sets its timer
                int mainId = design.Start("75");

                // The reminder is due two seconds after the task started, and the wait allows up
                // to 40 seconds.
                var mail = WaitForMail(receiver, email);
                Assert.NotNull(mail);
                // The amount token yields the 75 given to Start.
                Assert.Contains("Subject: Still waiting: 75", mail.Data);
                using (var context = TestDatabase.NewContext())
                {
                    int taskStep = design.Steps["approve"];
                    var worker = context.GetPersistenceContext().cf_bp_worker_instances.Single(w => w.bp_instance_id == mainId && w.current_step_id == taskStep);
                    // Firing the reminder leaves the task where it was: the worker still waits at
                    // approve, assigned.
                    Assert.Equal(RoutingInstanceStatus.Assigned, worker.status);
                }
            }
        }

        [Fact]
        public void ACatchTimerWaitsInTheTimerServiceLeavesWithItsInstanceAndIsSetAgainFromItsRow()
        {
            var design = CatchTimerProcess();
            // Looks in the shared pool for a catch timer of the given main instance.
            bool Waiting(int mainId) => TriggerRecord.Pool.Values.Any(item => item.context.TriggerPara.TriggerType == "CatchTimer" && item.context.TriggerPara.MainInstanceId == mainId);
            using (var host = new ServiceHost(typeof(AutoTrigger)))
            {
                host.Open();

                // the catch event stores its timer and hands it to the timer service
                int mainId = design.Start("1");
                // Checked right after Start returns, and the hour-long wait keeps the timer in the
                // pool during the test.
                Assert.True(Waiting(mainId));

                // the instance is cancelled: its timers leave the service; a restart sets the stored ones again
                var service = new AutoTrigger();
                // A separate AutoTrigger instance acts on the same static pool as the hosted one.
                service.RemoveTriggerByInstance(new List<int> { mainId });
                Assert.False(Waiting(mainId));
                // Sets every stored timer again, including this instance's row, which removing it
                // from the pool left in place.
                service.PerformAllTriggers();
                Assert.True(Waiting(mainId));
                // Removed again so the hour-long timer does not stay in the pool after the test.
                service.RemoveTriggerByInstance(new List<int> { mainId });
            }
        }

        [Fact]
        public void AStartTimerIsSetFromTheTimerStartEventOfItsProcessInTheProcessZone()
        {
            var design = RoutedProcess.Design(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent
                {
                    Name = "start", SubType = "timer",
                    EventDefinitionList = new List<EventDefinition> { new TimerEventDefinition { StartTime = "2030-01-07T09:00 AM", RepeatPeriodUnit = "none" } }
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "end"));
            // as a published process with a timer start stores its timer and hands it to the timer service
            var parameter = new AutoTriggerParameter { ProcessId = design.ProcessId, TriggerType = "StartTimer", CurrentStepId = -1 };
            using (var context = TestDatabase.NewContext())
            {
                // The timer start time is read in the process zone: 9 AM there, eight hours behind
                // UTC in winter, gives the 17:00 expected below.
                context.GetPersistenceContext().cf_bp_processes.Single(p => p.process_id == design.ProcessId).tz_setting = "America/Los_Angeles";
                // The stored row holds the same parameter, serialized with Json.NET.
                new cf_timers { process_id = design.ProcessId, trigger_type = "StartTimer", step_id = -1, main_instance_id = 0, worker_instance_id = 0, trigger_para_json = Newtonsoft.Json.JsonConvert.SerializeObject(parameter) }.AddTrigger(context);
                context.Commit();
            }

            var service = new AutoTrigger();
            // Set directly on an instance, without a host.
            service.SetTrigger(parameter);

            // Single fails if the pool holds no start timer for the process or more than one.
            var timer = TriggerRecord.Pool.Values.Select(item => item.context).OfType<StartTimerContext>().Single(c => c.TriggerPara.ProcessId == design.ProcessId);
            Assert.Equal(new DateTime(2030, 1, 7, 17, 0, 0), timer.NextTriggerTime);
            // Removing by process must clear every pool entry of this process.
            service.RemoveStartTriggerByProcess(new List<int> { design.ProcessId });
            Assert.DoesNotContain(TriggerRecord.Pool.Values, item => item.context.TriggerPara.ProcessId == design.ProcessId);
        }

        [Fact]
        public void AStartTimerWhoseRowWasRemovedLeavesTheTimerServiceWhenItFires()
        {
            var design = RoutedProcess.Design(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent
                {
                    Name = "start", SubType = "timer",
                    EventDefinitionList = new List<EventDefinition> { new TimerEventDefinition { StartTime = "2020-01-06T09:00 AM", RepeatPeriodUnit = "none" } }
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "end"));
            // the timer is set, but its process keeps no stored timer row; being due, it fires at once
            var service = new AutoTrigger();
            // Its start time lies in the past, so the timer is due as soon as it is set.
            service.SetTrigger(new AutoTriggerParameter { ProcessId = design.ProcessId, TriggerType = "StartTimer", CurrentStepId = -1 });

            bool Waiting() => TriggerRecord.Pool.Values.Any(item => item.context.TriggerPara.ProcessId == design.ProcessId);
            // Polls every 100 ms, for up to 10 seconds, until no pool entry of the process
            // remains.
            for (DateTime end = DateTime.UtcNow.AddSeconds(10); Waiting() && DateTime.UtcNow < end; )
            {
                System.Threading.Thread.Sleep(100);
            }
            // Recorded before the cleanup, so the removal below cannot make the assertion pass; it
            // only clears the pool if the timer stayed.
            bool waiting = Waiting();
            service.RemoveStartTriggerByProcess(new List<int> { design.ProcessId });
            Assert.False(waiting);
        }

        [Fact]
        public void OnStartTheSyncerHasTheMissingReminderOfAWaitingTaskMadeSetAndSentOnce()
        {
            using (var receiver = new SmtpReceiver(SmtpPort))
            using (var context = TestDatabase.NewContext())
            {
                cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                new OptionRepository(context).SetFormsOptions(OptionKeys.FormsHost, "http://127.0.0.1/Forms", true);
                context.Commit();
                string email = Unique("ann") + "@example.test";
                // Written before the host starts, so the syncer finds the waiting task when it
                // starts.
                var (worker, reminder) = WaitingTaskWithReminder(context, email);

                // as the routing service starts: the timer service's host, then the syncer hands it every stored timer (the
                // task's missing reminder timer is made from the waiting task and set)
                SmtpReceiver.Received mail = null;
                using (var host = new ServiceHost(typeof(AutoTrigger)))
                {
                    host.Open();
                    // Started after the host opens, because the syncer hands the stored timers to
                    // that service.
                    AutoTriggerSyncer.Current.ServiceStart(null);
                    mail = WaitForMail(receiver, email);
                    // Stopped inside the host's using block, before the host closes.
                    AutoTriggerSyncer.Current.ServiceStop();
                }
                Assert.NotNull(mail);
                // The subject's _instance_id token yields the main instance id of the waiting
                // worker.
                Assert.Contains("Subject: Reminder: " + worker.bp_instance_id + " waits", mail.Data);
                // a reminder that does not repeat fires once: its timer leaves the pool and its row the database
                Assert.DoesNotContain(TriggerRecord.Pool.Values, item => item.context.TriggerPara.WorkerInstanceId == worker.instance_id);
                using (var after = TestDatabase.NewContext())
                {
                    // Looked up by process, reminder and worker instance ids, where null means the
                    // reminder's timer row is gone.
                    Assert.Null(task_reminder_timers.Find(after, worker.current_process_id, reminder.reminder_id, worker.instance_id));
                }
            }
        }
    }
}
