/*
 * Holds a cached blob for a tenant: a string key, a header, up to five byte array payloads, a
 * persisted flag, a guid, and an optional business process and date range. Instance methods stage
 * adds and removes on the database context. Static helpers count a tenant's entries, remove the
 * oldest and fetch one by key. Together they let a caller cap a tenant's cache by counting entries
 * and then removing the oldest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Represents a stored blob in the Forms database.
    /// </summary>
    public class cf_blobcache : EntityModels.IAggregateRoot
    {
        public string key { get; set; }
        public int tenant_id { get; set; }
        public System.DateTime date_created { get; set; }
        public string header { get; set; }
        public byte[] data1 { get; set; }
        public byte[] data2 { get; set; }
        public byte[] data3 { get; set; }
        public byte[] data4 { get; set; }
        public byte[] data5 { get; set; }
        public bool persisted { get; set;}
        public Guid guid { get; set; }
        public Nullable<int> bp_id { get; set; }
        public Nullable<DateRangeType> date_range { get; set; }
    
        /// <summary>
        /// Gets or sets the <see cref="EntityModels.cf_tenants"/> for this blob cache object.
        /// </summary>
        /// <value>
        /// The <see cref="EntityModels.cf_tenants"/> object for the tenant this cache object belongs to.
        /// </value>
        public virtual cf_tenants tenant
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the <see cref="EntityModels.cf_business_processes"/> for this blob cache object.
        /// </summary>
        /// <value>
        /// The <see cref="EntityModels.cf_business_processes"/> object for the business process this cache object belongs to.
        /// </value>
        public virtual cf_business_processes cf_business_processes
        {
            get;
            set;
        }


        /// <summary>
        /// Adds this blob cache object to the DB context.
        /// </summary>
        /// <param name="appContext">The app context.</param>
        public void Add(IEntityContext appContext)
        {
            // Gets the context from appContext.GetPersistenceContext() directly rather than
            // through EntityModelHelper, as the other methods here do, then delegates to _Add.
            IFormsEntities _db = appContext.GetPersistenceContext();
            _Add(_db);
        }


        /// <summary>
        /// Lets callers that already hold an IFormsEntities stage the insert without resolving a
        /// context again.
        /// </summary>
        internal void _Add(IFormsEntities _db)
        {
            _db.cf_blobcache.Add(this);
        }


        /// <summary>
        /// Deletes this blob cache object from the DB context.
        /// </summary>
        /// <param name="appContext">The app context.</param>
        public void Remove(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Marks this entry for deletion on the resolved context; the row is removed only when
            // that context saves.
            _db.cf_blobcache.Remove(this);
        }

        /// <summary>
        /// Gets the current number of BLOB caches available for a specified tenant.
        /// </summary>
        /// <param name="appContext">The app context.</param>
        /// <param name="tenant_id">The tenant identifier.</param>
        /// <returns>The number of BLOB caches available to the specified tenant</returns>
        public static int GetCountofCachedElements(IEntityContext appContext, int tenant_id)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Count runs in the database, so it sees saved rows only. Entries added or removed on
            // the context but not yet saved do not change the number.
            return _db.cf_blobcache.Where(i => i.tenant_id == tenant_id).Count();
        }

        /// <summary>
        /// Deletes the oldest cached element for a specified tenant.
        /// </summary>
        /// <param name="appContext">The app context.</param>
        /// <param name="tenant_id">The tenant identifier.</param>
        public static void RemoveOldestElement(IEntityContext appContext, int tenant_id)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Ascending date_created followed by FirstOrDefault picks the earliest-created entry:
            // entries created at 09:00 and 10:00 give the 09:00 one. The database decides between
            // equal timestamps. Because this reads saved rows, repeated calls before a save find
            // the same entry again.
            cf_blobcache candidate = _db.cf_blobcache.Where(i => i.tenant_id == tenant_id).OrderBy(i => i.date_created).FirstOrDefault();
            // A tenant with no cached entries makes this call a no-op.
            if (candidate != null)
            {
                candidate.Remove(appContext);
            }
        }

        /// <summary>
        /// Gets the cache by unique identifier.
        /// </summary>
        /// <param name="appContext">The app context.</param>
        /// <param name="unique_id">The unique identifier.</param>
        /// <returns>The BLOB cache for the specified element.</returns>
        public static cf_blobcache GetCacheById(IEntityContext appContext, string unique_id)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Matches on key, not guid, and returns null when no entry has that key.
            return _db.cf_blobcache.Where(p => p.key == unique_id).FirstOrDefault();
        }
    }
}
