/*
 * Data contract for a step reported as missing, serialized in lists whose collection and item
 * elements are both named missingSteps. Every member except StepGuid sets EmitDefaultValue to
 * false. So null strings and an InstanceId of 0 are left out of the output, while StepGuid, even
 * Guid.Empty, is always written.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "missingSteps", Namespace = "", ItemName = "missingSteps")]
    [KnownType(typeof(MissingSteps))]
    public class MissingStepsList : List<MissingSteps>
    {
    }

    [DataContract(Name = "missingSteps", Namespace = "")]
    public class MissingSteps : BaseModel
    {
        [DataMember(Order = 0, Name = "stepGuid")]
        public Guid StepGuid { get; set; }

        [DataMember(Order = 1, Name = "stepName", EmitDefaultValue = false)]
        public string StepName { get; set; }

        [DataMember(Order = 2, Name = "instanceId", EmitDefaultValue = false)]
        public int InstanceId { get; set; }

        [DataMember(Order = 3, Name = "stepType", EmitDefaultValue = false)]
        public string StepType { get; set; }

        [DataMember(Order = 4, Name = "instanceUrl", EmitDefaultValue = false)]
        public string InstanceUrl { get; set; }

        [DataMember(Order = 5, Name = "definitionJson", EmitDefaultValue = false)]
        public string DefinitionJson { get; set; }
    }
}
