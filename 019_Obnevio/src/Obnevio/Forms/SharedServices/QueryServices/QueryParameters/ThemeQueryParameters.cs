using System;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Theme listing options.
    /// </summary>
    public class ThemeQueryParameters : IThemeQueryParameters
    {
        private ThemeListingMode _ThemePopulationMode;

        /// <summary>
        /// Theme listing mode.
        /// </summary>
        public ThemeListingMode ThemePopulationMode
        {
            get
            {
                return _ThemePopulationMode;
            }
            
        }

        /// <summary>
        /// Construct theme query parameters with the default listing mode.
        /// </summary>
        public ThemeQueryParameters()
        {
        }

        /// <summary>
        /// Construct theme query parameters with theme's population mode.
        /// </summary>
        /// <param name="themeMode"></param>
        public ThemeQueryParameters(String themeMode)
            : this()
        {
            this.Initialize(themeMode);
        }

        /// <summary>
        /// Initialize theme query parameters with theme's population mode.
        /// </summary>
        /// <param name="themeMode"></param>
        public void Initialize(String themeMode)
        {
            ThemeListingMode.TryParse(themeMode, true , out _ThemePopulationMode);
        }

    }
}
