/*
 * Holds the details of a completed task. FormsAuditEventFactory.TaskComplete stores the whole
 * object under the Task key, so Record's JSON line nests all of these properties there, and ints
 * left unset show as 0.
 */
using System;

namespace Forms.Auditing.Model
{
    public class AuditTaskCompleteModel
    {
        public Guid ResumeId { get; set; }

        public string TaskName { get; set; }

        public int BpId { get; set; }

        public string BpName { get; set; }

        public int InstanceId { get; set; }

        public string InstanceName { get; set; }

        public int StepId { get; set; }

        public string StepName { get; set; }

        public string Action { get; set; }

        public string Comment { get; set; }

        public DateTime? FormSubmittedTime { get; set; }

        public int SubmissionID { get; set; }
    }
}
