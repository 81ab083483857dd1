/*
 * Serializable reference to a document relationship by id and right link, which attachment
 * validation checks as a pair against the available links.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Obnevio.Forms.DataObjects;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "stlConfDocLink", Namespace = "")]
    public class STLConfDocLink
    {
        /// <summary>
        /// An Id of 0 is left out when serialized; with a null RightLink too, validation treats the
        /// relationship as unset.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }
        [DataMember(Name = "rl", EmitDefaultValue = false)]
        public string RightLink { get; set; }
    }
}
