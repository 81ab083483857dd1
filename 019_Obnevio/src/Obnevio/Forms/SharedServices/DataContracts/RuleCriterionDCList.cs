/*
 * A collection contract named criteria; each XML entry is a criterion element, matching
 * RuleCriterionDC.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "criteria", ItemName = "criterion", Namespace = "")]
    public class RuleCriterionDCList : List<RuleCriterionDC>
    {
    }
}
