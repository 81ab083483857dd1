/*
 * Carries the role-membership flags of a user or group over the API and copies them to and from a
 * cf_v_user_group_in_role entity. The list type serializes as userGroupInRoles, with one
 * userGroupInRole element per item.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// KnownType names the item type so that the collection's contract includes it.
    /// </summary>
    [CollectionDataContract(Name = "userGroupInRoles", ItemName = "userGroupInRole", Namespace = "")]
    [KnownType(typeof(UserGroupInRole))]
    public class UserGroupInRoleList : List<UserGroupInRole>
    {
    }

    [DataContract(Name = "userGroupInRole", Namespace = "")]
    public class UserGroupInRole : BaseModel
    {
        [DataMember(Order = 1, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 2, Name = "sid")]
        public string Sid { get; set; }

        [DataMember(Order = 3, Name = "roleId")]
        public int RoleId { get; set; }

        [DataMember(Order = 4, Name = "isActivated")]
        public bool IsActivated { get; set; }

        [DataMember(Order = 5, Name = "isChanged")]
        public bool IsChanged { get; set; }

        [DataMember(Order = 6, Name = "isGroup")]
        public bool IsGroup { get; set; }

        [DataMember(Order = 7, Name = "isLDAP")]
        public bool IsLDAP { get; set; }

        [DataMember(Order = 8, Name = "isParticipant")]
        public bool IsParticipant { get; set; }

        [DataMember(Order = 9, Name = "isWinAccount")]
        public bool IsWinAccount { get; set; }

        /// <summary>
        /// usedPlace and UserType are serialized, but neither copy method touches them.
        /// </summary>
        [DataMember(Order = 10, Name = "usedPlace")]
        public List<string> usedPlace { get; set; }
        [DataMember(Order = 11, Name = "userType")]
        public Int16 UserType { get; set; }

        /// <summary>
        /// Writes the nine copied values of this object onto the passed entity, overwriting its
        /// fields, and returns that same entity instance.
        /// </summary>
        public cf_v_user_group_in_role GetDataFromDb(cf_v_user_group_in_role usergroup)
        {
            usergroup.Name = Name;
            usergroup.Sid = Sid;
            usergroup.RoleId = RoleId;
            usergroup.IsActivated = IsActivated;
            usergroup.IsChanged = IsChanged;
            usergroup.IsGroup = IsGroup;
            usergroup.IsLDAP = IsLDAP;
            usergroup.IsParticipant = IsParticipant;
            usergroup.IsWinAccount = IsWinAccount;
            return usergroup;
        }

        /// <summary>
        /// Reads the same nine values from the entity into this object and returns this, so the
        /// call can be chained after construction.
        /// </summary>
        public UserGroupInRole WriteDataToDb(cf_v_user_group_in_role usergroup)
        {
            Name = usergroup.Name;
            Sid = usergroup.Sid;
            RoleId = usergroup.RoleId;
            IsActivated = usergroup.IsActivated;
            IsChanged = usergroup.IsChanged;
            IsGroup = usergroup.IsGroup;
            IsLDAP = usergroup.IsLDAP;
            IsParticipant = usergroup.IsParticipant;
            IsWinAccount = usergroup.IsWinAccount;
            return this;
        }

    }
}
