/*
 * Abstract base for the links between flow objects in a routing process. It is serialized by
 * DataContractSerializer under short member names, with SequenceFlow registered as its known
 * subtype.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Represents Base Process Element of Connecting Object.
    /// </summary>
    [DataContract(Name = "connectionObj", Namespace = "")]
    [KnownType(typeof(SequenceFlow))]
    public abstract class ConnectionObject : RoutingObject
    {

        /// <summary>
        /// EmitDefaultValue false omits members that hold their default, so a 0 id or a null Guid
        /// is left out of the output.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int StepId { get; set; }


        [DataMember(Name = "gid", EmitDefaultValue = false)]
        public Guid? StepGuid { get; set; }
        
        [DataMember(Name = "cls", EmitDefaultValue = false)]
        public string Class { get; set; }
        
        /// <summary>
        /// Each endpoint is kept both as an integer step id and as an optional Guid, under separate
        /// keys.
        /// </summary>
        [DataMember(Name = "source", EmitDefaultValue = false)]
        public int SourceFlowObjectId { get; set; }

        [DataMember(Name = "target", EmitDefaultValue = false)]
        public int TargetFlowObjectId { get; set; }

        [DataMember(Name = "gsource", EmitDefaultValue = false)]
        public Guid? SourceFlowObjectGuid { get; set; }

        [DataMember(Name = "gtarget", EmitDefaultValue = false)]
        public Guid? TargetFlowObjectGuid { get; set; }

    }
}
