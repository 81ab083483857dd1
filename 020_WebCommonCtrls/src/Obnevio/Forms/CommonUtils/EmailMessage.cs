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

        [XmlIgnore]
        public List<AttachmentData> Attachments { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> CustomHeaders { get; set; }
    }
}
