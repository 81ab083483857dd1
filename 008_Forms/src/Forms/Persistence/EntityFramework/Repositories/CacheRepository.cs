/*
 * Stores cached blobs in the cf_blobcache table through a context that this repository creates and
 * owns, which is why Dispose disposes it. Entries are looked up by guid, by a key string or by
 * bp_id. Each write method calls SaveChanges straight away rather than leaving changes pending.
 * Per-tenant counting and oldest-entry deletion consider only entries whose persisted flag is
 * false.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class CacheRepository : ICacheRepository
    {
        private readonly IFormsEntities _dbContext;

        public CacheRepository()
        {
            // Created here rather than passed in, so each instance has its own change tracking.
            _dbContext = new CymeTixEntities();
        }

        public IQueryable<cf_blobcache> All => _dbContext.cf_blobcache;

        // Finds the first record in the db with the given id
        public cf_blobcache Find(object id)
        {
            return _dbContext.cf_blobcache.FirstOrDefault(i => i.guid == (Guid)id);
        }

        // Finds the first record in the db with the given key
        public cf_blobcache FindByUniqueKey(string id)
        {
            Expression<Func<cf_blobcache, bool>> w = (c => c.key == id);

            return FindByWhere(w);
        }

        /// <summary>
        /// The optional ordering o decides which of several matches comes first; without it, the
        /// first match is whatever the database returns.
        /// </summary>
        private cf_blobcache FindByWhere(Expression<Func<cf_blobcache, bool>> w, Expression<Func<cf_blobcache, object>> o = null)
        {
            if (o == null)
            {
                return _dbContext.cf_blobcache.Where(w).FirstOrDefault();
            }
            else
            {
                return _dbContext.cf_blobcache.Where(w).OrderBy(o).FirstOrDefault();
            }
        }

        public cf_blobcache FindIncluding(object formId, params Expression<Func<cf_blobcache, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncluding(includeProperties);
            // formId must hold a boxed Guid; SingleOrDefault throws if several rows share the
            // guid.
            return query.SingleOrDefault(i => i.guid == (Guid)formId);
        }

        public cf_blobcache FindIncludingOptimized(object formId, params Expression<Func<cf_blobcache, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncludingOptimized(includeProperties);
            return query.SingleOrDefault(i => i.guid == (Guid)formId);
        }

        public IQueryable<cf_blobcache> FindByBpId(int bpid)
        {
            return _dbContext.cf_blobcache.Where(c => c.bp_id == bpid);
        }

        public void InsertOrUpdate(cf_blobcache cache)
        {
            // An empty guid marks a new entry, so it is added; any other guid is marked Modified
            // and all its columns are written.
            if (cache.guid == default(Guid))
            {
                _dbContext.Entry(cache).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(cache).State = System.Data.Entity.EntityState.Modified;
            }
            _dbContext.SaveChanges();
        }

        public void InsertGraph(cf_blobcache formGraph)
        {
            _dbContext.cf_blobcache.Add(formGraph);
            _dbContext.SaveChanges();
        }

        public void Delete(object id)
        {
            var value = Find(id);
            _dbContext.cf_blobcache.Remove(value);
            _dbContext.SaveChanges();
        }

        public void DeleteByUniqueKey(string id)
        {
            var value = FindByUniqueKey(id);
            _dbContext.cf_blobcache.Remove(value);
            _dbContext.SaveChanges();
        }

        public int GetCachedElementsPerTenant(int tenantId)
        {
            // Entries with persisted set to true are not counted.
            return _dbContext.cf_blobcache.Where(i => (i.tenant_id == tenantId) && (i.persisted == false)).Count();
        }

        public void DeleteOldestElement(int tenantId)
        {
            // Picks the earliest date_created among the tenant's non-persisted entries; if the
            // tenant has none, nothing is removed or saved.
            var itemToBeDeleted = _dbContext.cf_blobcache.Where(c => (c.tenant_id == tenantId) && (c.persisted == false)).OrderBy(c => c.date_created).FirstOrDefault();
            if (itemToBeDeleted != null)
            {
                _dbContext.cf_blobcache.Remove(itemToBeDeleted);
                _dbContext.SaveChanges();
            }
        }

        public void Dispose()
        {
            // Ends the context this instance created.
            _dbContext.Dispose();
        }
    }
}
