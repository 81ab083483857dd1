/*
 * A plain record of the user's name, SID, tenant, user id and sign-in state, marked both for
 * data-contract serialization and as Serializable.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// What a session keeps of its user.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CommonIdentity
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SID { get; set; }

        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public bool IsAuthenticated { get; set; }
    }
}
