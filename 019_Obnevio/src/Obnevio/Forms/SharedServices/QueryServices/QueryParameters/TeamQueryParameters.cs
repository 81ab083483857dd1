/*
 * Holds what a team query should return. The team's own field list is kept in the inherited
 * DCFieldsSelectorBase field, and members, roles and users each get their own parameter object,
 * which callers fetch through the three getters.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// The fields of a team query and the parameters of its members, roles and users.
    /// </summary>
    public class TeamQueryParameters : DCFieldsSelectorBase, ITeamQueryParameters
    {
        private readonly ITeamMemberQueryParameters _TeamMemberQueryParameters;
        private readonly ITeamRoleQueryParameters _TeamRoleQueryParameters;
        private readonly IUserQueryParameters _UserQueryParameters;

        /// <summary>
        /// Builds the member and role parameters from their field strings. The user parameters get
        /// a fixed "all" first argument and "none" or empty for every other argument, so only
        /// user_fields varies.
        /// </summary>
        public TeamQueryParameters(string team_fields, string member_fields, string role_fields, string user_fields)
            : this(team_fields, new TeamMemberQueryParameters(member_fields), new TeamRoleQueryParameters(role_fields),
                  new UserQueryParameters("all", user_fields, "none", "", "none", "", "none", ""))
        {
        }

        public TeamQueryParameters(string team_fields, ITeamMemberQueryParameters teamMemberQueryParameters,
            ITeamRoleQueryParameters teamRoleQueryParameters, IUserQueryParameters userQueryParameters)
        {
            // Team fields go into the inherited field; each child object carries its own field
            // list.
            _FieldArrayStr = team_fields;
            _TeamMemberQueryParameters = teamMemberQueryParameters;
            _TeamRoleQueryParameters = teamRoleQueryParameters;
            _UserQueryParameters = userQueryParameters;
        }

        public ITeamMemberQueryParameters GetTeamMemberQueryParameters()
        {
            return _TeamMemberQueryParameters;
        }

        public ITeamRoleQueryParameters GetTeamRoleQueryParameters()
        {
            return _TeamRoleQueryParameters;
        }

        public IUserQueryParameters GetUserQueryParameters()
        {
            return _UserQueryParameters;
        }
    }
}
