/*
 * Stand-in for the Limilabs Mail library's message model (not served): the members the server calls, handing on to
 * MimeKit's MimeMessage.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using MimeKit;

namespace Limilabs.Mail
{
    public class MailBox
    {
        public string Name { get; internal set; }
        public string Address { get; internal set; }
    }

    public interface IMail
    {
        /// <summary>The message ids of the References header, without angle brackets, oldest first.</summary>
        IList<string> References { get; }
        NameValueCollection Headers { get; }
        IList<MailBox> From { get; }
        /// <summary>The Sender header's mailbox, else the first author.</summary>
        MailBox Sender { get; }
        string GetBodyAsText();
    }

    public class MailBuilder
    {
        public IMail CreateFromEml(byte[] eml)
        {
            using (var stream = new MemoryStream(eml))
            {
                return new Mail(MimeMessage.Load(stream));
            }
        }

        private class Mail : IMail
        {
            private readonly MimeMessage _Message;

            internal Mail(MimeMessage message)
            {
                _Message = message;
                Headers = new NameValueCollection();
                foreach (var header in message.Headers)
                {
                    Headers.Add(header.Field, header.Value);
                }
            }

            public IList<string> References => _Message.References.ToList();

            public NameValueCollection Headers { get; private set; }

            public IList<MailBox> From => _Message.From.Mailboxes.Select(ToMailBox).ToList();

            public MailBox Sender => _Message.Sender != null ? ToMailBox(_Message.Sender) : From.FirstOrDefault();

            public string GetBodyAsText() => _Message.TextBody ?? string.Empty;

            private static MailBox ToMailBox(MailboxAddress address) => new MailBox { Name = address.Name, Address = address.Address };
        }
    }
}
