/*
 * Carries the email settings for delivering a report: whether to send, subject, body, recipients,
 * delivery methods and file type. Its data-contract names are lowercase camelCase, so serialized
 * payloads must use those keys.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obnevio.Forms.DataObjects;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    [DataContract(Name = "reportEmailParameters", Namespace = "")]
    public class ReportEmailParameters
    {
        /// <summary>
        /// Download and AttachFile share values with DOWNLOADLINK and ATTACHMENT. This gives six
        /// names for four distinct values.
        /// </summary>
        public enum ReportOptions
        {
            [Description("URL")]
            URL,
            [Description("Downloadlink")]
            DOWNLOADLINK,
            [Description("Attachment")]
            ATTACHMENT,
            [Description("Saved snapshot")]
            SavedSnapshot,
            Download = DOWNLOADLINK,
            AttachFile = ATTACHMENT
        }

        [DataMember(Name = "sendEmail")]
        public bool SendEmail { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }

        /// <summary>
        /// Each receiver is an AuthorizedViewer, not a plain address string.
        /// </summary>
        [DataMember(Name = "receivers")]
        public List<AuthorizedViewer> Receivers { get; set; }

        /// <summary>
        /// A list, so one email can combine several delivery methods, for example a URL plus an
        /// attachment.
        /// </summary>
        [DataMember(Name = "reportOption")]
        public List<ReportOptions> ReportOption { get; set; }

        /// <summary>
        /// The property is FileType, but it serializes as downloadFileType.
        /// </summary>
        [DataMember(Name = "downloadFileType")]
        public ExportFileType FileType { get; set; }
    }
}
