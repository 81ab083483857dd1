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

        /// <summary>
        /// The repositories of a repository server. Only a server licensed for Forms is asked: the check refuses first.
        /// </summary>
        public static string[] GetReposList(string serverName, bool isSSL)
        {
            ValidateServerLicense(typeof(LFAuthService), serverName, isSSL, true);
            return new string[0];
        }

        /// <summary>
        /// Signs the Forms agent in to a repository and returns its ticket, with the names the server gives it.
        /// Only a server licensed for Forms is asked: the check refuses first.
        /// </summary>
        public static string CheckRepoUser(string serverName, string repository, string userName, string password, bool isSSL, bool needReset, bool isWebApplication,
            out string formsAgentSid, out string agentSid, out string agentLongName, out bool isDomainUser)
        {
            ValidateServerLicense(typeof(LFAuthService), serverName, isSSL, isWebApplication);
            formsAgentSid = agentSid = agentLongName = null;
            isDomainUser = false;
            return null;
        }

        /// <summary>
        /// Checks the account that saves to the repository. Only a server licensed for Forms is asked: the check
        /// refuses first.
        /// </summary>
        public static void CheckSaveToLFUser(string serverName, string repository, string userName, string password, bool isSSL, bool isWebApplication)
        {
            ValidateServerLicense(typeof(LFAuthService), serverName, isSSL, isWebApplication);
        }
    }
}
