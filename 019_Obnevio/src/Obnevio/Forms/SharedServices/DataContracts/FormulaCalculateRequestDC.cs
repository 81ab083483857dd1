using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{

    [DataContract(
        Name = "formulaCalculateRequest",
        Namespace = "")]
    [System.Serializable]
    public class FormulaCalculateRequestDC
    {
        // Required if the request is trigger from user interaction on a field.
        [DataMember(Name = "populatedFieldId")]
        public int PopulatedFieldId { get; set; }
        // Required if the populatedFieldId is tablefield
        [DataMember(Name = "repeatId")]
        public int? RepeatId { get; set; }
        // The form data.
        // Key will be tuple of fieldID|repeatableId, Value will be its value
        [DataMember(Name = "data")]
        public Dictionary<string, string> Data { get; set; }

        [DataMember(Name = "readOnlyFieldsTrace", EmitDefaultValue = false)]
        // The readOnlyField that maps to FormulaCalculateResponseDC.ReadOnlyFields
        public Dictionary<string, string> ReadOnlyFieldsTrace { get; set; }
        [DataMember(Name = "formulaExecResults", EmitDefaultValue = false)]
        public string FormulaExecResults { get; set; }
        [DataMember(Name = "instanceStepToResumeId")]
        public int InstanceStepToResumeId { get; set; }

        // List of fields as passed in the URL to be treated as read only.
        [DataMember(Name = "listReadOnlyFields", EmitDefaultValue = false)]
        public string ListReadOnlyFields { get; set; }

        // The field defaults for all repeatable elements used to prepopulated data between rows. 
        [DataMember(Name = "repeatableElementDefaultData")]
        public Dictionary<string, string> RepeatableElementDefaultData { get; set; }
    }
}
