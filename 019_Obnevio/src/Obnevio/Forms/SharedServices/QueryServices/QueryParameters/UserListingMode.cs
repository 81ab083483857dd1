using Obnevio.Forms.EntityModels.Repositories;
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Enum to indicate whether Forms User listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum UserListingMode
    {
        ALL = -1,
        NONE = 0
    }

}
