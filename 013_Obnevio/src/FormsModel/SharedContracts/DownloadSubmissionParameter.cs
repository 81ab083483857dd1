/*
 * Serializable WCF data contract that bundles process, main-instance and submission ids with the
 * current user, host name and UGuid; it holds no logic.
 */
using System.Runtime.Serialization;

namespace FormsModel.SharedContracts
{
    [DataContract]
    public class DownloadSubmissionParameter
    {
        [DataMember]
        public int ProcessId { get; set; }
        [DataMember]
        public int MainInstanceId { get; set; }
        [DataMember]
        public int SubmissionId { get; set; }
        [DataMember]
        public int CurrentUser { get; set; }
        [DataMember]
        public string HostName { get; set; }
        [DataMember]
        public int UGuid { get; set; }
    }
}
