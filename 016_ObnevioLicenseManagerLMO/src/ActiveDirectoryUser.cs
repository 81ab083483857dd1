/*
 * An Active Directory user whose extended trustee attributes are fetched from the owning database
 * by the user's SID string; everything else comes from User.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A user of Active Directory.
    /// </summary>
    public class ActiveDirectoryUser : User
    {
        internal ActiveDirectoryUser(Database database, LicenseManagerService.User user)
            : base(database, user)
        {
        }

        public override Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx()
        {
            return TrusteeAttributes.GetTrusteeAttributesEx(m_Database, m_User.SIDString);
        }
    }
}
