/*
 * One condition of a field rule: a referenced field, an operator, a comparison value, a position
 * and a type.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContractAttribute(Name = "criterion", Namespace = "")]
    public class RuleCriterionDC
    {
        /// <summary>
        /// The wire key referenceFieldId maps to ConditionalFieldId, and value maps to Condition.
        /// Match payloads by the keys, not the property names.
        /// </summary>
        [DataMember(Name = "referenceFieldId")]
        public int? ConditionalFieldId { get; set; }

        [DataMember(Name = "operator")]
        [DefaultValue("__NA")]
        public string Operator { get; set; }

        [DataMember(Name = "value")]
        [DefaultValue("__NA")]
        public string Condition { get; set; }

        [DataMember(Name = "position")]
        public int? Position { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
}
