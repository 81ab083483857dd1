/*
 * Declares volume query parameters holding only the volume listing mode.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IVolumeQueryParameters : IApiQueryParameters
    {
        VolumeListingMode VolumeListingMode { get; }
    }
}
