/*
 * Maps resource or licence type IDs to counts for one licence block, with named read-only
 * properties for the well-known types. Each property passes a fixed ID from WellKnownResourceType
 * or WellKnownLicenseType to GetResourceOrNull, so an absent entry reads as null and a stored zero
 * reads as 0. Entries are added or changed through the ordinary dictionary members, because none
 * of these properties has a setter.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes a dictionary containing resource types as keys and integers as values.
    /// </summary>
    public class ResourceMap : Dictionary<Guid, int>
    {
        /// <summary>
        /// Constructs a new resource map.
        /// </summary>
        public ResourceMap()
            : base()
        {
        }

        /// <summary>
        /// Copies each pair into this map, so the source dictionary is not shared with it; a null
        /// map throws at the loop.
        /// </summary>
        internal ResourceMap(Dictionary<Guid, int> map)
            : base()
        {
            foreach (KeyValuePair<Guid, int> kvp in map)
                this[kvp.Key] = kvp.Value;
        }

        /// <summary>
        /// The single lookup rule for every property below: a missing key gives null instead of the
        /// KeyNotFoundException the indexer would throw.
        /// </summary>
        private int? GetResourceOrNull(Guid key)
        {
            if (!ContainsKey(key))
                return null;
            return this[key];
        }

        /// <summary>
        /// Gets the number of agenda manager profiles, if defined.
        /// </summary>
        public int? AgendaManagerProfiles
        {
            get
            {
                // Reads a fixed key from WellKnownResourceType; the properties below follow the
                // same pattern, each with its own key.
                return GetResourceOrNull(WellKnownResourceType.AgendaManagerProfiles);
            }
        }

        /// <summary>
        /// Gets the number of databases, if defined.
        /// </summary>
        public int? Databases
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.Databases);
            }
        }

        /// <summary>
        /// Gets the number of full concurrent users, if defined.
        /// </summary>
        public int? FullConcurrentUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.FullConcurrentUsers);
            }
        }

        /// <summary>
        /// Gets the number of public portal CPUs, if defined.
        /// </summary>
        public int? PublicPortalCpus
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.PublicPortalCpus);
            }
        }

        /// <summary>
        /// Gets the number of public portal dual CPUs, if defined.
        /// </summary>
        public int? PublicPortalDualCpus
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.PublicPortalDualCpus);
            }
        }

        /// <summary>
        /// Gets the number of public portal multi CPUs, if defined.
        /// </summary>
        public int? PublicPortalMultiCpus
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.PublicPortalMultiCpus);
            }
        }

        /// <summary>
        /// Gets the number of public portal users, if defined.
        /// </summary>
        public int? PublicPortalUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.PublicPortalUsers);
            }
        }

        /// <summary>
        /// Gets the number of retrieval concurrent users, if defined.
        /// </summary>
        public int? RetrievalConcurrentUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownLicenseType.Retrieval);
            }
        }

        /// <summary>
        /// Gets the number of securit profiles, if defined.
        /// </summary>
        public int? SecurityProfiles
        {
            get
            {
                return GetResourceOrNull(WellKnownResourceType.SecurityProfiles);
            }
        }
        /// <summary>
        /// Gets the number of authenticated submitters, if defined.
        /// </summary>
        public int? AuthenticatedSubmitters
        {
            get
            {
                // This property and the named-user ones below it read keys from
                // WellKnownLicenseType rather than WellKnownResourceType.
                return GetResourceOrNull(WellKnownLicenseType.AuthenticatedSubmitter);
            }
        }
        /// <summary>
        /// Gets the number of full named users, if defined.
        /// </summary>
        public int? FullNamedUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownLicenseType.Full);
            }
        }
        /// <summary>
        /// Gets the number of restricted named users, if defined.
        /// </summary>
        public int? RestrictedNamedUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownLicenseType.Restricted);
            }
        }
        /// <summary>
        /// Gets the number of retrieval named users, if defined.
        /// </summary>
        public int? RetrievalNamedUsers
        {
            get
            {
                return GetResourceOrNull(WellKnownLicenseType.Retrieval);
            }
        }
    }
}
