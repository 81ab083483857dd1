using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Volume listing options.
    /// </summary>
    public class VolumeQueryParameters : DCFieldsSelectorBase, IVolumeQueryParameters
    {
        private VolumeListingMode _VolumeListingMode;

        public VolumeListingMode VolumeListingMode
        {
            get
            {
                return _VolumeListingMode;
            }
        }

        /// <summary>
        /// Construct caseworker volume query parameters with mode = NONE.
        /// </summary>
        public VolumeQueryParameters()
        {

        }

        /// <summary>
        /// Construct caseworker volume query parameters with given volume mode and fields.
        /// </summary>
        /// <param name="volumeMode"></param>
        /// <param name="volume_fields"></param>
        public VolumeQueryParameters(String volumeMode, String volume_fields)
            : this()
        {
            Initialize(volumeMode, volume_fields);
        }

        /// <summary>
        /// Initialize volume query parameters, with specified CaseWorker volume
        /// population mode and fields.
        /// </summary>
        /// <param name="volumeMode"></param>
        /// <param name="volume_fields"></param>
        public void Initialize(String volumeMode, String volume_fields)
        {
            VolumeListingMode.TryParse(volumeMode, true, out _VolumeListingMode);
            if (_VolumeListingMode != VolumeListingMode.NONE)
            {
                this._FieldArrayStr = volume_fields;
            }
        }


    }
}
