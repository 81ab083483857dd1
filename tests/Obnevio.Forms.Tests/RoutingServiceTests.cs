using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.Forms.Service;
using Obnevio.LicenseManager.LMO;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The routing service's WCF services in hosts opened here by 017's host classes, from the services of App.config
    /// (net.tcp on 127.0.0.1), called over net.tcp as the site and the user sync console call them.
    /// </summary>
    public class RoutingServiceTests : IClassFixture<LicenseManagerServerFixture>
    {
        /// <summary>
        /// Supplies the logged-in directory database for the user sync test, plus the server host
        /// and realm that the sync is pointed at.
        /// </summary>
        private readonly LicenseManagerServerFixture m_Fixture;

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so the connection string is
        /// pinned again before every test runs.
        /// </summary>
        public RoutingServiceTests(LicenseManagerServerFixture fixture)
        {
            m_Fixture = fixture;
            // The services open their contexts with CymeTixEntities, which keeps the config's connection string once read:
            // it is pinned to the test database, whatever the config file held when it was first read.
            typeof(CymeTixEntities).GetField("ConnectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestDatabase.ConnectionString);
        }

        /// <summary>
        /// Builds a binary-encoded net.tcp client for contract T and returns it already opened.
        /// Each open gets 15 seconds, and four attempts are made, so an unanswering port fails
        /// after about a minute with a TimeoutException. Callers use the returned proxy directly as
        /// T.
        /// </summary>
        internal static T Channel<T>(int port, string path)
        {
            var encoding = new BinaryMessageEncodingBindingElement();
            // Both quotas are raised to int.MaxValue so the reader's default limits do not refuse
            // long strings or arrays in replies such as reports and attachment data.
            encoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            encoding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            var binding = new CustomBinding(encoding,
                new TcpTransportBindingElement { MaxReceivedMessageSize = int.MaxValue });
            // Mono's net.tcp host now and then loses a connection it accepted (the opening waits for ever): a new one is taken
            // (through a new factory: Mono's abort of a channel disposes its factory).
            for (int attempt = 1; ; attempt++)
            {
                T channel = new ChannelFactory<T>(binding, $"net.tcp://127.0.0.1:{port}/{path}").CreateChannel();
                var client = (IClientChannel)channel;
                // Open runs on a pool task so a hung open can be abandoned. Wait returns false
                // once 15 seconds pass, and the task itself keeps running in the background.
                if (System.Threading.Tasks.Task.Run(() => client.Open()).Wait(TimeSpan.FromSeconds(15)))
                {
                    return channel;
                }
                // Abort releases the channel at once, without the graceful close handshake that a
                // channel stuck opening could not finish.
                client.Abort();
                // The counter starts at 1, so this check gives four tries in all before the
                // exception is thrown.
                if (attempt == 4)
                {
                    throw new TimeoutException($"net.tcp://127.0.0.1:{port}/{path} does not answer");
                }
            }
        }

        /// <summary>
        /// Polls up to 200 times at 100 ms each, roughly 20 seconds, then asserts the condition
        /// once more. A late success therefore passes, and a timeout fails as a false assertion.
        /// The condition can run up to 202 times, so any side effect in it must tolerate repeats.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Shared opener for every host. The getter and setter lambdas let this one helper work on
        /// whichever WCFServiceRegistry property belongs to the given host.
        /// </summary>
        internal static FormsServiceHostBase Open(FormsServiceHostBase host, Func<WCFServiceStatus> status, Action<WCFServiceStatus> setStatus)
        {
            // Resetting to Stopped first means the wait below cannot pass on an Available status
            // left behind by an earlier test's host.
            setStatus(WCFServiceStatus.Stopped);
            host.StartService();
            WaitUntil(() => status() == WCFServiceStatus.Available);
            return host;
        }

        /// <summary>
        /// Clients reach this host at port 15494, path RoutingEngineService.
        /// </summary>
        private static FormsServiceHostBase OpenRoutingService() =>
            Open(new RoutingServiceHost(), () => WCFServiceRegistry.RoutingEngineWCF, v => WCFServiceRegistry.RoutingEngineWCF = v);

        private static FormsServiceHostBase OpenInstanceProcessing()
        {
            // As the service does once the database is ready: the container makes InstanceProcessingService. It stays, as in the
            // service until it stops: the hosts opened later would find it disposed (RoutingEngineServiceBehavior) and not open.
            RoutingEngineServiceProvider.Register();
            // Clients reach this host at port 15496, path InstanceProcessingService.
            return Open(new InstanceProcessingServiceHost(), () => WCFServiceRegistry.InstanceProcessingWCF, v => WCFServiceRegistry.InstanceProcessingWCF = v);
        }

        /// <summary>
        /// Clients reach this host at port 15462, path AutoTriggerService.
        /// </summary>
        private static FormsServiceHostBase OpenTimers() =>
            Open(new AutoTriggerServiceHost(), () => WCFServiceRegistry.TimerWCF, v => WCFServiceRegistry.TimerWCF = v);

        /// <summary>
        /// Registers one enabled and one disabled directory user, points the sync options at the
        /// fixture's server, and runs both sync kinds. The status-checking sync must activate the
        /// enabled user and leave the disabled one absent or inactive. The status-ignoring sync
        /// must then store the disabled user as inactive.
        /// </summary>
        [Fact]
        public void TheUserSyncAddsTheDirectorysUsersAndChecksTheirStatus()
        {
            Database db = m_Fixture.Login();
            // Eight hex characters of a new Guid make the user names unique for each run, so rows
            // from earlier runs are not matched by name.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            var active = new ObnevioUser(db, "active" + suffix) { Password = "pw" };
            active.Register();
            var disabled = new ObnevioUser(db, "disabled" + suffix) { Password = "pw", Enabled = false };
            disabled.Register();
            // The server and database options are committed before the host opens, so the service
            // reads them when the sync starts.
            using (var context = TestDatabase.NewContext())
            {
                var options = new OptionRepository(context);
                options.SetLFDSServer(m_Fixture.Host);
                options.SetLFDSDb(LicenseManagerServerFixture.Realm);
                context.Commit();
            }
            var host = OpenRoutingService();
            try
            {
                var service = Channel<IRoutingEngineService>(15494, "RoutingEngineService");
                // The stand-in numbers its users anew in each process: a row of an earlier run under the same sid is updated.
                service.SyncUsersCheckStatus(SyncUserType.Auto);
                // The sync call returns before the work ends. Its completion is seen by polling
                // GetSyncStatus until the status is Ready.
                WaitUntil(() => service.GetSyncStatus() == SyncStatus.Ready);
                var report = service.GetSyncReport();
                // Added and modified users are counted together, so the assertion holds whether
                // the sid's row is new or updated.
                Assert.True(report.NmUsrsAdd + report.NmUsrsMod >= 1);
                using (var context = TestDatabase.NewContext())
                {
                    var activeRow = cf_users.GetSingleUserBySid(context, active.SIDString);
                    // The null-conditional makes a missing row fail this equality rather than
                    // throw. The line after it runs only once a row is known to exist.
                    Assert.Equal("active" + suffix, activeRow?.username);
                    Assert.Equal(1, activeRow.is_activated);
                    var disabledRow = cf_users.GetSingleUserBySid(context, disabled.SIDString);
                    // Either outcome is accepted: a status-checking sync may skip the disabled
                    // user entirely or store it inactive.
                    Assert.True(disabledRow == null || disabledRow.is_activated == 0);
                }

                // Ignoring the status, the disabled user is there too, inactive as the directory says.
                service.SyncUsersIgnoreStatus(SyncUserType.Auto);
                WaitUntil(() => service.GetSyncStatus() == SyncStatus.Ready);
                using (var context = TestDatabase.NewContext())
                {
                    // Looked up by sid again in a fresh context, so the row written by the second
                    // sync is read rather than a cached entity.
                    var disabledRow = cf_users.GetSingleUserBySid(context, disabled.SIDString);
                    Assert.Equal("disabled" + suffix, disabledRow?.username);
                    Assert.Equal(0, disabledRow.is_activated);
                }
            }
            finally
            {
                // Stopping in finally frees port 15494 even when an assertion fails, so the next
                // test can open its host there.
                host.StopService();
            }
        }

        /// <summary>
        /// Starts an approval process through the service's synchronous start. The call must leave
        /// a single assigned approve worker with one task, and answer that task's resume id.
        /// </summary>
        [Fact]
        public void AStoredSubmissionStartedSynchronouslyRunsToItsUserTaskAndAnswersItsResumeId()
        {
            var design = RoutingInstanceTests.ApprovalProcess();
            var host = OpenInstanceProcessing();
            try
            {
                var service = Channel<IInstanceProcessing>(15496, "InstanceProcessingService");
                // StartRouting_Sync returns only after routing has stopped at the approve task.
                // The rows read right after the call are therefore complete without any polling.
                var response = service.StartRouting_Sync(new RoutingRequestParameters
                {
                    ProcessId = design.ProcessId,
                    CurrentLogonUser = design.InitiatorId,
                    ProcessDataSet = design.Submission(design.InitiatorId, "50")
                }, RoutingMode.Normal);
                var run = RoutingInstanceTests.Read(design.ProcessId);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Assigned) }, run.workers);
                Assert.Equal("approve", run.tasks.Single().step_name);
                // The response's ResumeId must equal the stored task's resume_id, which is what a
                // caller needs to resume the task later.
                Assert.Equal(run.tasks.Single().resume_id, response.ResumeId);
            }
            finally
            {
                host.StopService();
            }
        }

        /// <summary>
        /// An HTTP endpoint refuses the first webhook post, so routing suspends the hook step.
        /// ResetAutoRetry, called through the routing service, must then rerun the hook to
        /// completion. The test also checks the post bodies and the hook's two history rows.
        /// </summary>
        [Fact]
        public void AWebHookThatFailedIsRetriedToTheEndByResetAutoRetryOnceItsEndpointAnswers()
        {
            const int hookPort = 15710;
            int calls = 0;
            var posts = new ConcurrentQueue<string>();
            using (var listener = new HttpListener())
            {
                // The listener takes the same URL that the design's WebHookService posts to on
                // port 15710.
                listener.Prefixes.Add($"http://127.0.0.1:{hookPort}/hook/");
                listener.Start();
                // The endpoint refuses the first post (400) and takes the later ones.
                System.Threading.Tasks.Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        var call = listener.GetContext();
                        // Each body is kept so it can be checked afterwards for the submission id.
                        posts.Enqueue(new StreamReader(call.Request.InputStream).ReadToEnd());
                        // Interlocked.Increment numbers the calls atomically: call 1 gets 400 and
                        // every later call gets 200.
                        call.Response.StatusCode = Interlocked.Increment(ref calls) == 1 ? 400 : 200;
                        call.Response.Close();
                    }
                });
                // The design is a straight flow of start, then hook, then end, with the two
                // connections given as pairs after the dictionary.
                var design = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
                {
                    ["start"] = new StartEvent { Name = "start", SubType = "none" },
                    ["hook"] = new ServiceTask { Name = "hook", Service = new WebHookService { WebHookUrl = $"http://127.0.0.1:{hookPort}/hook/" } },
                    ["end"] = new EndEvent { Name = "end", SubType = "none" },
                }, ("start", "hook"), ("hook", "end"));
                // This run routes inside the test process. The 400 reply leaves the main instance
                // Running with the hook worker SuspendedDueToError, as the next two assertions
                // check.
                design.Start("1");
                var run = RoutingInstanceTests.Read(design.ProcessId);
                Assert.Equal((int)RoutingMainInstanceStatus.Running, run.main.status);
                Assert.Equal(new[] { ("hook", RoutingInstanceStatus.SuspendedDueToError) }, run.workers);

                var host = OpenRoutingService();
                try
                {
                    // The retry is addressed by the bp_id of the main instance's process row.
                    Channel<IRoutingEngineService>(15494, "RoutingEngineService").ResetAutoRetry(run.main.cf_bp_processes.bp_id.Value);
                    WaitUntil(() => RoutingInstanceTests.Read(design.ProcessId).main.status == (int)RoutingMainInstanceStatus.Completed);
                    // Exactly two posts are expected: the refused first one and the accepted
                    // retry.
                    Assert.Equal(2, calls);
                    Assert.Contains(("end", RoutingInstanceStatus.Completed), RoutingInstanceTests.Read(design.ProcessId).workers);
                    // the rerun posts the instance's submission, as the first run did, and finishes its history row
                    int submissionId = run.main.cf_submissions.Single().submission_id;
                    Assert.All(posts, post => Assert.Contains($"\"submissionId\":{submissionId}", post));
                    int processId = design.ProcessId, hookStep = design.Steps["hook"];
                    using (var context = TestDatabase.NewContext())
                    {
                        // History rows are ordered by history_id so the statuses are checked in
                        // the order they were written.
                        var hook = context.GetPersistenceContext().cf_bp_worker_instance_history.Where(h => h.process_id == processId && h.step_id == hookStep)
                            .OrderBy(h => h.history_id).ToList();
                        Assert.Equal(new[] { "retrying", "complete" }, hook.Select(h => h.status));
                        // Both rows must carry a finish date, so the retrying row is closed as
                        // well as the final one.
                        Assert.All(hook, h => Assert.NotNull(h.finish_date));
                    }
                }
                finally
                {
                    host.StopService();
                }
            }
        }

        /// <summary>
        /// Cancels a waiting approval instance through the instance processing service. The
        /// instance must end TerminateByUser with the given comment, its worker Terminated, no task
        /// left, and exactly one archived row for the task's resume id.
        /// </summary>
        [Fact]
        public void ACancelledInstanceEndsTerminatedByItsUserAndItsTaskIsArchived()
        {
            var design = RoutingInstanceTests.ApprovalProcess();
            int mainId = design.Start("50");
            // The resume id is read before the cancel because the cancel removes the task row that
            // holds it.
            string resumeId = RoutingInstanceTests.Read(design.ProcessId).tasks.Single().resume_id;
            var host = OpenInstanceProcessing();
            // The cancel removes the instance's timers from the timer service, which the service hosts beside it.
            var timers = OpenTimers();
            try
            {
                Channel<IInstanceProcessing>(15496, "InstanceProcessingService")
                    .CancelProcessInstance(new ObnevioIdentity("initiator", string.Empty, "S-1-5-21-1", 0, design.InitiatorId), new[] { mainId }, "no longer needed", null);
                var run = RoutingInstanceTests.Read(design.ProcessId);
                Assert.Equal((int)RoutingMainInstanceStatus.TerminateByUser, run.main.status);
                Assert.Equal("no longer needed", run.main.lastacted_comment);
                Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Terminated) }, run.workers);
                Assert.Empty(run.tasks);
                using (var context = TestDatabase.NewContext())
                {
                    Assert.Single(context.GetPersistenceContext().cf_bp_worker_instnc_to_resume_archive.Where(a => a.resume_id == resumeId));
                }
            }
            finally
            {
                timers.StopService();
                host.StopService();
                // Stopping the timer host leaves the shared timer service flagged as stopped and
                // its proxy marked released. Both flags are cleared so that a timer host opened by
                // a later test can start.
                AutoTriggerServiceLib.ReminderTimerService.Current.SetStopAutoTrigger(false);
                typeof(AutoTriggerServiceProxy).GetField("ResourceReleased", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        /// <summary>
        /// Checks the routing service's folder test with three inputs: a new writable temp folder
        /// passes with None, a missing subfolder gives FolderNotExist, and a relative path gives
        /// NotFullPath.
        /// </summary>
        [Fact]
        public void TheVolumeTestFindsAWritableFolderAndRefusesAMissingOrRelativeOne()
        {
            var host = OpenRoutingService();
            try
            {
                var service = Channel<IRoutingEngineService>(15494, "RoutingEngineService");
                // A Guid in the folder name keeps runs from sharing a folder.
                string folder = Path.Combine(Path.GetTempPath(), "volume" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                Assert.Equal(FolderValidationStatus.None, service.TestVolumeAccess(folder));
                // The folder must still be empty afterwards, so the access test must not leave any
                // probe file behind.
                Assert.Empty(Directory.GetFiles(folder));
                Assert.Equal(FolderValidationStatus.FolderNotExist, service.TestVolumeAccess(Path.Combine(folder, "missing")));
                Assert.Equal(FolderValidationStatus.NotFullPath, service.TestVolumeAccess("relative/folder"));
            }
            finally
            {
                host.StopService();
            }
        }

        [Fact]
        public void AnAttachmentStreamIsSavedAndRetrieved()
        {
            // Clients reach this host at port 15495, path AttachmentTransferService.
            var host = Open(new AttachmentTransferServiceHost(), () => WCFServiceRegistry.AttachmentTransfer, v => WCFServiceRegistry.AttachmentTransfer = v);
            try
            {
                var service = Channel<IAttachmentTransferService>(15495, "AttachmentTransferService");
                // Under 8192 characters of base64: Mono's net.tcp reader refuses a larger body whatever the quotas say (README).
                byte[] content = Encoding.UTF8.GetBytes(new string('x', 4000) + "end");
                var saved = service.SaveAttachment(new SaveFileRequest
                {
                    AttachmentData = new AttachmentDataDC { FileName = "report.txt", StorageType = (int)StorageType.Database, Length = content.Length },
                    DataStream = new MemoryStream(content)
                });
                // A positive id shows the attachment was stored and given a database row.
                Assert.True(saved.Attachment.AttachmentId > 0);

                // NeedData asks for the content stream as well as the metadata. Both streams are
                // disposed when the block ends.
                using (var retrieved = service.RetrieveAttachment(new RetrieveFileRequest { AttachmentId = saved.Attachment.AttachmentId, NeedData = true }))
                using (var copy = new MemoryStream())
                {
                    retrieved.Data.CopyTo(copy);
                    Assert.Equal("report.txt", retrieved.Attachment.FileName);
                    // Comparing the full byte arrays checks that the round trip neither lost nor
                    // added any bytes.
                    Assert.Equal(content, copy.ToArray());
                }
            }
            finally
            {
                host.StopService();
            }
        }

        /// <summary>
        /// Configures mail to go to a local SMTP receiver, then asks the routing service for a
        /// static report with a scheduled e-mail. The report mail must reach the unique receiver
        /// with the given subject.
        /// </summary>
        [Fact]
        public void AStaticReportRequestWithAScheduledEmailMailsItsReceiverThroughTheSmtpServer()
        {
            const int smtpPort = 15531;
            // A unique address ensures only this test's mail can match the recipient filter below.
            string email = RoutedProcess.Unique("viewer") + "@example.test";
            using (var receiver = new SmtpReceiver(smtpPort))
            {
                using (var context = TestDatabase.NewContext())
                {
                    // Settings are committed before the host opens, so the report sender reads
                    // this server and port.
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = smtpPort, EmailSender = "forms@example.test" }));
                    context.Commit();
                }
                // The scheduled e-mail queue lives once per process and an earlier test's host stop closed it: as in a new service process, it is open.
                typeof(EmailScheduledReportGenerator).GetField("EmailScheduledReports", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, new BlockingCollection<ScheduledEmailTaskParameters>());
                var host = OpenRoutingService();
                try
                {
                    var service = Channel<IRoutingEngineService>(15494, "RoutingEngineService");
                    service.GenerateStaticReport(new ObnevioIdentity("admin", string.Empty, "S-1-5-21-1", 0, 1), 1, 0, 7, null, "en-US", new ScheduledEmailTaskParameters
                    {
                        SendEmail = true,
                        SchedulingId = 3,
                        emailParameters = new ReportEmailParameters
                        {
                            Subject = "Weekly report", Body = "The report is ready.",
                            Receivers = new List<AuthorizedViewer> { new AuthorizedViewer { Type = "e", Email = email } },
                            ReportOption = new List<ReportEmailParameters.ReportOptions>()
                        },
                        exportParameters = new ReportingExportParameters { SrId = 7, TimeZone = "UTC" }
                    });
                    SmtpReceiver.Received mail = null;
                    // The assignment inside the condition keeps the matching message, so its data
                    // can be inspected once the wait ends.
                    WaitUntil(() => (mail = receiver.WaitFor(1, 500).FirstOrDefault(m => m.Recipients.Contains(email))) != null);
                    // The raw message data holds the headers, so the subject appears as a header
                    // line.
                    Assert.Contains("Subject: Weekly report", mail.Data);
                }
                finally
                {
                    host.StopService();
                }
            }
        }

        /// <summary>
        /// Simulates a timer service that lost a waiting catch timer while its due time passed.
        /// PerformAllTriggers must rebuild the timer from the stored rows, find it due, fire it,
        /// and let the instance complete.
        /// </summary>
        [Fact]
        public void PerformAllTriggersSetsADueCatchTimerFromItsRowAndItFiresTheInstanceOn()
        {
            var design = TimerTests.CatchTimerProcess();
            // The fired timer hands its instance on to the instance processing service, which the service hosts beside the timers.
            var processing = OpenInstanceProcessing();
            // The host stays null until OpenTimers succeeds, so the finally block stops only a
            // host that was actually opened.
            FormsServiceHostBase host = null;
            try
            {
                host = OpenTimers();
                int mainId = design.Start("1");
                // Mono's net.tcp client connects when the channel is made, and the host accepts one connection at a time: made
                // before the instance's own call to the timer service, an unused channel would hold that call up.
                var service = Channel<IAutoTrigger>(15462, "AutoTriggerService");
                // The timer service loses the waiting timer (as a stopped service does), and meanwhile its hour passes.
                service.RemoveTriggerByInstance(new List<int> { mainId });
                using (var context = TestDatabase.NewContext())
                {
                    var db = context.GetPersistenceContext();
                    // Worker ids are loaded first, so the history query filters on a plain list of
                    // ints.
                    var workerIds = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == mainId).Select(w => w.instance_id).ToList();
                    foreach (var history in db.cf_bp_worker_instance_history.Where(h => workerIds.Contains(h.instance_id)).ToList())
                    {
                        // Each start date moves two hours earlier, past the timer's hour. Null
                        // dates stay null through the null-conditional.
                        history.start_date = history.start_date?.AddHours(-2);
                    }
                    context.Commit();
                }
                // Before the triggers run, the instance is still STARTED, which shows nothing has
                // fired it yet.
                Assert.Equal((int)MIStatus.STARTED, RoutingInstanceTests.Read(design.ProcessId).main.status);

                // This call is what must recreate and fire the overdue timer. The wait below then
                // polls for the routing to complete.
                service.PerformAllTriggers();
                WaitUntil(() => RoutingInstanceTests.Read(design.ProcessId).main.status == (int)RoutingMainInstanceStatus.Completed);
            }
            finally
            {
                host?.StopService();
                processing.StopService();
                // The service stops its timer service once, at its end; later tests of this process find it as a new service would.
                AutoTriggerServiceLib.ReminderTimerService.Current.SetStopAutoTrigger(false);
                typeof(AutoTriggerServiceProxy).GetField("ResourceReleased", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        /// <summary>A start submission of the design, routed in process as the service routes it.</summary>
        private static void Start(RoutedProcess design, SubmissionDataSet submission)
        {
            // The app context runs as the design's initiator and is disposed after the run. Only
            // the attachment test uses this in-process start.
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = design.InitiatorId })
            {
                new RoutingDispatcher(context).RunProcess(0, design.ProcessId, 0, submission);
            }
        }

        /// <summary>
        /// A submission with an unknown attribute type must make the start step throw. The fault
        /// reaches the proxy's caller, the start worker ends TERMINATED, and the same service must
        /// then still start another instance normally.
        /// </summary>
        [Fact]
        public void AStepThatThrowsEndsItsWorkerAndItsCallerGetsTheFaultAndCanStartAgain()
        {
            var design = RoutingInstanceTests.ApprovalProcess();
            var submission = design.Submission(design.InitiatorId, "50");
            // Only the first attribute gets the bad type, and that is enough to make the start
            // step fail.
            submission.AttributeDataSet[0].Type = "no such type";
            var host = OpenInstanceProcessing();
            try
            {
                // 013's proxy, as the timers and the web application call the service (its config's unnamed client endpoint).
                var fault = Assert.ThrowsAny<Exception>(() => new InstanceProcessingProxy().TriggerRouting(new RoutingRequestParameters
                {
                    ProcessId = design.ProcessId, CurrentLogonUser = design.InitiatorId, ProcessDataSet = submission
                }, true));
                Assert.Contains("no such type", fault.Message);
                // Every worker must be the start step in TERMINATED, so no later step was created.
                Assert.All(RoutingInstanceTests.Read(design.ProcessId).workers, w => Assert.Equal(("start", RoutingInstanceStatus.TERMINATED), w));

                // A second, separate design is started through a new proxy to show the fault did
                // not leave the service unable to route.
                var next = RoutingInstanceTests.ApprovalProcess();
                var response = new InstanceProcessingProxy().TriggerRouting(new RoutingRequestParameters
                {
                    ProcessId = next.ProcessId, CurrentLogonUser = next.InitiatorId, ProcessDataSet = next.Submission(next.InitiatorId, "50")
                }, true);
                // The successful start answers the resume id of its single approve task, as in the
                // synchronous start test.
                Assert.Equal(RoutingInstanceTests.Read(next.ProcessId).tasks.Single().resume_id, response.ResumeId);
            }
            finally
            {
                host.StopService();
            }
        }

        /// <summary>
        /// Stores an attachment, adds a receipt field to the design, and starts a submission that
        /// refers to the attachment by id. The instance must reach its approve task, and the
        /// field's data row must keep the file name with a link to that one attachment.
        /// </summary>
        [Fact]
        public void AStartSubmissionWithAnAttachmentRunsToItsTaskAndKeepsTheAttachment()
        {
            var design = RoutingInstanceTests.ApprovalProcess();
            cf_bp_dataset receipt;
            var attachment = new cf_bp_attachment_data { file_name = "receipt.txt", storage_type = (int)StorageType.Database };
            using (var context = TestDatabase.NewContext())
            using (var content = new MemoryStream(Encoding.UTF8.GetBytes("receipt")))
            {
                receipt = RoutingInstanceTests.AddReceiptField(context, design);
                // From here on, attachment.attachment_id is used as the stored attachment's id,
                // both in the submission and in the final assertion.
                AttachmentHelper.Instance.SaveAttachmentAndAddInDB(context, attachment, content);
            }
            var submission = design.Submission(design.InitiatorId, "50");
            // AttributeDataSet is replaced with a new array because Append yields a sequence, and
            // ToArray turns it back into the array the property holds.
            submission.AttributeDataSet = submission.AttributeDataSet.Append(new SubmissionAttributeData
            {
                AttributeId = receipt.attribute_id, MemberPath = receipt.member_path, Value = attachment.attachment_id.ToString(), Type = "attachment"
            }).ToArray();
            Start(design, submission);

            Assert.Equal(new[] { ("approve", RoutingInstanceStatus.Assigned) }, RoutingInstanceTests.Read(design.ProcessId).workers);
            using (var context = TestDatabase.NewContext())
            {
                var data = context.GetPersistenceContext().cf_bp_data.Single(d => d.attribute_id == receipt.attribute_id);
                // The stored value is the file name, not the id the submission passed in Value.
                Assert.Equal("receipt.txt", data.value);
                Assert.Equal(new[] { attachment.attachment_id }, data.cf_bp_attachment_data.Select(a => a.attachment_id));
            }
        }

        /// <summary>
        /// Puts a recovery row for a request with process id int.MaxValue, which the recovery
        /// cannot route. Once started, the recovery must delete the row and write the request into
        /// the routing error folder.
        /// </summary>
        [Fact]
        public void TheRecoveryOfARequestItCantRouteKeepsItAsARoutingErrorFileAndDropsItsRow()
        {
            string uniqueId = Guid.NewGuid().ToString();
            var row = new submission_recovery(new RoutingRequestParameters
            {
                ProcessId = int.MaxValue,
                ProcessDataSet = new SubmissionDataSet { HeaderData = new SubmissionHeaderData { SubmissionUniqueId = uniqueId } }
            });
            using (var context = TestDatabase.NewContext())
            {
                // The row is stored before the recovery starts, so its first pass finds it.
                new SubmissionRecoveryRepository(context).InsertOrUpdate(row);
            }
            string folder = RoutingRequestToFile.GetRoutingErrorFolderPath(true, false);
            // The recovery gets its error folder as the single element of the start argument
            // array.
            SubmissionRecovery.Current.ServiceStart(new object[] { folder });
            try
            {
                WaitUntil(() =>
                {
                    // Each poll uses a fresh context so it sees the deletion made by the recovery
                    // rather than a cached entity.
                    using (var context = TestDatabase.NewContext()) return context.GetPersistenceContext().submission_recovery.Find(row.id) == null;
                });
                // The unique id identifies this request's file among any that earlier runs left in
                // the folder.
                Assert.Contains(Directory.GetFiles(folder), file => File.ReadAllText(file).Contains(uniqueId));
            }
            finally
            {
                // The recovery is stopped before its instance is replaced, so its work ends before
                // a new one exists.
                SubmissionRecovery.Current.ServiceStop();
                // A stopped recovery does not start again: later tests of the process find a new one, as a new service would.
                typeof(SubmissionRecovery).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, new Lazy<SubmissionRecovery>(() => (SubmissionRecovery)Activator.CreateInstance(typeof(SubmissionRecovery), true)));
            }
        }
    }
}
