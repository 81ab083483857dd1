/*
 * A collection contract named milestones whose XML entries are milestone elements.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "milestones", ItemName = "milestone", Namespace = "")]
    public class MilestoneDCList : List<MilestoneDC>
    {
    }
}
