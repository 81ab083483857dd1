/*
 * Carries a team member's display and full names, user type, activation state and id, serialized
 * under the element name teamMemberName with an empty namespace.
 */
using Obnevio.Forms.EntityModels;
using System.Web;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [System.Runtime.Serialization.DataContract(Name = "teamMemberName", Namespace = "")]
    public class TeamMemberNameDC
    {
        [System.Runtime.Serialization.DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Nullable, like IsActivated, so an unknown value serializes as absent rather than as a
        /// default.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "userType")]
        public UserType? UserType { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "isActivated")]
        public bool? IsActivated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int ID { get; set; }
    }
}
