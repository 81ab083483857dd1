/*
 * Serializes as the data contract "textAnnotation", adding text and format members to Artifact.
 * Both members are left out of the output when null.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Obnevio.Forms.Routing
{
    [DataContractAttribute(Name = "textAnnotation", Namespace = "")]
    public class TextAnnotation : Artifact
    {
        [DataMemberAttribute(EmitDefaultValue = false, Name = "text")]
        public string Text { get; set; }
        [DataMemberAttribute(EmitDefaultValue = false, Name = "format")]
        public string TextFormat { get; set;}
    }
}
