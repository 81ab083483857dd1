/*
 * Wraps a service user record of a database, fetching its trustee attributes from that database by
 * the record's SID string; its only constructor is internal.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A user of a SAML identity provider.
    /// </summary>
    public class SamlUser : User
    {
        internal SamlUser(Database database, LicenseManagerService.User user)
            : base(database, user)
        {
        }

        public override Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx()
        {
            return TrusteeAttributes.GetTrusteeAttributesEx(m_Database, m_User.SIDString);
        }
    }
}
