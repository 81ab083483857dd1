/*
 * Describes one person allowed to view something, as a data contract whose serialized keys are the
 * short lowercase names given in each DataMember attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [DataContract(Name = "AuthorizedViewer", Namespace = "")]
    public class AuthorizedViewer
    {
        [DataMember(Name = "sid")]
        public string SID { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; } //lf, wuser
        
        [DataMember(Name = "isParticipant")]
        public bool IsParticipant { get; set; }

        /// <summary>
        /// Nullable, so an unset default flag stays distinct from false; null is still written
        /// because EmitDefaultValue is not turned off.
        /// </summary>
        [DataMember(Name = "isDefault")]
        public bool? IsDefault { get; set; }
    }
}
