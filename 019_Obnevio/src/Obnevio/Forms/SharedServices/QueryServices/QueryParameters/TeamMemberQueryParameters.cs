/*
 * Carries only the team member field string; the private constructor makes that string a required
 * argument.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class TeamMemberQueryParameters : DCFieldsSelectorBase, ITeamMemberQueryParameters
    {
        private TeamMemberQueryParameters() { }

        public TeamMemberQueryParameters(string TeamMember_fields) : this()
        {
            _FieldArrayStr = TeamMember_fields;
        }
    }
}
