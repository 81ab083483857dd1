/*
 * Data contract for one volume entry, serialized as volumeSetting with an empty namespace and
 * extending BaseModel.
 */
using Obnevio.Forms.Api.DataContract;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FormsModel.Api.DataContract
{
    [DataContract(Name = "volumeSetting", Namespace = "")]
    public class VolumeSetting : BaseModel
    {
        [DataMember(Name = "VolumeName")]
        public string VolumeName { get; set; }

        [DataMember(Name = "IsMatched")]
        public bool IsMatched { get; set; }

        /// <summary>
        /// Non-nullable, so an unset id serializes as 0.
        /// </summary>
        [DataMember(Name = "MatchedVolumeId")]
        public Int32 MatchedVolumeId { get; set; }
    }
}
