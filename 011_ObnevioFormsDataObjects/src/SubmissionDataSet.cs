using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class SubmissionDataSet // complete copy of Process.Submit2Parameter.Data
    {
        [DataMember(EmitDefaultValue = false)]
        public SubmissionHeaderData HeaderData { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public SubmissionAttributeData[] AttributeDataSet { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<string, SubmissionChoiceData> ChoiceDataSet { get; set; }
    }

    [Serializable]
    [DataContract]
    public class SubmissionHeaderData  // complete copy of Process.SubmissionHeader
    {
        [DataMember]
        public int SubmissionId { get; set; } //use current step bp def/step id submitted.. automatically update process
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string Action { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string Comment { get; set; } //comment from external submitter
        [DataMember(EmitDefaultValue = false)]
        public int[] AttachmentToRemove { get; set; } //currently not supported from HTML5. Put here for future supports
        [DataMember(EmitDefaultValue = false)]
        public int PrevSubmissionId { get; set; } //this should be always empty .. as only current BP will be updated
        [DataMember(EmitDefaultValue = false)]
        public string SubmissionUniqueId { get; set; }
        [DataMember]
        public string IpAddress { get; set; } //ip address of external submitter
        [DataMember]
        public TypeofSubmission TypeofSubmission { get; set; }
        [DataMember]
        public ExternalSubmitter ExternalSubmitter { get; set; }
        [DataMember]
        public Nullable<DateTime> CreationDate { get; set; }
    }

    [Serializable]
    [DataContract]
    public class SubmissionAttributeData //complete copy of Process.AttibuteValue
    {
        [DataMember]
        public int AttributeId { get; set; }
        [DataMember]
        public string MemberPath { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public bool IgnoredInsertData { get; set; }


        public int RepeatId { get; set; }
        public Nullable<int> MemberId { get; set; }

        public string FieldLabel { get; set; }
    }

    [Serializable]
    [DataContract]
    public class SubmissionChoiceData //choices of a field changed by a script, saved with the submission
    {
        [DataMember]
        public int AttributeId { get; set; }
        [DataMember]
        public int RepeatId { get; set; }
        [DataMember]
        public string Choices { get; set; }
        [DataMember]
        public string Type { get; set; }
    }

    public class SubmissionAttributeDataComparer : IEqualityComparer<SubmissionAttributeData>
    {

        public bool Equals(SubmissionAttributeData x, SubmissionAttributeData y)
        {

            //Check whether the compared objects reference the same data.
            if (ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (x == null || y == null) return false;

            //Check whether the products' properties are equal.
            return x.AttributeId == y.AttributeId && x.MemberPath == y.MemberPath
                && x.Type == y.Type && x.RepeatId == y.RepeatId && x.MemberId == y.MemberId;
        }

        public int GetHashCode(SubmissionAttributeData obj)
        {
            return base.GetHashCode();
        }

    }

    [Serializable]
    [DataContract]
    public class ProcessSubmission //for updatestatus step
    {
        [DataMember]
        public SubmissionAttributeData[] SubmissionAttributeData { get; set; }
        [DataMember]
        public ExternalSubmitter Submitter { get; set; }
    }
}
