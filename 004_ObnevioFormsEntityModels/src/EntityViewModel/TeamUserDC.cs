/*
 * Defines the serializable shape of a team user, with wire names set per member rather than taken
 * from the C# names, and holding ids, a name, a sid, team rights and related entity objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels.EntityViewModel
{
    /// <summary>
    /// The empty namespace keeps data contract serialization from adding its default namespace to
    /// the "teamUser" element.
    /// </summary>
    [DataContract(Name = "teamUser", Namespace = "")]
    public class TeamUserDC
    {
        [DataMember(Name = "memberId")]
        public int MemberId { get; set; }

        /// <summary>
        /// There is no initializer, so this stays null unless it is assigned or deserialized.
        /// </summary>
        [DataMember(Name = "memberIds")]
        public List<int> MemberIds { get; set; }
        
        [DataMember(Name = "userId")]
        public int UserId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "sid")]
        public string Sid { get; set; }
            
        [DataMember(Name = "adminRights")]
        public TeamAdminRights AdminRights { get; set; }
        
        [DataMember(Name = "memberRights")]
        public TeamMemberRights MemberRights { get; set; }
            
        [DataMember(Name = "team")]
        public ICollection<team> team { get; set; }
        
        [DataMember(Name = "cf_users")]
        public cf_users cf_users { get; set; }
        
        [DataMember(Name = "team_member")]
        public ICollection<team_member> team_member { get; set; }
        
        [DataMember(Name = "team_role")]
        public ICollection<team_role> team_role { get; set; }
    }
}
