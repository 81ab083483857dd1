using System.Runtime.Serialization;

namespace FormsModel.SharedContracts
{
    [DataContract]
    public class AutoTriggerParameter
    {
        [DataMember]
        public string TriggerType { get; set; }

        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public int MainInstanceId { get; set; }

        [DataMember]
        public int WorkerInstanceId { get; set; }

        [DataMember]
        public int CurrentUser { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public int CurrentStepId { get; set; }

        /// <summary>
        /// If trigger type is OnStep, we should record the attach step id for RESTART activity
        /// </summary>
        [DataMember]
        public int AttachedToStepId { get; set; }

        /// <summary>
        /// For trigger of MainTimer, we should record last submission id to specify the trigger scope
        /// </summary>
        [DataMember]
        public int LastSubmissionId { get; set; }
    }
}
