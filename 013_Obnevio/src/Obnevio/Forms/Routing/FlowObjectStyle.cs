using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "flowObjStyle", Namespace = "")]
    public class FlowObjectStyle
    {
        /// <summary>
        /// X-coordinate of the object
        /// </summary>
        [DataMember(Name = "x", EmitDefaultValue = false)]
        public int PositionX;

        /// <summary>
        /// Y-coordinate of the object
        /// </summary>
        [DataMember(Name = "y", EmitDefaultValue = false)]
        public int PositionY;

        /// <summary>
        /// Static anchor position
        /// </summary>
        [DataMember(Name = "anchor", EmitDefaultValue = false)]
        public int AnchorPosition;
    }
}
