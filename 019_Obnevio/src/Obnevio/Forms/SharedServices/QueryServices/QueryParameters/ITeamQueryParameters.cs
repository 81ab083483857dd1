/*
 * Declares team query parameters with field selection, plus methods returning the child parameters
 * for team members, roles and users.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface ITeamQueryParameters : IApiQueryParameters, IFieldsSelector
    {
        ITeamMemberQueryParameters GetTeamMemberQueryParameters();
        ITeamRoleQueryParameters GetTeamRoleQueryParameters();
        IUserQueryParameters GetUserQueryParameters();
    }
}
