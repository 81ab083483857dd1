/*
 * Carries the results of a formula calculation as two string-to-string maps; because
 * EmitDefaultValue is false, a map left null is left out of the serialized output instead of being
 * written as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(
        Name = "formulaCalculateResponse",
        Namespace = "")]
    [System.Serializable]
    public class FormulaCalculateResponseDC
    {
        // The readOnlyField that maps to FormulaCalculateRequestDC.ReadOnlyFieldsTrace
        [DataMember(Name = "readOnlyFields", EmitDefaultValue = false)]
        public Dictionary<string, string> ReadOnlyFields { get; set; }

        // The field population data
        [DataMember(Name = "fieldPopulation", EmitDefaultValue = false)]
        public Dictionary<string, string> FieldPopulation { get; set; }
    }
}
