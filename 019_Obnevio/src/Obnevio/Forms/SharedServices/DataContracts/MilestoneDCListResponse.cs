/*
 * Wraps a milestone list with a total count, which is carried separately from the list's own
 * length.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "milestoneResponse", Namespace = "")]
    public class MilestoneDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "milestones")]
        public MilestoneDCList MilestoneDCList { get; set; }
    }
}
