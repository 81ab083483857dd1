using System.Runtime.Serialization;

using Obnevio.Forms.EntityModels;

namespace SharedServices
{
    /// <summary>
    /// Data contract for a whitelisted group
    /// </summary>
    [DataContract(Name = "groupWhitelist")]
    public class GroupWhitelistDC
    {
        /// <summary>
        /// The security id of the group.
        /// </summary>
        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// The name of the group in the format like DOMAIN\\Group
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Whether the group name can be found
        /// </summary>
        [DataMember(Name = "isValid")]
        public bool IsValid { get; set; }

        public GroupWhitelistDC(cf_group_whitelist entity)
        {
            Sid = entity.sid;
            Name = entity.name;
            IsValid = true;
        }
    }
}
