using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// One submission of the instance, as the workflow server is told of it.
    /// </summary>
    [DataContract(Name = "submission", Namespace = "")]
    public class LfWorkflowSubmissionInfo
    {
        [DataMember(Name = "submissionId", EmitDefaultValue = false)]
        public int SubmissionId { get; set; }

        [DataMember(Name = "action", EmitDefaultValue = false)]
        public string Action { get; set; }

        [DataMember(Name = "submittedDate", EmitDefaultValue = false)]
        public DateTime SubmittedDate { get; set; }

        [DataMember(Name = "submitter", EmitDefaultValue = false)]
        public LfWorkflowUserInfo Submitter { get; set; }
    }
}
