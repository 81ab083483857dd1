/*
 * Holds licence limits or usage as a two-level map from licence block ID to resource type ID to
 * count, and converts to and from the plain nested dictionaries the service uses. The Guid.Empty
 * key is reserved for global resources: the global accessors read and write that key, and
 * GetInstanceLimits leaves it out. The lookup helpers return null instead of throwing when a block
 * or resource is absent.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes a nested dictionary containing license blocks as the first level of keys and resource types as the second level of keys, with integers as values.
    /// </summary>
    public class LicenseBlockMap : Dictionary<Guid, ResourceMap>
    {
        /// <summary>
        /// Constructs a new license block map object.
        /// </summary>
        public LicenseBlockMap() : base()
        {
        }

        /// <summary>
        /// Copies each inner dictionary into a new ResourceMap, so later edits to this map do not
        /// reach the service's dictionaries; a null map throws at the loop.
        /// </summary>
        internal LicenseBlockMap(Dictionary<Guid, Dictionary<Guid, int>> map)
        {
            foreach (KeyValuePair<Guid, Dictionary<Guid, int>> kvp in map)
                this[kvp.Key] = new ResourceMap(kvp.Value);
        }

        /// <summary>
        /// The inner ResourceMap objects go into the result as they are, since each one already is
        /// a Dictionary&lt;Guid, int&gt;; only the outer dictionary is new, so the result shares
        /// its inner maps with this one.
        /// </summary>
        internal Dictionary<Guid, Dictionary<Guid, int>> ToLMMap()
        {
            var returnVal = new Dictionary<Guid, Dictionary<Guid, int>>();
            foreach (KeyValuePair<Guid, ResourceMap> kvp in this)
                returnVal[kvp.Key] = kvp.Value;
            return returnVal;
        }

        /// <summary>
        /// Gets the set of global resouces
        /// </summary>
        /// <returns></returns>
        public ResourceMap GetGlobalResources()
        {
            if (this.ContainsKey(Guid.Empty))
                return this[Guid.Empty];
            return null;
        }

        /// <summary>
        /// Sets the set of global resources
        /// </summary>
        /// <param name="resourceMap"></param>
        public void SetGlobalResources(ResourceMap resourceMap)
        {
            // Adds the entry or replaces an existing one; a null map is stored as given.
            this[Guid.Empty] = resourceMap;
        }

        /// <summary>
        /// Gets the number of the given resource within the given license block.
        /// </summary>
        /// <param name="licenseBlockUuid">UUID of license block</param>
        /// <param name="resourceUuid">UUID of resource</param>
        /// <returns>The value of the limit, or null if no limit is specified</returns>
        public int? GetInstanceLimit(Guid licenseBlockUuid, Guid resourceUuid)
        {
            // Both levels are checked first, so a missing block or resource gives null instead of
            // a KeyNotFoundException; a stored 0 is returned as 0, not null.
            if (ContainsKey(licenseBlockUuid) && this[licenseBlockUuid].ContainsKey(resourceUuid))
                return this[licenseBlockUuid][resourceUuid];
            return null;
        }


        /// <summary>
        /// Gets the set of resources for a license block
        /// </summary>
        /// <param name="licenseBlockUuid">UUID of license block</param>
        /// <returns>The set of resources, or null if no resources are specified.</returns>
        public ResourceMap GetLicenseBlockResources(Guid licenseBlockUuid)
        {
            if (ContainsKey(licenseBlockUuid))
                return this[licenseBlockUuid];
            return null;
        }

        /// <summary>
        /// Gets the limits for all license blocks defined
        /// </summary>
        /// <returns>A list containing key-value pairs whose key is a license block's UUID, and whose value is the resources defined for that license block.</returns>
        public List<KeyValuePair<Guid, ResourceMap>> GetInstanceLimits()
        {
            var returnVal = new List<KeyValuePair<Guid, ResourceMap>>();
            // Every key except Guid.Empty is returned with its map, in the dictionary's
            // enumeration order; a map that holds only global resources gives an empty list.
            foreach (Guid g in Keys)
            {
                if (!g.Equals(Guid.Empty))
                    returnVal.Add(new KeyValuePair<Guid, ResourceMap>(g, GetLicenseBlockResources(g)));
            }
            return returnVal;
        }
    }
}
