/*
 * A plain property bag with no behaviour. The step, process and instance IDs are nullable, while
 * SubmissionId is a plain int that stays 0 unless set.
 */
using System;

namespace Forms.Auditing.Model
{
    public class AuditDraftModel
    {
        public int? StepId { get; set; }

        public string StepName { get; set; }

        public int? BpId { get; set; }

        public Guid? BpUniqueId { get; set; }

        public string BpName { get; set; }

        public Guid? ResumeId { get; set; }

        public string TaskName { get; set; }

        public int SubmissionId { get; set; }

        public int? InstanceId { get; set; }

        public string InstanceName { get; set; }

        public AuditDraftType DraftType { get; set; }
    }
}
