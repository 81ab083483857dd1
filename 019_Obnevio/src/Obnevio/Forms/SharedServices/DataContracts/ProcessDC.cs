/*
 * A serializable process definition: identity, optional parent process, type, activation and
 * deletion flags, style text, a unique id, and a nested RoutingObjectDC holding its steps and
 * transitions.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "process", Namespace = "")]
    public class ProcessDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// This is nullable, so a process without a parent keeps null here.
        /// </summary>
        [DataMember(Name = "parentId")]
        public int? ParentId { get; set; }

        [DataMember(Name = "type")]
        [DefaultValue("__NA")]
        public string Type { get; set; }

        [DataMember(Name = "routingObject")]
        public RoutingObjectDC RoutingObject { get; set; }

        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember(Name = "isActivated")]
        public bool IsActivated { get; set; }

        /// <summary>
        /// The wire key p_style differs from the property name ProcessStyle, and payloads must use
        /// the key.
        /// </summary>
        [DataMember(Name = "p_style")]
        public string ProcessStyle { get; set; }

        [DataMember(Name = "uniqueId")]
        public string UniqueId { get; set; }
    }
}
