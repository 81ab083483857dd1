using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Enum to indicate whether Forms Variable listing mode and its usage. Used for refinement of mining contents.
    /// </summary>
    public enum VariableListingMode
    {
        ALL = -1,
        NONE = 0,
        MEMBERS = 1
    }
}
