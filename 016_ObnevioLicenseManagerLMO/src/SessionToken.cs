/*
 * Pairs a service-side session token with a string form of it. The constructor sets neither field,
 * so both start null. Only code in this assembly can create an instance or replace Token, while
 * any caller can set SerializedToken.
 */
using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    public class SessionToken
    {
        #region "private variables"
        private Obnevio.LicenseManager.LMO.LicenseManagerService.SessionToken m_Token;
        private String m_serializedToken;
        #endregion
        #region "constructors"
        internal SessionToken()
        {
        }
        #endregion
        #region "internal properties"
        public Obnevio.LicenseManager.LMO.LicenseManagerService.SessionToken Token
        {
            get
            {
                return m_Token;
            }
            // An internal setter keeps the service token fixed for code outside this assembly.
            internal set
            {
                m_Token = value;
            }
        }
        public string SerializedToken
        {
            get
            {
                return m_serializedToken;
            }
            set
            {
                m_serializedToken = value;
            }
        }
        #endregion
    }
}
