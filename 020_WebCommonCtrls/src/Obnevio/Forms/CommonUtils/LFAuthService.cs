using System;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Checks the licences the server runs under.
    /// </summary>
    public static class LFAuthService
    {
        /// <summary>
        /// Throws when the licence folder holds no valid licence for the product.
        /// </summary>
        public static void ValidateLicense(Type productType, bool isWebApplication)
        {
            License.LoadValidLicense();
        }

        /// <summary>
        /// Throws unless the repository server is licensed for the product. A server's licence
        /// is signed by the same licence key, which this code doesn't hold: the check refuses.
        /// </summary>
        public static void ValidateServerLicense(Type productType, string serverName, bool isSSL, bool isWebApplication)
        {
            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LFServerNotLicensed, serverName);
        }
    }
}
