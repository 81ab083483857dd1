using System;
using System.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A task e-mail sent through EmailDeliverFactory to the SMTP server that the e-mail settings row
    /// (cf_settings 0, as 010 writes it) names: here a receiver on 127.0.0.1.
    /// </summary>
    public class EmailDeliveryTests
    {
        private const int SmtpPort = 15142;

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
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                SetEmailSettings("127.0.0.1", SmtpPort);
                EmailDeliverFactory.Current.DeliverEmailAsync(NewTaskEmail(), new AsyncEmailObjectExtraInfor { BpId = 1, InstanceId = 2 }, true);

                var received = receiver.WaitFor(1).Single();
                Assert.Equal(new[] { "approver@example.test" }, received.Recipients);
                Assert.Contains("Subject: Task 'Approve' assigned to you", received.Data);
                Assert.Contains("From: forms@example.test", received.Data);
            }
        }

        [Fact]
        public void AnEmailIsRefusedWhenTheSettingsNameNoSmtpServer()
        {
            SetEmailSettings("", 0);
            var error = Assert.Throws<CymeTixException>(() => EmailDeliverFactory.Current.DeliverEmailSync(null, NewTaskEmail()));
            Assert.Equal(FormsErrorCode.EMAIL_INCOMPLETE_ERROR_3000, error.ErrorCode);
        }
    }
}
