/*
 * Turns user snapshot rows into UserDC contracts and keeps them by snapshot id in one dictionary
 * stored in the process-wide MemoryCache.Default. GetSnapshotDC gets that dictionary through
 * GetSnapshotCache and returns a stored contract on a hit. On a miss it builds one with
 * GenerateSnapshotDC and stores it only when the snapshot has a positive user id. The dictionary
 * entry expires 60 minutes after it is created, so all cached contracts are dropped together and
 * the next lookup starts an empty dictionary.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Caching;

namespace Obnevio.Forms.SharedServices.CachedDataContractServices
{
    public class UserContractCachedConverter
    {
        /// <summary>
        /// This is the key of the dictionary in MemoryCache.Default, and that cache is
        /// process-wide, so every instance of this class reads and fills the same entry.
        /// </summary>
        private string USER_SNAPSHOT_CONTRACT_CACHE_NAME = "user_snapshot_contracts";
        private static UserContractCachedConverter _instance;
        public UserContractCachedConverter()
        {
        }

        public static UserContractCachedConverter Current { get
            {
                if (_instance == null)
                {
                    _instance = new UserContractCachedConverter();
                }
                return _instance;
            } 
        }

        private ConcurrentDictionary<int, UserDC> GetSnapshotCache()
        {
            ObjectCache cache = MemoryCache.Default;
            ConcurrentDictionary<int, UserDC> snapshotContracts = null;
            // Check cache
            if (cache.Contains(USER_SNAPSHOT_CONTRACT_CACHE_NAME))
            {
                // The as cast yields null when the key holds an object of another type, which
                // sends control into the creation branch below.
                snapshotContracts = cache[USER_SNAPSHOT_CONTRACT_CACHE_NAME] as ConcurrentDictionary<int, UserDC>;
            }

            // Null here means the entry was never made or has expired. The new entry's expiry is
            // absolute, so reading it does not extend its hour.
            if (snapshotContracts == null)
            {
                // Create cache
                snapshotContracts = new ConcurrentDictionary<int, UserDC>();

                // Setup a policy for the cache item
                CacheItemPolicy cacheItemPolicy = new CacheItemPolicy()
                {
                    // Absolute expiration
                    AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(60),
                };

                // Add the item to the cache
                cache.Add(new CacheItem(USER_SNAPSHOT_CONTRACT_CACHE_NAME, snapshotContracts), cacheItemPolicy);
            }

            return snapshotContracts;
        }

        public UserDC GetSnapshotDC(cf_user_snapshot snapshot)
        {
            ConcurrentDictionary<int, UserDC> snapshotContracts = GetSnapshotCache();
               
            if (snapshotContracts.ContainsKey(snapshot.id))
            {
                return snapshotContracts[snapshot.id];
            } else
            {
                // A null user_id makes the comparison below false, so a snapshot with no user, or
                // with a user id of zero or less, is rebuilt on every call. For example, a null
                // user_id gives ID 0 and adds no cache entry.
                var snapshotDC = GenerateSnapshotDC(snapshot);
                // Cache only snapshots of registered users
                if (snapshot.user_id > 0)
                {
                    snapshotContracts[snapshot.id] = snapshotDC;
                }
               
                return snapshotDC;
            }
        }

        /// <summary>
        /// Builds a new contract without using the cache. The display name is the built-in user's
        /// name when GetBuiltInUser returns one, otherwise snapshot.displayname, and username when
        /// that is null or empty. For example, displayname "" with username "u1" gives "u1".
        /// </summary>
        public UserDC GenerateSnapshotDC(cf_user_snapshot snapshot)
        {
            UserDC newSnapshotDC = new UserDC();
            newSnapshotDC.Sid = snapshot.sid;
            var builtInUser = snapshot.user_id == null ? null : BuiltInUsers.GetBuiltInUser((int)snapshot.user_id);
            if (builtInUser != null)
            {
                newSnapshotDC.DisplayName = builtInUser.GetDisplayName();
            }
            else
            {
                newSnapshotDC.DisplayName = snapshot.displayname;
            }
            if (String.IsNullOrEmpty(newSnapshotDC.DisplayName))
            {
                newSnapshotDC.DisplayName = snapshot.username;
            }
            newSnapshotDC.FullName = snapshot.username;
            newSnapshotDC.ID = snapshot.user_id == null ? 0 : (int)snapshot.user_id;
            return newSnapshotDC;
        }

    }

   
}
