/*
 * Reports the result of a user sync as participant, success and failure counts plus a status, with
 * a separate list of failures held as string pairs. Every type is marked both Serializable and
 * DataContract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class LFDSUserSyncReport
    {
        [DataMember]
        public int TotalParticipants { get; set; }

        [DataMember]
        public int SuccessfullSynced { get; set; }

        [DataMember]
        public int Failed { get; set; }

        [DataMember]
        public LFDSSyncStatus Status { get; set; }

        /// <summary>
        /// Sets the same zeros and Unset that the members already default to;
        /// DataContractSerializer does not run this constructor, so deserialized reports rely on
        /// those type defaults.
        /// </summary>
        public LFDSUserSyncReport()
        {
            TotalParticipants = 0;
            SuccessfullSynced = 0;
            Failed = 0;
            Status = LFDSSyncStatus.Unset;
        }
    }

    [Serializable]
    [DataContract]
    public class LFDSFailedToSyncList
    {
        [DataMember]
        public List<Tuple<string, string>> FailedToSync { get; set; }

        /// <summary>
        /// Leaves the list null rather than empty, so callers must check for null before adding
        /// failures.
        /// </summary>
        public LFDSFailedToSyncList()
        {
            FailedToSync = null;
        }
    }

    /// <summary>
    /// Unset is first, so it is the zero value and the default of any fresh status.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LFDSSyncStatus
    {
        [EnumMember]
        Unset,
        [EnumMember]
        NotStarted,
        [EnumMember]
        InProgress,
        [EnumMember]
        Finished,
        [EnumMember]
        Incomplete
        
    }
}
