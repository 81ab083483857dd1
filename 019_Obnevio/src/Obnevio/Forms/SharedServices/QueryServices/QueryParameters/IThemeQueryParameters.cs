/*
 * Declares theme query parameters and ThemeListingMode, which follows the usual All = -1, NONE = 0
 * pattern.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IThemeQueryParameters : IApiQueryParameters
    {
        ThemeListingMode ThemePopulationMode { get; }

    }

    public enum ThemeListingMode
    {
        All = -1,
        NONE = 0
    }
}
