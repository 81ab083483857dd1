/*
 * Turns the service's container statistics into six licence block maps: parent, explicit and
 * effective limits, and parent, explicit and effective usage. The parent and explicit maps are
 * copies of the service dictionaries. The effective maps are worked out once in the constructor
 * from those dictionaries and are never recomputed, so a stats object reflects the moment it was
 * fetched.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes the stats of a container.
    /// </summary>
    public class ContainerStats
    {
        private Database m_Database;
        private int m_ContainerID;
        private LicenseBlockMap m_ParentLimits;
        private LicenseBlockMap m_EffectiveLimits;
        private LicenseBlockMap m_ExplicitLimits;
        private LicenseBlockMap m_ParentUsage;
        private LicenseBlockMap m_EffectiveUsage;
        private LicenseBlockMap m_ExplicitUsage;

        /// <summary>
        /// The ID of the container.
        /// </summary>
        public int ContainerID { get { return m_ContainerID; } }
        /// <summary>
        /// The parent's limits.
        /// </summary>
        public LicenseBlockMap ParentLimits { get { return m_ParentLimits; } }
        /// <summary>
        /// The effective limits.
        /// </summary>
        public LicenseBlockMap EffectiveLimits { get { return m_EffectiveLimits; } }
        /// <summary>
        /// The explicit limits.
        /// </summary>
        public LicenseBlockMap ExplicitLimits { get { return m_ExplicitLimits; } }
        /// <summary>
        /// The parent's usage.
        /// </summary>
        public LicenseBlockMap ParentUsage { get { return m_ParentUsage; } }
        /// <summary>
        /// The effective usage.
        /// </summary>
        public LicenseBlockMap EffectiveUsage { get { return m_EffectiveUsage; } }
        /// <summary>
        /// The explicit usage.
        /// </summary>
        public LicenseBlockMap ExplicitUsage { get { return m_ExplicitUsage; } }

        internal ContainerStats(Database database, LicenseManagerService.ContainerStats stats)
        {
            m_Database = database;
            m_ContainerID = stats.ContainerID;
            // Each map is built from the service dictionaries by its own constructor call, so no
            // two of the six maps share an inner ResourceMap; a null dictionary in stats throws
            // here.
            m_ParentLimits = new LicenseBlockMap(stats.ParentLimits);
            m_ExplicitLimits = new LicenseBlockMap(stats.ExplicitLimits);
            m_ParentUsage = new LicenseBlockMap(stats.ParentUsage);
            m_ExplicitUsage = new LicenseBlockMap(stats.ExplicitUsage);

            // Effective limits start from a separate copy of the parent limits, and each explicit
            // value then overrides its resource. Example: parent {B: {R: 10, S: 5}} with explicit
            // {B: {R: 4}} gives effective {B: {R: 4, S: 5}}, while m_ParentLimits keeps R at 10.
            m_EffectiveLimits = new LicenseBlockMap(stats.ParentLimits);
            foreach (KeyValuePair<Guid, ResourceMap> kvp in m_ExplicitLimits)
            {
                foreach (KeyValuePair<Guid, int> kvp2 in kvp.Value)
                {
                    // A block that appears only in the explicit limits gets a new ResourceMap
                    // before its values are copied in.
                    if (!m_EffectiveLimits.ContainsKey(kvp.Key))
                        m_EffectiveLimits[kvp.Key] = new ResourceMap();
                    m_EffectiveLimits[kvp.Key][kvp2.Key] = kvp2.Value;
                }
            }

            // Effective usage starts from explicit usage and adds a 0 for every block and resource
            // named in the parent limits that has no usage entry, leaving existing counts
            // untouched. Example: usage {B: {R: 3}} with parent limits {B: {R: 10, S: 5}} gives
            // {B: {R: 3, S: 0}}.
            m_EffectiveUsage = new LicenseBlockMap(stats.ExplicitUsage);
            foreach (KeyValuePair<Guid, ResourceMap> kvp in m_ParentLimits)
            {
                foreach (KeyValuePair<Guid, int> kvp2 in kvp.Value)
                {
                    if (!m_EffectiveUsage.ContainsKey(kvp.Key))
                        m_EffectiveUsage[kvp.Key] = new ResourceMap();
                    if (!m_EffectiveUsage[kvp.Key].ContainsKey(kvp2.Key))
                        m_EffectiveUsage[kvp.Key][kvp2.Key] = 0;
                }
            }
        }
    }
}
