/*
 * Exposes one synchronization rule from the service as read-only values, read from the held record
 * on each access, together with its Database.
 */
using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// One directory group synchronization rule of an identity provider.
    /// </summary>
    public class ADGSRule
    {
        private Database m_Database;
        private LicenseManagerService.ADGSRule m_Rule;

        /// <summary>
        /// Internal, so rules come from library calls such as GetSynchronizationRules, which pass
        /// their own database.
        /// </summary>
        internal ADGSRule(Database database, LicenseManagerService.ADGSRule rule)
        {
            m_Database = database;
            m_Rule = rule;
        }

        public Database Database { get { return m_Database; } }
        public int ID { get { return m_Rule.ID; } }
        public int IdentityProviderID { get { return m_Rule.IdentityProviderID; } }
        public string Rule { get { return m_Rule.Rule; } }
    }
}
