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
        Unknown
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
        AllUser
    }
}
