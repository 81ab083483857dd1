using System;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// An attachment volume as the configuration site shows and posts it (a <see cref="cf_volumes"/> row).
    /// </summary>
    public class VolumeInfoDC
    {
        public int VolumeId { get; set; }
        public string VolumeName { get; set; }
        public string VolumePath { get; set; }

        public static VolumeInfoDC ConvertToVolumeInfoDC(cf_volumes volume)
        {
            return new VolumeInfoDC { VolumeId = volume.volume_id, VolumeName = volume.volume_name, VolumePath = volume.volume_path };
        }

        public cf_volumes ConvertToEntity()
        {
            return new cf_volumes { volume_id = VolumeId, volume_name = VolumeName, volume_path = VolumePath };
        }

        /// <summary>
        /// A volume needs a name and a folder.
        /// </summary>
        public void Vaildate()
        {
            if (string.IsNullOrWhiteSpace(VolumeName) || string.IsNullOrWhiteSpace(VolumePath))
            {
                throw new ArgumentException("A volume needs a name and a folder path.");
            }
            VolumeName = VolumeName.Trim();
            VolumePath = VolumePath.Trim();
        }
    }
}
