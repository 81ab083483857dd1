/*
 * Carries a routing callback: instance, submission, step and user ids, a continuation event and
 * optional submission data.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    public class RoutingCallbackNotification
    {
        /// <summary>
        /// Ids of 0 are omitted here, but CurrentLogonUser and StepId have no such setting, so
        /// their zeros are written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int ProcessWorkerInstanceId { get; set; }
        
        [DataMember(EmitDefaultValue = false)]
        public int MainProcessInstanceId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int LastSubmissionId { get; set; }
        
        [DataMember]
        public int CurrentLogonUser { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RoutingContinuationEvent Event { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public SubmissionDataSet ProcessDataSet { get; set; }

        [DataMember]
        public ExternalSubmitter ExternalSubmitter { get; set; }

        [DataMember]
        public int StepId { get; set; }
    }
}
