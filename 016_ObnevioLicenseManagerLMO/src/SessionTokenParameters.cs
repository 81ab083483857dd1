using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    public class SessionTokenParameters
    {
        private bool needMacAddress = true;        

        #region "properties"
        public string IdentityProvider { get; set; }
        public string MACAddress { get; set; }
        public string Organization { get; set; }
        public string OpCode { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// This will override all licenses on the device and give Full user with default tags permissions
        /// </summary>
        public bool OverrideDeviceLicense { get; set; }
        public bool MakeTokenRenewable { get; set; }
        public int RenewalInactivityTimeout { get; set; }
        /// <summary>
        /// The parameter used to issue a token using an external identity provider. 
        /// </summary>
        public Dictionary<String, String> IdentityProviderParameters { get; set; }
        /// <summary>
        /// The RelayState that came in with the SSO request
        /// </summary>
        public string RelayState { get; set; }
        /// <summary>
        /// The Saml Token that came in with the federation request.
        /// </summary>
        public string FederationSamlResponse { get; set; }
        public bool NeedMacAddress { get => needMacAddress; set => needMacAddress = value; }
        #endregion
    }
}
