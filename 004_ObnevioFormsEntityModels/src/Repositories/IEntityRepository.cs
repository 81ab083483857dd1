/*
 * The members every repository of an aggregate shares: the set, lookups by key with eager loading,
 * adding or updating a row or a whole graph, and deleting by key. The caller commits.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IEntityRepository<T> : IDisposable
    {
        IQueryable<T> All { get; }

        T Find(object id);

        T FindIncluding(object id, params Expression<Func<T, object>>[] includeProperties);

        T FindIncludingOptimized(object id, params Expression<Func<T, object>>[] includeProperties);

        void InsertOrUpdate(T entity);

        void InsertGraph(T entity);

        void Delete(object id);
    }
}
