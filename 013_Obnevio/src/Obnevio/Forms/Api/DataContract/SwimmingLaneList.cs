using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// The collection of swimming lanes
    /// </summary>
    [CollectionDataContract(Name = "swimmingLanes", ItemName = "swimmingLane", Namespace = "")]
    [KnownType(typeof(SwimmingLane))]
    public class SwimmingLaneList : List<SwimmingLane> { }
}
