/*
 * Turns a service master license into application limits keyed by uuid, built once at construction
 * with their database and then read through ApplicationLimits.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The master license of a database: its application limits, keyed by their uuid.
    /// </summary>
    public class MasterLicense
    {
        private Dictionary<Guid, ApplicationLimit> m_ApplicationLimits = new Dictionary<Guid, ApplicationLimit>();

        internal MasterLicense(LicenseManagerService.MasterLicense license, Database database)
        {
            // A null license or limit list gives an empty table.
            if (license != null && license.ApplicationLimits != null)
            {
                // A repeated uuid overwrites, so the last such limit wins.
                foreach (LicenseManagerService.ApplicationLimit limit in license.ApplicationLimits)
                    m_ApplicationLimits[limit.Uuid] = new ApplicationLimit(limit, database);
            }
        }

        public Dictionary<Guid, ApplicationLimit> ApplicationLimits
        {
            get { return m_ApplicationLimits; }
        }
    }
}
