/*
 * Defines contracts for resuming a pending routing instance: a resume id, an optional action, a
 * submitter string whose kind SubmitterValueType names, and an optional DataSet of process data.
 * Enums for task actions and submission types and an external submitter record sit alongside.
 */
using System;
using System.Runtime.Serialization;
using System.Data;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class PendingRoutingInstanceParameters
    {
        [DataMember]
        public string ResumeId { get; set; }
        
        [DataMember(EmitDefaultValue = false)]
        public string Action { get; set; }

        [DataMember]
        public string Submitter { get; set; }

        /// <summary>
        /// Says how to read Submitter: as an SID, an email address or a full name.
        /// </summary>
        [DataMember]
        public SubmitterValueType SubmitterValueType { get; set; }

        /// <summary>
        /// A System.Data.DataSet; null is omitted from the output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DataSet ProcessDataSet { get; set; }
    }

    [Serializable]
    [DataContract]
    public enum SubmitterValueType
    {
        [EnumMember]
        SID,
        [EnumMember]
        Email,
        [EnumMember]
        FullName
    }

    [Serializable]
    [DataContract]
    public enum ActionType
    {
        [EnumMember]
        NoAction,
        [EnumMember]
        Skip,
        [EnumMember]
        Retry,
        [EnumMember]
        Interrupt,
        [EnumMember]
        UpdateVariableValue,
        [EnumMember]
        RestartStep,
        [EnumMember]
        Reserved,
        [EnumMember]
        AcceptActiveTask,
        [EnumMember]
        RejectActiveTask,
        [EnumMember]
        DelegateActiveTask,
        /// <summary>
        /// These aliases reuse earlier values and carry no EnumMember, so a value set through
        /// SkipStep is serialized as Skip and reads back as Skip.
        /// </summary>
        None = NoAction,
        SkipStep = Skip,
        RetryStep = Retry,
        InterruptStep = Interrupt
    }

    [Serializable]
    [DataContract]
    public enum TypeofSubmission
    {
        [EnumMember]
        FormSubmission,
        [EnumMember]
        DataSubmission,
        /// <summary>
        /// An alias with the value of FormSubmission, so it is serialized as FormSubmission.
        /// </summary>
        Form = FormSubmission
    }

    [Serializable]
    [DataContract]
    public class ExternalSubmitter
    {
        [DataMember]
        public string SID { get; set; }
        /// <summary>
        /// Only Email omits null; SID and FullName are always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Email { get; set; }
        [DataMember]
        public string FullName { get; set; }
    }
}
