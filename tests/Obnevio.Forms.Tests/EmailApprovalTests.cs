using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.Forms.Service;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// An IMAP server of its own for the e-mail approval tests: Debian's dovecot on 127.0.0.1, started by
    /// scripts/imap-start.sh as scripts/service-start.sh starts the service's (user "approval", password "approval", a maildir per user).
    /// Mail is delivered as a delivery agent does, by writing the message into the maildir's new/ folder.
    /// </summary>
    public sealed class DovecotFixture : IDisposable
    {
        public const int Port = 15641;
        public const string User = "approval";
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "dovecot" + Guid.NewGuid().ToString("N"));
        private readonly bool m_Root = Environment.UserName == "root";

        public DovecotFixture()
        {
            // the repository's scripts/imap-start.sh, from the tests' bin/Debug folder
            Run("bash", $"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "scripts", "imap-start.sh")} {m_Folder} {Port}");
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("dovecot did not start: " + File.ReadAllText(Path.Combine(m_Folder, "dovecot.log")));
        }

        private static string Run(string program, string arguments)
        {
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>Delivers a message (headers and body, CRLF or LF lines) into the user's inbox, unseen.</summary>
        public void Deliver(string message)
        {
            string folder = Path.Combine(m_Folder, "mail", User);
            foreach (string sub in new[] { "new", "cur", "tmp" })
            {
                Directory.CreateDirectory(Path.Combine(folder, sub));
            }
            string name = $"{DateTimeOffset.UtcNow.ToUnixTimeSeconds()}.{Guid.NewGuid():N}.localhost";
            File.WriteAllText(Path.Combine(folder, "tmp", name), message.Replace("\r\n", "\n"));
            File.Move(Path.Combine(folder, "tmp", name), Path.Combine(folder, "new", name));
            if (m_Root)
            {
                Run("chown", $"-R dovecot: {m_Folder}/mail");
            }
        }

        public void Dispose()
        {
            string pid = Path.Combine(m_Folder, "base", "master.pid");
            if (File.Exists(pid))
            {
                string master = File.ReadAllText(pid).Trim();
                Run("kill", master);
                for (int i = 0; i < 50 && Directory.Exists("/proc/" + master); i++)
                {
                    Thread.Sleep(100);
                }
            }
            try
            {
                Directory.Delete(m_Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// E-mail approval (018 EmailApproval) as the routing service runs it: a user task with e-mail approval on mails its
    /// approver with a copy to the approval mailbox (the X-CYMETIX header names the task); the approver's reply, whose first
    /// line is the action, lands in that mailbox on the IMAP server; the service's poll (each minute) reads the reply and
    /// completes the task through the instance processing service, which a host opened here runs.
    /// </summary>
    public class EmailApprovalTests : IClassFixture<DovecotFixture>
    {
        private const int SmtpPort = 15642;
        private const string ApprovalAddress = "approval@example.test";
        private readonly DovecotFixture m_Dovecot;

        public EmailApprovalTests(DovecotFixture dovecot)
        {
            m_Dovecot = dovecot;
            typeof(CymeTixEntities).GetField("ConnectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestDatabase.ConnectionString);
        }

        /// <summary>start -> approve (the approver's task, "Submit" its button, e-mail approval on) -> end; the process published,
        /// the site's e-mail settings (SMTP server, and the approval mailbox on the IMAP server, read each minute) set.</summary>
        private static RoutedProcess Design(cf_users approver)
        {
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new UserTask
                {
                    Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit", AllowDirectApproval = true, NotifyApprover = true,
                    ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = approver.sid } },
                    EmailNotification = new EmailService { EmailSubject = "Approve {/dataset/amount}", EmailBody = "<p>Amount {/dataset/amount}</p>" }
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            using (var context = TestDatabase.NewContext())
            {
                cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam
                {
                    SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test",
                    ApprovalSMTPServer = "127.0.0.1", ApprovalEmailPort = DovecotFixture.Port, ApprovalEmailUserName = ApprovalAddress,
                    ApprovalDomainUsername = DovecotFixture.User, ApprovalEmailPassword = LFEncryptionProvider.Encrypt("approval"),
                    ApprovalEmailInbox = "INBOX", ApprovalEmailInterval = 1
                }));
                // A reply to a task of an unpublished process is refused: published, as the designer's publish leaves it.
                context.GetPersistenceContext().cf_bp_processes.Single(p => p.process_id == process.ProcessId).cf_business_processes.is_activated = 1;
                var options = new OptionRepository(context);
                options.SetFormsOptions(OptionKeys.EnableEmailApproval, "true", false);
                options.SetFormsOptions(OptionKeys.EmailApprovalSetting, ((int)EmailApprovalSetting.EmailServerResponse).ToString(), false);
                context.Commit();
            }
            return process;
        }

        /// <summary>The task mail of the instance, which went to the approval mailbox too, is delivered there as the mail server
        /// delivers it (adding a Message-ID where the sender gave none); returns its Message-ID.</summary>
        private string DeliverTaskMail(SmtpReceiver receiver, int mainId)
        {
            string resumeId = ResumeId(mainId);
            SmtpReceiver.Received mail = null;
            for (int i = 0; i < 100 && mail == null; i++)
            {
                mail = receiver.WaitFor(1, 200).FirstOrDefault(m => m.Data.Contains("X-CYMETIX: " + resumeId));
            }
            Assert.Contains(ApprovalAddress, mail.Recipients);
            string messageId = Regex.Match(mail.Data, @"^Message-ID: *<([^>]+)>", RegexOptions.Multiline | RegexOptions.IgnoreCase).Groups[1].Value;
            if (messageId == string.Empty)
            {
                messageId = Guid.NewGuid().ToString("N") + "@example.test";
                mail.Data = $"Message-ID: <{messageId}>\r\n" + mail.Data;
            }
            m_Dovecot.Deliver(mail.Data);
            return messageId;
        }

        /// <summary>A reply to the task mail, as a mail client writes it, delivered to the approval mailbox.</summary>
        private void Reply(string from, string messageId, string action, string comment)
        {
            m_Dovecot.Deliver($"From: <{from}>\r\nTo: <{ApprovalAddress}>\r\nSubject: RE: Approve\r\nMessage-ID: <{Guid.NewGuid():N}@example.test>\r\n" +
                $"In-Reply-To: <{messageId}>\r\nReferences: <{messageId}>\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" +
                $"{action}\r\n\r\n{comment}\r\n\r\n_____\r\nFrom: forms@example.test\r\nAmount 75\r\n");
        }

        /// <summary>As the service does once the database is ready: the instance processing host opens, then e-mail approval
        /// starts; both stop once done holds (or after 90 s, the poll reading the mailbox a minute after its start).</summary>
        private static void RunService(Func<bool> done)
        {
            RoutingEngineServiceProvider.Register();
            WCFServiceRegistry.InstanceProcessingWCF = WCFServiceStatus.Stopped;
            var host = new InstanceProcessingServiceHost();
            host.StartService();
            EmailApproval.Current.ServiceStart(null);
            try
            {
                for (int i = 0; i < 900 && !done(); i++)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                EmailApproval.Current.ServiceStop();
                host.StopService();
                // The service ends here; the later tests of this process find e-mail approval stopped, as a new service has it
                // (its stop leaves the status Running), and the container registered (a disposed one keeps later hosts from opening).
                WCFServiceRegistry.EmailApproval = WCFServiceStatus.Stopped;
            }
        }

        private static string ResumeId(int mainId)
        {
            using (var context = TestDatabase.NewContext())
            {
                return context.GetPersistenceContext().cf_bp_worker_instnc_to_resume.Single(r => r.cf_bp_worker_instances.bp_instance_id == mainId).resume_id;
            }
        }

        private static int MainStatus(int mainId)
        {
            using (var context = TestDatabase.NewContext())
            {
                return context.GetPersistenceContext().cf_bp_main_instances.Single(m => m.bp_instance_id == mainId).status;
            }
        }

        [Fact]
        public void TheApproversReplyInTheApprovalMailboxCompletesTheTask()
        {
            var approver = RoutedProcess.AddUser(RoutedProcess.Unique("approver") + "@example.test");
            var process = Design(approver);
            int mainId;
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                mainId = process.Start("75");
                Reply(approver.email, DeliverTaskMail(receiver, mainId), "submit", "Looks right.");
                RunService(() => MainStatus(mainId) == 2);
            }

            Assert.Equal(2, MainStatus(mainId));
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                int approveStep = process.Steps["approve"];
                var workerIds = db.cf_bp_worker_instances.Where(w => w.bp_instance_id == mainId).Select(w => w.instance_id).ToList();
                // The task's history: completed with the submission of the reply, by the approver, with its button and comment.
                var completed = db.cf_bp_worker_instance_history.Where(h => workerIds.Contains(h.instance_id) && h.step_id == approveStep && h.submission_id != null).ToList().Single();
                Assert.True(completed.IsStatus(RoutingHistoryStatus.Complete.StatusString()));
                var submission = db.cf_submissions.Single(s => s.submission_id == completed.submission_id);
                Assert.Equal(("Submit", "Looks right.", (int?)approver.user_id), (submission.action, submission.comment, (int?)submission.cf_user_snapshot.user_id));
            }
        }

        [Fact]
        public void AReplyFromSomeoneElseOrWithAnActionThatIsNoButtonLeavesTheTaskAndTellsItsSenderWhy()
        {
            var approver = RoutedProcess.AddUser(RoutedProcess.Unique("approver") + "@example.test");
            var stranger = RoutedProcess.AddUser(RoutedProcess.Unique("stranger") + "@example.test");
            var process = Design(approver);
            int byStranger, withOtherAction;
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                (byStranger, withOtherAction) = (process.Start("10"), process.Start("20"));
                Reply(stranger.email, DeliverTaskMail(receiver, byStranger), "Submit", "Fine by me.");
                Reply(approver.email, DeliverTaskMail(receiver, withOtherAction), "Maybe", "Not sure.");
                RunService(() => receiver.WaitFor(4, 100).Count >= 4);

                // Each sender is mailed why (the text unfolded from its quoted-printable lines): the stranger that the approval
                // failed; the approver the task's actions, with a copy to the approval mailbox that names the task, to reply to again.
                var mails = receiver.WaitFor(4, 1000).Skip(2).Select(m => (m.Recipients, Data: Regex.Replace(m.Data, "=\r?\n", ""))).ToList();
                Assert.Contains(mails, m => m.Recipients.SequenceEqual(new[] { stranger.email }) && m.Data.Contains("approval fails: Submit"));
                var again = mails.Single(m => m.Recipients.Contains(approver.email));
                Assert.Contains("invalid action: Maybe, Submit", again.Data);
                Assert.Contains(ApprovalAddress, again.Recipients);
                Assert.Contains("X-CYMETIX: " + ResumeId(withOtherAction), again.Data);
            }
            Assert.Equal((1, 1), (MainStatus(byStranger), MainStatus(withOtherAction)));
        }
    }
}
