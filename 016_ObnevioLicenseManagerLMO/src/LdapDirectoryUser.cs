using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A user of an LDAP directory (AD LDS) identity provider.
    /// </summary>
    public class LdapDirectoryUser : User
    {
        internal LdapDirectoryUser(Database database, LicenseManagerService.User user)
            : base(database, user)
        {
        }

        public override Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx()
        {
            return TrusteeAttributes.GetTrusteeAttributesEx(m_Database, m_User.SIDString);
        }
    }
}
