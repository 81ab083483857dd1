/*
 * Serializes a list of VolumeSetting. The wrapper and each item share the element name
 * volumeSetting.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FormsModel.Api.DataContract
{
    [CollectionDataContract(Name = "volumeSetting", ItemName = "volumeSetting", Namespace = "")]
    public class VolumeSettingList : List<VolumeSetting>
    {
        public VolumeSettingList() : base() { }
    }
}
