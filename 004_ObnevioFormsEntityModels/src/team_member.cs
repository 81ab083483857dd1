/*
 * Maps one membership of a user_group_id in a team, with rights, join and leave dates and roles;
 * the helpers match type together with user_group_id. A member counts as active only while
 * is_deleted is false and leave_date is null.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class team_member
    {
        public team_member()
        {
            this.team_role = new HashSet<team_role>();
        }

        public TeamAdminRights admin_rights { get; set; }
        public virtual cf_user_snapshot cf_updated_by_usersnapshot { get; set; }
        public DateTime? date_updated { get; set; }
        public int id { get; set; }
        public bool is_deleted { get; set; }
        public DateTime join_date { get; set; }
        /// <summary>
        /// Any value here makes GetActiveTeamMembers skip the member, even when is_deleted is
        /// false.
        /// </summary>
        public DateTime? leave_date { get; set; }
        public TeamMemberRights member_rights { get; set; }
        public int team_id { get; set; }
        public virtual ICollection<team_role> team_role { get; set; }
        public byte type { get; set; }
        public int updated_by_snapshotid { get; set; }
        public int user_group_id { get; set; }
    }
}
