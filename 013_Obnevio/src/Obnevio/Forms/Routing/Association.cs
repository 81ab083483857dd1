using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Represents association object in forms design surface.
    /// </summary>
    [DataContract(Name = "association", Namespace = "")]
    public class Association : Artifact
    {
        /// <summary>
        /// Gets or sets Source object ID on Control surface 
        /// </summary>
        [DataMember(Name = "source", EmitDefaultValue = false)]
        public int SourceObject { get; set; }

        /// <summary>
        /// Gets or sets Target object ID on Control surface 
        /// </summary>
        [DataMember(Name = "target", EmitDefaultValue = false)]
        public  int TargetObject { get; set; }

        /// <summary>
        /// Gets or sets Source object Guid on Control surface 
        /// </summary>
        [DataMember(Name = "gsource", EmitDefaultValue = false)]
        public  Guid? SourceObjectGuid { get; set; }

        /// <summary>
        /// Gets or sets Target object GUID on Control surface 
        /// </summary>
        [DataMember(Name = "gtarget", EmitDefaultValue = false)]
        public Guid? TargetObjectGuid { get; set; }

        /// <summary>
        /// Gets or sets the direction of an association.
        /// </summary>
        [DataMember(Name = "direction", EmitDefaultValue = false)]
        public string AssoicationDirection { get; set; }
    }
}
