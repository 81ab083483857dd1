namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface ITeamQueryParameters : IApiQueryParameters
    {
        ITeamMemberQueryParameters GetTeamMemberQueryParameters();
        ITeamRoleQueryParameters GetTeamRoleQueryParameters();
        IUserQueryParameters GetUserQueryParameters();
    }
}
