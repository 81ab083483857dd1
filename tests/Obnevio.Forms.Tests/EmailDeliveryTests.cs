/*
 * Checks that outgoing mail reaches a local SMTP receiver whose address comes only from the stored
 * e-mail settings row. Each test first writes a server and port through SetEmailSettings, then
 * triggers one sending path: the queued task e-mail, the synchronous send, the daily digest
 * service, or a scheduled report's HandleEmail. It then reads what SmtpReceiver captured. The
 * settings row is shared database state, so every test that sends mail writes it again just before
 * sending. NewTaskEmail copies the sender from that row, so it only sees the address written by
 * the latest SetEmailSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A task e-mail sent through EmailDeliverFactory to the SMTP server that the e-mail settings row
    /// (cf_settings 0, as 010 writes it) names: here a receiver on 127.0.0.1. The daily task digest and a scheduled
    /// report's mails go the same way.
    /// </summary>
    public class EmailDeliveryTests
    {
        /// <summary>
        /// Each test that listens gets its own port, so a receiver opened by one test never
        /// collects another test's mail.
        /// </summary>
        private const int SmtpPort = 15142, DigestSmtpPort = 15720, ReportSmtpPort = 15721;

        /// <summary>HandleEmail, as the scheduled report generator calls it for a report's mails.</summary>
        private sealed class ReportMails : EmailScheduledReportGenerator
        {
            /// <summary>
            /// Passes EmailDeliverFactory.Current, the same factory the task e-mail uses, together
            /// with an empty dictionary, a new export result and null as the remaining arguments.
            /// </summary>
            public static void Send(IEntityContext context, ScheduledEmailTaskParameters report) =>
                HandleEmail(context, EmailDeliverFactory.Current, report, new Dictionary<string, string>(), new ScheduledEmailExportResult(), null);
        }

        /// <summary>
        /// Serializes an EmailParam with the given server and port and the fixed sender, stores it
        /// as the e-mail config, and commits in its own context so any later context reads the new
        /// value.
        /// </summary>
        private static void SetEmailSettings(string smtpServer, int port)
        {
            using (var context = TestDatabase.NewContext())
            {
                cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = smtpServer, EmailPort = port, EmailSender = "forms@example.test" }));
                context.Commit();
            }
        }

        private static EmailMessage NewTaskEmail()
        {
            using (var context = TestDatabase.NewContext())
            {
                EmailMessage message = EmailParam.GetEmailMessage(cf_settings.GetSettingsConfig(context).setting);
                message.EmailTitle = "Task 'Approve' assigned to you";
                message.EmailContent = "<p>Please approve the request.</p>";
                message.EmailRecipients = new[] { "approver@example.test" };
                return message;
            }
        }

        [Fact]
        public void ATaskEmailIsQueuedAndArrivesAtTheSmtpServerOfTheSettings()
        {
            // The receiver is listening before anything is sent, and disposing it at the end of
            // the block closes the port.
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                SetEmailSettings("127.0.0.1", SmtpPort);
                // The call only queues the mail, so the test waits on the receiver instead of
                // relying on the call's return.
                EmailDeliverFactory.Current.DeliverEmailAsync(NewTaskEmail(), new AsyncEmailObjectExtraInfor { BpId = 1, InstanceId = 2 }, true);

                // Single fails the test if anything other than exactly one message was captured.
                var received = receiver.WaitFor(1).Single();
                Assert.Equal(new[] { "approver@example.test" }, received.Recipients);
                // Subject and From are matched against the raw DATA text of the captured message.
                Assert.Contains("Subject: Task 'Approve' assigned to you", received.Data);
                Assert.Contains("From: forms@example.test", received.Data);
            }
        }

        [Fact]
        public void AnEmailIsRefusedWhenTheSettingsNameNoSmtpServer()
        {
            // An empty server and port 0 make DeliverEmailSync throw before any connection is
            // made, so this test needs no receiver.
            SetEmailSettings("", 0);
            var error = Assert.Throws<CymeTixException>(() => EmailDeliverFactory.Current.DeliverEmailSync(null, NewTaskEmail()));
            Assert.Equal(FormsErrorCode.EMAIL_INCOMPLETE_ERROR_3000, error.ErrorCode);
        }

        [Fact]
        public void TheDailyDigestMailsAUserTheTaskAssignedToThem()
        {
            // A unique address lets the digest mail for this user be picked out from any other
            // digest mail the receiver gets.
            string email = RoutedProcess.Unique("dora") + "@example.test";
            var approver = RoutedProcess.AddUser(email);
            // Builds a three-step process, start then approve then end, where the approve task's
            // only approver is the new user, matched by sid.
            var process = RoutedProcess.Design(d => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new UserTask { Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit",
                    ApproverList = new List<Api.DataContract.RoutingParticipant> { new Api.DataContract.RoutingParticipant { Type = "u", Value = approver.sid } } },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            // Starting the process leaves an open approve task assigned to the approver, and that
            // task is what the digest should list.
            process.Start("5");
            // Holds the digest settings as they were before the test, so the finally block can
            // write them back.
            AggregateMailNotificationConfig saved;
            using (var context = TestDatabase.NewContext())
            {
                // the user's mapping to the default tenant, as every user has one
                context.GetPersistenceContext().cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = 0, user_id = approver.user_id, role_id = 0 });
                var options = new OptionRepository(context);
                saved = options.GetAggregateNotificationSettings();
                // the digest is due in two seconds of the server's time, every day
                string due = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow.AddSeconds(2), "UTC", options.GetFormsServerTimeZone("Pacific Standard Time")).ToString("HH:mm:ss");
                // All seven days are enabled, so the trigger falls on today whatever weekday the
                // test runs.
                options.SetAggregateNotificationSettings(new AggregateMailNotificationConfig { IsEnabled = true, TriggerTime = due,
                    Sunday = true, Monday = true, Tuesday = true, Wednesday = true, Thursday = true, Friday = true, Saturday = true });
                context.Commit();
            }
            SetEmailSettings("127.0.0.1", DigestSmtpPort);
            // Captures the registry's AggregatedEmailNotification value, which the finally block
            // puts back so the test leaves it as it found it.
            var status = global::FormsModel.SharedContracts.WCFServiceRegistry.AggregatedEmailNotification;
            var digest = new AggregatedEmailNotificationService();
            try
            {
                using (var receiver = new SmtpReceiver(DigestSmtpPort))
                {
                    digest.ServiceStart(null);
                    SmtpReceiver.Received mail = null;
                    // Polls for up to 40 seconds in passes of about one second each, because the
                    // digest is sent on its schedule rather than on demand. Mail addressed to
                    // other users is skipped.
                    for (DateTime end = DateTime.UtcNow.AddSeconds(40); mail == null && DateTime.UtcNow < end; )
                    {
                        mail = receiver.WaitFor(int.MaxValue, 1000).FirstOrDefault(m => m.Recipients.Contains(email));
                    }
                    Assert.NotNull(mail);
                    // Removing "=\r\n" undoes quoted-printable soft line breaks, so a table cell
                    // split across encoded lines still matches.
                    Assert.Contains("<td>approve</td>", mail.Data.Replace("=\r\n", ""));
                }
            }
            finally
            {
                // Runs even when an assertion fails. It stops the service and restores both the
                // registry value and the saved digest settings.
                digest.ServiceStop();
                global::FormsModel.SharedContracts.WCFServiceRegistry.AggregatedEmailNotification = status;
                using (var context = TestDatabase.NewContext())
                {
                    new OptionRepository(context).SetAggregateNotificationSettings(saved);
                    context.Commit();
                }
            }
        }

        [Fact]
        public void AScheduledReportMailsEachReceiverAtTheirOwnAddress()
        {
            using (var receiver = new SmtpReceiver(ReportSmtpPort))
            {
                SetEmailSettings("127.0.0.1", ReportSmtpPort);
                // A report with two e-mail receivers, both of type "e", an empty ReportOption
                // list, and SrId 1.
                var report = new ScheduledEmailTaskParameters
                {
                    exportParameters = new ReportingExportParameters { SrId = 1 },
                    emailParameters = new ReportEmailParameters { Subject = "Weekly orders", Body = "<p>The orders of the week.</p>", ReportOption = new List<ReportEmailParameters.ReportOptions>(),
                        Receivers = new List<AuthorizedViewer> { new AuthorizedViewer { Type = "e", Email = "ann@example.test" }, new AuthorizedViewer { Type = "e", Email = "bob@example.test" } } }
                };
                using (var context = TestDatabase.NewContext())
                {
                    ReportMails.Send(context, report);
                }

                // Waits for two messages, one per receiver.
                var mails = receiver.WaitFor(2);
                // The recipients are sorted before comparing, so the check does not depend on the
                // order in which the mails arrived.
                Assert.Equal(new[] { "ann@example.test", "bob@example.test" }, mails.SelectMany(m => m.Recipients).OrderBy(r => r));
                // Every mail has exactly one recipient, which shows each receiver got a separate
                // mail rather than one shared mail.
                Assert.All(mails, m => Assert.Single(m.Recipients));
            }
        }
    }
}
