/*
 * Signature contract whose Order values fix the sequence of members in serialized output. Every
 * field except TypeName, DataUrl and the two thumbnail members is nullable, so it can be left
 * unset.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using FormGeneratorCtrl;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "signature")]
    public class SignatureDC
    {
        [DataMember(Name = "typeName", Order = 0)]
        public string TypeName { get; set; }

        [DataMember(Name = "dataUrl", Order = 1)]
        public string DataUrl { get; set; }

        /// <summary>
        /// The TypeFont property travels under the key signatureFont.
        /// </summary>
        [DataMember(Name = "signatureFont", Order = 2)]
        public SignatureFont? TypeFont { get; set; }

        [DataMember(Name = "signatureType", Order = 3)]
        public SignatureType? SignatureType { get; set; }

        [DataMember(Name = "neverSaved", Order = 4)]
        public bool? NeverSaved { get; set; }

        [DataMember(Name = "isAuthenticated", Order = 5)]
        public bool? IsAuthenticated { get; set; }

        /// <summary>
        /// IsRequired false means deserialization still succeeds when the thumbnail or font
        /// thumbnail list is absent.
        /// </summary>
        [DataMember(Name = "thumbnail", Order = 6, IsRequired = false)]
        public string Thumbnail { get; set; }

        [DataMember(Name = "fontThumbnailList", Order = 7, IsRequired = false)]
        public string[] FontThumbnailList { get; set; }
    }
}
