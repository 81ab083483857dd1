/*
 * User or trustee contract serialized with an empty namespace, plus a named list type for
 * collections of it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name="user", Namespace="")]
    public class TrusteeDC
    {
        /// <summary>
        /// The RDN property is serialized under the key DisplayName.
        /// </summary>
        [DataMember(Name = "DisplayName")]
        public string RDN { get; set; }
        [DataMember(Name="name")]
        public string Name { get; set; }
        [DataMember(Name="Type")]
        public string Type { get; set; }
        [DataMember(Name="IsActivated")]
        public bool IsActivated { get; set; }
        [DataMember(Name="SID")]
        public string SID { get; set; }
        [DataMember(Name="UniqueId")]
        public int UniqueId { get; set; }
        [DataMember(Name = "RoleId")]
        public int RoleId { get; set; }
        [DataMember(Name = "DeleteUrl")]
        public string DeleteUrl { get; set; }
    }

    /// <summary>
    /// Subclassing gives the collection a named type of its own without adding any members.
    /// </summary>
    public class TrusteeDCList : List<TrusteeDC> { }
}
