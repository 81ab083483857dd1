/*
 * A data contract serialized under the element name formData, with an empty namespace, that
 * carries a routing instance's process, submission, form and step identifiers, its submitter and
 * initiator, and an array of submission entries.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "formData", Namespace = "")]
    public class LfWorkflowFormData
    {
        [DataMember(Name = "bpInstanceId", EmitDefaultValue = false)]
        public string BPInstanceId { get; set; }

        [DataMember(Name = "submissionId", EmitDefaultValue = false)]
        public string SubmissionId { get; set; }
         
        [DataMember(Name = "processName", EmitDefaultValue = false)]
        public string ProcessName { get; set; }

        [DataMember(Name = "processId", EmitDefaultValue = false)]
        public string ProcessId { get; set; }

        [DataMember(Name = "bpID", EmitDefaultValue = false)]
        public string BPID { get; set; }

        /// <summary>
        /// EmitDefaultValue is false and DateTime is a value type, so a StartDate equal to
        /// DateTime.MinValue is left out of the output rather than written.
        /// </summary>
        [DataMember(Name = "startDate", EmitDefaultValue = false)]
        public DateTime StartDate { get; set; }
        
        [DataMember(Name = "formsHost", EmitDefaultValue = false)]
        public string FormsHost { get; set; }

        [DataMember(Name = "instanceName", EmitDefaultValue = false)]
        public string InstanceName { get; set; }

        [DataMember(Name = "formName", EmitDefaultValue = false)]
        public string FormName { get; set; }

        /// <summary>
        /// A FormId of 0 is omitted from serialized output, and the same holds for StepId below.
        /// </summary>
        [DataMember(Name = "formId", EmitDefaultValue = false)]
        public int FormId { get; set; }

        [DataMember(Name = "comment", EmitDefaultValue = false)]
        public string Comment { get; set; }

        [DataMember(Name = "action", EmitDefaultValue = false)]
        public string Action { get; set; }

        [DataMember(Name = "stepId", EmitDefaultValue = false)]
        public int StepId { get; set; }

        [DataMember(Name = "submitter", EmitDefaultValue = false)]
        public LfWorkflowUserInfo Submitter { get; set; }

        [DataMember(Name = "initiator", EmitDefaultValue = false)]
        public LfWorkflowUserInfo Initiator { get; set; }

        [DataMember(Name = "submissions", EmitDefaultValue = false)]
        public LfWorkflowSubmissionInfo[] Submissions { get; set; }

        /// <summary>
        /// Unlike the other members, this one and ProcessTimeZone set EmitDefaultValue to true, so
        /// they are still written when null.
        /// </summary>
        [DataMember(Name = "callbackURL", EmitDefaultValue = true)]
        public string CallbackURL { get; set; }

        [DataMember(Name = "processTimeZone", EmitDefaultValue = true)]
        public string ProcessTimeZone { get; set; }
    }
}
