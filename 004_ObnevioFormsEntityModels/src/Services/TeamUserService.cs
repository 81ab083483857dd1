/*
 * Answers who belongs to a team and with which rights. A user belongs to a team through an active
 * team_member row of the user type (not deleted, no leave date) whose user_group_id is the user id;
 * the team itself must not be deleted where teams are listed. Group-type members are not expanded:
 * the model holds no mapping from a group to its users.
 */
using Obnevio.Forms.EntityModels.EntityViewModel;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Services
{
    public class TeamUserService
    {
        private const byte UserMember = 0;
        private readonly IEntityContext _appContext;

        public TeamUserService(IEntityContext appContext)
        {
            _appContext = appContext;
        }

        private IQueryable<team_member> ActiveUserMembers()
        {
            return EntityModelHelper.GetEntityContext(_appContext).team_member
                .Where(m => !m.is_deleted && m.leave_date == null && m.type == UserMember);
        }

        private List<TeamUserDC> ToTeamUsers(List<team_member> members)
        {
            var userIds = members.Select(m => m.user_group_id).Distinct().ToList();
            var users = EntityModelHelper.GetEntityContext(_appContext).cf_users.Where(u => userIds.Contains(u.user_id)).ToList();
            return members.GroupBy(m => m.user_group_id).Join(users, g => g.Key, u => u.user_id, (g, u) => new TeamUserDC
            {
                MemberId = g.First().id,
                MemberIds = g.Select(m => m.id).ToList(),
                UserId = u.user_id,
                Name = u.username,
                Sid = u.sid,
                AdminRights = g.Aggregate(TeamAdminRights.None, (r, m) => r | m.admin_rights),
                MemberRights = g.Aggregate((TeamMemberRights)0, (r, m) => r | m.member_rights),
                cf_users = u,
                team_member = g.ToList(),
                team_role = g.SelectMany(m => m.team_role ?? new List<team_role>()).Where(r => !r.is_deleted).Distinct().ToList()
            }).ToList();
        }

        public List<TeamUserDC> GetAllTeamUsers(team team)
        {
            return GetAllTeamUsers(new[] { team.id });
        }

        public List<TeamUserDC> GetAllTeamUsers(IEnumerable<int> teamIds)
        {
            var ids = teamIds.ToList();
            return ToTeamUsers(ActiveUserMembers().Where(m => ids.Contains(m.team_id)).ToList());
        }

        /// <summary>
        /// With no rights given, every user of the team.
        /// </summary>
        public List<TeamUserDC> GetAllTeamUsersWithMemberRights(team team, TeamMemberRights? rights)
        {
            return GetAllTeamUsers(team).Where(u => rights == null || u.MemberRights.HasFlag(rights.Value)).ToList();
        }

        public List<TeamUserDC> GetAllTeamUsersWithAdminRights(team team, TeamAdminRights rights)
        {
            return GetAllTeamUsers(team).Where(u => HasAdminRights(u.AdminRights, rights)).ToList();
        }

        public TeamUserDC GetTeamUserDC(team team, int userId)
        {
            return ToTeamUsers(ActiveUserMembers().Where(m => m.team_id == team.id && m.user_group_id == userId).ToList()).FirstOrDefault();
        }

        public bool IsUserInTeam(team team, int userId)
        {
            return GetTeamUserDC(team, userId) != null;
        }

        public bool IsUserInTeamWithMemberRights(team team, int userId, TeamMemberRights rights)
        {
            var teamUser = GetTeamUserDC(team, userId);
            return teamUser != null && teamUser.MemberRights.HasFlag(rights);
        }

        /// <summary>
        /// A member sees the team's tasks with the VIEW_TASKS member right or the CanViewTeamTasks admin right.
        /// </summary>
        public bool IsUserInTeamAndCanViewTask(team team, int userId)
        {
            var teamUser = GetTeamUserDC(team, userId);
            return teamUser != null && (teamUser.MemberRights.HasFlag(TeamMemberRights.VIEW_TASKS) || teamUser.AdminRights.HasFlag(TeamAdminRights.CanViewTeamTasks));
        }

        /// <summary>
        /// ANYADMIN asks for any admin right; other values ask for all of the given rights.
        /// </summary>
        private static bool HasAdminRights(TeamAdminRights held, TeamAdminRights required)
        {
            return held != TeamAdminRights.None && (required == TeamAdminRights.ANYADMIN || held.HasFlag(required));
        }

        public List<team> GetAllActiveTeamsForUser(cf_users user, TeamAdminRights? adminRequired = null)
        {
            var db = EntityModelHelper.GetEntityContext(_appContext);
            var members = ActiveUserMembers().Where(m => m.user_group_id == user.user_id).ToList()
                .Where(m => adminRequired == null || HasAdminRights(m.admin_rights, adminRequired.Value)).Select(m => m.team_id).Distinct().ToList();
            return db.team.Where(t => !t.is_deleted && members.Contains(t.id)).ToList();
        }

        public List<int> GetAllTeamIdsWhereUserIsManagerOrAbove(cf_users user)
        {
            return GetAllActiveTeamsForUser(user, TeamAdminRights.ANYADMIN).Select(t => t.id).ToList();
        }

        public List<int> GetAllTeamIdsForAnyUsers(IEnumerable<cf_users> users)
        {
            return users.SelectMany(u => GetAllActiveTeamsForUser(u)).Select(t => t.id).Distinct().ToList();
        }

        /// <summary>
        /// The users that belong to every one of the given teams.
        /// </summary>
        public ICollection<cf_users> GetCommonTeamUsers(List<int> teamIds)
        {
            var teamUsers = teamIds.Distinct().Select(id => GetAllTeamUsers(new[] { id }).Select(u => u.cf_users)).ToList();
            return teamUsers.Count == 0 ? new List<cf_users>() : teamUsers.Aggregate((a, b) => a.Intersect(b)).ToList();
        }
    }
}
