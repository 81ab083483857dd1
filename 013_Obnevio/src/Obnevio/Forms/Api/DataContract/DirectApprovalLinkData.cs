/*
 * Plain data contract of five strings for a direct approval link: resume id, action, user SID,
 * display name and task name. They are emitted in that fixed order with no XML namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "directApprovalLinkData", Namespace = "")]
    public class DirectApprovalLinkData
    {
        [DataMember(Order = 0, Name = "resumeId")]
        public string ResumeId { get; set; }

        [DataMember(Order = 1, Name = "action")]
        public string Action { get; set; }

        [DataMember(Order = 2, Name = "userSid")]
        public string UserSid { get; set; }

        [DataMember(Order = 3, Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Order = 4, Name = "taskName")]
        public string TaskName { get; set; }
    }
}
