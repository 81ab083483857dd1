using System;
using Obnevio.Forms.EntityModels;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "approver", Namespace = "")]
    public class RoutingParticipant
    {
        public string Sid { get; set; }

        /// <summary>
        /// Value. User/Team id stored as string
        /// </summary>
        [DataMember(Order = 0, Name = "vl")]
        public string Value { get; set; }

        /// <summary>
        /// Represent this approver is a team or user "u"
        /// </summary>
        [DataMember(Order = 1, Name = "tp")]
        public string Type { get; set; }

        /// <summary>
        /// Display name of this approver.
        /// </summary>
        [DataMember(Order = 2, Name = "dn")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Determine the user/system admin with this RoutingPaticipant's value is a valid entry.
        /// </summary>
        /// <returns></returns>
        public bool IsValidParticipant(IEntityContext appContext)
        {
            if (Type == "t")
            {
                var team = EntityModelHelper.GetEntityContext(appContext).team.FirstOrDefault(t => t.id.ToString() == this.Value && t.name == this.DisplayName);
                if (team != null && !team.is_deleted)
                    return true;
                else
                    return false;
            }
            else
            {
                cf_users userEntity = cf_users.GetUserBySID(appContext, Value);

                if (this.Type != "u" || (userEntity != null && userEntity.is_activated != 0))
                    return true;
                else
                    return false;
            }
        }

        public override bool Equals(object obj)
        {
            RoutingParticipant app = obj as RoutingParticipant;
            if (app == null)
                return false;
            return this.Value == app.Value;
        }
        public override int GetHashCode()
        {
            return this.Value == null ? 0 : this.Value.GetHashCode();
        }
    }
}
