/*
 * Bundles the inputs for one routing request: process, step and instance ids, submission data,
 * host, user, external submitter, payment details, an action with its comment and audit
 * information. Members marked EmitDefaultValue=false are dropped at zero, null or false, so a
 * reader sees them as those defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class RoutingRequestParameters
    {
        [DataMember(EmitDefaultValue = false)]
        public int ProcessWorkerInstanceId { get; set; }
        
        [DataMember]
        public int ProcessId { get; set; } //id of CORE_BP_DEF

        [DataMember(EmitDefaultValue = false)]
        public int BoundaryEventId { get; set; } //id of Main_BP_StepDef

        [DataMember(EmitDefaultValue = false)]
        public SubmissionDataSet ProcessDataSet { get; set; }
        
        [DataMember(EmitDefaultValue = false)]
        public int MainProcessInstanceId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int RefMainProcessInstanceId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int LastSubmissionId { get; set; }

        [DataMember]
        public string FormsHost { get; set; }
        
        [DataMember]
        public int CurrentLogonUser { get; set; }

        [DataMember]
        public ExternalSubmitter ExternalSubmitter { get; set; }

        /// <summary>
        /// False is the default and is omitted, so only true appears in the output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool DontSaveRecoverFileOnError { get; set; }

        /// <summary>
        /// Lowercase property name; the serialized key follows it, since no Name is set.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public PaymentParams paymentParams { get; set; }

        [DataMember]
        public int CurrentStepId { get; set; }

        /// <summary>
        /// Always written, so NoAction, value 0, still appears in the output.
        /// </summary>
        [DataMember]
        public ActionType ActionType { get; set; }

        [DataMember]
        public string ActionComment { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public AuditEventInfo AuditEventInfo { get; set; }

    }
}
