/*
 * Holds min, max, pattern and maxLength limits for a rule target, all kept as strings. Its
 * DataContract sets no Namespace, so it takes the serializer's default XML namespace, unlike the
 * other contracts here.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "validationRequirement")]
    public class RuleTargetValidationRequirementDC
    {
        [DataMember(Name = "min")]
        public string Min { get; set; }

        [DataMember(Name = "max")]
        public string Max { get; set; }

        [DataMember(Name = "pattern")]
        public string Pattern { get; set; }

        [DataMember(Name = "maxLength")]
        public string MaxLength { get; set; }
    }
}
