/*
 * Data contracts that pair a volume name with a match flag and the id of the volume it was matched
 * to; the list serializes each item as a volumeSetting element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.DataContract.Server;
using Obnevio.Forms.Configuration;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Api.Logging;

namespace Obnevio.Forms.Api.DataContract.ProcessImport
{
    [CollectionDataContract(Name = "volumeSetting", ItemName = "volumeSetting", Namespace = "")]
    public class VolumeSettingList : List<VolumeSetting>
    {

    }

    [DataContract(Name = "volumeSetting", Namespace = "")]
    public class VolumeSetting : BaseModel
    {
        [DataMember(Name = "VolumeName")]
        public string VolumeName { get; set; }

        [DataMember(Name = "IsMatched")]
        public bool IsMatched { get; set; }

        /// <summary>
        /// As an int, this reads 0 whenever it was never set, including when IsMatched is false.
        /// </summary>
        [DataMember(Name = "MatchedVolumeId")]
        public int MatchedVolumeId { get; set; }
    }
}
