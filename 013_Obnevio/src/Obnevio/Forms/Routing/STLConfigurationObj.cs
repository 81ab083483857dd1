using System.Runtime.Serialization;
using System.Xml.Serialization;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "stlConfObj", Namespace = "")]
    public class STLConfigurationObj
    {
        /// <summary>
        /// Gets or sets the attachment id.
        /// </summary>
        /// <value>The attachment id.</value>
        [DataMember(Name = "attachmentId", EmitDefaultValue = true)]
        public int AttachmentId { get; set; }

        /// <summary>
        /// *** DEPRICATED - STL collectionId is no longer being set or read ***
        /// Gets or sets the collection id.
        /// </summary>
        /// <value>The collection id.</value>
        [DataMember(Name = "collectionId", EmitDefaultValue = false)]
        public int DEPRICATED_COLLECTIONID { get; set; }

        /// <summary>
        /// Gets or sets the STL conf.
        /// </summary>
        /// <value>The STL conf.</value>
        [DataMember(Name = "stlConf", EmitDefaultValue = false)]
        public STLConf STLConf { get; set; }
    }
}
