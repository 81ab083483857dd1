namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class team
    {
        /// <summary>
        /// The members that are neither deleted nor have left the team.
        /// </summary>
        public IEnumerable<team_member> GetActiveTeamMembers()
        {
            return this.team_member.Where(m => !m.is_deleted && !m.leave_date.HasValue);
        }

        /// <summary>
        /// The active member of the given membership type (user or group) whose user or group id is given.
        /// </summary>
        public team_member FindActiveTeamMemberById(int userGroupId, byte type)
        {
            return GetActiveTeamMembers().FirstOrDefault(m => m.user_group_id == userGroupId && m.type == type);
        }

        /// <summary>
        /// The active member of the given membership type whose user or group has the SID.
        /// </summary>
        public team_member FindActiveTeamMemberBySid(IEntityContext appContext, string sid, byte type)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            var ids = context.cf_users.Where(u => u.sid == sid).Select(u => u.user_id)
                .Concat(context.cf_usergroups.Where(g => g.sid == sid).Select(g => g.group_id)).ToList();
            return GetActiveTeamMembers().FirstOrDefault(m => m.type == type && ids.Contains(m.user_group_id));
        }
    }
}
