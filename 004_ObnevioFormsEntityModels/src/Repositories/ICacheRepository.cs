/*
 * The contract of CacheRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ICacheRepository : IEntityRepository<cf_blobcache>
    {
        /// <summary>
        /// Keys a row by a string, while the inherited Find takes an object id.
        /// </summary>
        cf_blobcache FindByUniqueKey(string id);

        /// <summary>
        /// Returns an IQueryable, so callers can narrow or count the rows before the query is
        /// enumerated.
        /// </summary>
        IQueryable<cf_blobcache> FindByBpId(int bpid);

        void DeleteByUniqueKey(string id);

        int GetCachedElementsPerTenant(int tenantId);

        void DeleteOldestElement(int tenantId);
    }
}
