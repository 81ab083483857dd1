using System.Runtime.Serialization;
using System.Xml.Serialization;
using Obnevio.Forms.Routing;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "fieldMapping", Namespace = "")]
    public class FieldMapping
    {

        /// <summary>
        /// Gets or sets the field.
        /// </summary>
        /// <value>The field.</value>
        [DataMember(Name = "field", EmitDefaultValue = false)]
        public string Field { get; set; }

        /// <summary>
        /// Gets or sets the variable.
        /// </summary>
        /// <value>The variable.</value>
        [DataMember(Name = "variable", EmitDefaultValue = false)]
        public string Variable { get; set; }
    }

}
