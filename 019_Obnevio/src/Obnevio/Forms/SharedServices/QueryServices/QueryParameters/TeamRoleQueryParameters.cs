/*
 * Carries only the team role field string, which the sole public constructor requires.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class TeamRoleQueryParameters : DCFieldsSelectorBase, ITeamRoleQueryParameters
    {
        private TeamRoleQueryParameters() { }

        public TeamRoleQueryParameters(string TeamRole_fields) : this()
        {
            _FieldArrayStr = TeamRole_fields;
        }
    }
}
