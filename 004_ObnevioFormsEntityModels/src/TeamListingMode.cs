/*
 * Which teams a team listing shows to the asking user.
 */
namespace Obnevio.Forms.EntityModels.Repositories
{
    using System;

    public enum TeamListingMode
    {
        NONE,
        ALL,
        MANAGEABLE_MEMBERSHIP,
        UserTeamOnly,
        UserTeamWithFullRights
    }
}
