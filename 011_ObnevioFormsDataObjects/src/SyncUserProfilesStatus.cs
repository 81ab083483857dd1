/*
 * Declares the state of a user-profile sync and the kinds of users a sync covers.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public enum SyncStatus
    {
        [EnumMember]
        InProgress,

        [EnumMember]
        Ready,

        [EnumMember]
        Unknown,

        /// <summary>
        /// Syncing shares the value of InProgress and has no EnumMember, so it serializes as
        /// InProgress.
        /// </summary>
        Syncing = InProgress
    }

    [Serializable]
    [DataContract]
    public enum SyncUserType
    {
        [EnumMember]
        LfUser,

        [EnumMember]
        LDAPUser,

        [EnumMember]
        AllUser,

        [EnumMember]
        Auto,

        [EnumMember]
        Form,

        [EnumMember]
        MAIN,

        [EnumMember]
        SSO
    }
}
