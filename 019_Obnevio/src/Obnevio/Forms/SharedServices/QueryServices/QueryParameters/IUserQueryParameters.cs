/*
 * Declares user query parameters: user, team and draft modes, a total-count option, field
 * selection, nested team and draft parameters, and SetLimitedRights, whose effect the implementing
 * class defines.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IUserQueryParameters : IApiQueryParameters, IFieldsSelector
    {
        UserListingMode UserPopulationMode { get; set; }
        EntityModels.Repositories.TeamListingMode TeamMode { get; set; }
        ITeamQueryParameters TeamQueryParameters { get; }
        IDraftQueryParameters DraftQueryParameters { get; }
        DraftListingMode DraftMode { get; set; }
        TotalCountListingMode TotalCountPopulationMode { get; }
        void SetLimitedRights();
    }
}
