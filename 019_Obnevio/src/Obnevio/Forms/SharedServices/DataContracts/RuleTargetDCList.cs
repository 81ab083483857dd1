/*
 * A collection contract named targets whose XML entries are target elements, matching
 * RuleTargetDC.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "targets", ItemName = "target", Namespace = "")]
    public class RuleTargetDCList : List<RuleTargetDC>
    {
    }
}
