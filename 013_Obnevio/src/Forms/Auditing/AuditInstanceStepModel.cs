/*
 * AuditEventBulk.Record puts each of these into its own event's Step property.
 */
namespace Forms.Auditing.Model
{
    public class AuditInstanceStepModel
    {
        public int InstanceId { get; set; }

        public string InstanceName { get; set; }

        public int StepId { get; set; }

        public string StepName { get; set; }
    }
}
