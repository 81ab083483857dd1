/*
 * Sends one task e-mail end to end and checks how the tokens in its subject and body are resolved.
 * The test first writes e-mail settings that point at a local SMTP receiver listening on SmtpPort,
 * and commits them. It then builds an EmailSendItem from an EmailServiceModel and a dataset XML,
 * in the same context, and calls SendEmailForTaskApprover. Finally it searches the raw text of the
 * single captured message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FormsModel.DomainServices;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Tokens of a task e-mail ({xpath} over the instance's dataset XML) resolved by AttributeToken on the way EmailSendItem
    /// sends it to the SMTP server of the e-mail settings (a receiver on 127.0.0.1).
    /// </summary>
    public class AttributeTokenTests
    {
        /// <summary>
        /// Shared by the receiver and the EmailParam written to the settings; if the two differ,
        /// the message goes elsewhere and the receiver captures nothing.
        /// </summary>
        private const int SmtpPort = 15143;

        /// <summary>
        /// Passed to the send as the attachment source; it returns an empty list for any item and
        /// user, so the message is built with no attachments.
        /// </summary>
        private class NoAttachments : IPdfConverterHelper
        {
            public List<AttachmentData> AddAttachments(EmailSendItem emailItem, string userSID) => new List<AttachmentData>();
        }

        [Fact]
        public void ATaskEmailResolvesItsTokensFromTheInstanceData()
        {
            var dataset = new XmlDocument();
            // The vendor is stored escaped. The subject assertion expects the plain A & B, while
            // the HTML body is expected to keep A &amp; B. The subject also names a path absent
            // from the dataset; the assertion checks only the text before that token.
            dataset.LoadXml("<dataset><_instance_id>42</_instance_id><vendor>A &amp; B</vendor></dataset>");
            var model = new EmailServiceModel
            {
                EmailSubject = "Request {/dataset/_instance_id} from {/dataset/vendor}{/dataset/missing}",
                EmailBody = "<p>Vendor: {/dataset/vendor}</p>",
                RecipientList = new List<RoutingParticipant> { new RoutingParticipant { Value = "a@example.test" }, new RoutingParticipant { Value = "b@example.test" } },
                CCRecipientList = new List<RoutingParticipant>(),
                BCCRecipientList = new List<RoutingParticipant>(),
                BpName = "Purchase",
                MainInstanceId = 42,
            };

            using (var receiver = new SmtpReceiver(SmtpPort))
            using (var context = TestDatabase.NewContext())
            {
                cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                context.Commit();
                new EmailSendItem(context, model, dataset, "UTC").SendEmailForTaskApprover(EmailDeliverFactory.Current, new NoAttachments());

                // Single fails unless exactly one message was captured for the two To recipients.
                var received = receiver.WaitFor(1).Single();
                Assert.Contains("Subject: Request 42 from A & B", received.Data);
                Assert.Contains("Vendor: A &amp; B", received.Data);
            }
        }
    }
}
