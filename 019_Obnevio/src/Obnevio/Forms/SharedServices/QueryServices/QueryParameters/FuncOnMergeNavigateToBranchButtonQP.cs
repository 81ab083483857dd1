using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Enum to indicate whether Forms Process listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum ProcessListingMode
    {
        ALL = -1,
        NONE = 0,
        TOPLEVEL = 1
    }

    /// <summary>
    /// Enum to indicate whether Forms RoutingObject listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum RoutingObjectListingMode
    {
        ALL = -1,
        NONE = 0,
        STEP = 1,
        TRANSITION = 2
    }

    public enum LookupRuleListingMode
    {
        All = -1,
        NONE = 0
    }
    /// <summary>
    /// Enum to indicate whether Forms NonExecutable listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum NonExecutableListingMode
    {
        ALL = -1,
        NONE = 0
    }
    /// <summary>
    /// Enum to indicate whether Forms SwimmingLane listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum SwimmingLaneListingMode
    {
        ALL = -1,
        NONE = 0
    }

    public enum StepListingMode
    {
        ALL = -1,
        NONE = 0,
        UNASSIGNED = 1
    }
    public enum StageListingMode
    {
        ALL = -1,
        NONE = 0
    }
    public enum TransitionListingMode
    {
        NONE = 0,
        ALL = 1,
        UNASSIGNED = 2
    }
    public enum VolumeListingMode
    {
        ALL = -1,
        NONE = 0
    }
}
