using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// An e-mail to send, with the settings of the server that sends it.
    /// </summary>
    [Serializable]
    public class EmailMessage : EmailParam
    {
        public string EmailTitle { get; set; }
        public string EmailContent { get; set; }
        public string[] EmailRecipients { get; set; }
        public string[] CCRecipients { get; set; }
        public string[] BCCRecipients { get; set; }
        public string ReplyTo { get; set; }
        public int Priority { get; set; }
        public string TrackingInfo { get; set; }

        /// <summary>The user a recurring aggregated notification goes to.</summary>
        public int AggregatedEmailUserId { get; set; }

        /// <summary>The SMTP client's timeout in milliseconds; 0 keeps the client's default.</summary>
        public int SMTPClientTimeout { get; set; }

        /// <summary>Sends the content as a plain-text view beside the HTML view.</summary>
        public bool ConstructAlternateViews { get; set; }

        [XmlIgnore]
        public List<AttachmentData> Attachments { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> CustomHeaders { get; set; }

        /// <summary>
        /// A copy whose recipient lists, attachment list and headers are its own, so that a message built from it
        /// leaves this one as it is.
        /// </summary>
        public EmailMessage DeepClone()
        {
            var copy = (EmailMessage)MemberwiseClone();
            copy.EmailRecipients = (string[])EmailRecipients?.Clone();
            copy.CCRecipients = (string[])CCRecipients?.Clone();
            copy.BCCRecipients = (string[])BCCRecipients?.Clone();
            copy.Attachments = Attachments == null ? null : new List<AttachmentData>(Attachments);
            copy.CustomHeaders = CustomHeaders == null ? null : new Dictionary<string, string>(CustomHeaders);
            return copy;
        }
    }
}
