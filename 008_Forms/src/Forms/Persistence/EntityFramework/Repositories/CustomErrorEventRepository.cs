/*
 * Manages custom error definitions per bp_id through a shared context obtained from an
 * IEntityContext, which it neither saves nor disposes. New errors get an error_id numbered within
 * their bp_id. Deletion is soft: Delete(bp_id, error_id) sets is_deleted, and the lookups skip
 * rows so marked, while Delete(object) is not supported.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class CustomErrorEventRepository : ICustomErrorEventRepository
    {
        private readonly IFormsEntities _dbContext;

        public CustomErrorEventRepository(IEntityContext appContext)
        {
            if (appContext is null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext is null)
            {
                throw new ArgumentException();
            }
        }

        public cf_bp_custom_errors Find(object o)
        {
            return _dbContext.cf_bp_custom_errors.FirstOrDefault(e => e.error_id == (int)o);
        }

        public cf_bp_custom_errors FindIncluding(object o, params Expression<Func<cf_bp_custom_errors, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncluding(includeProperties);
            return query.Where(e => e.error_id == (int)o).SingleOrDefault();
        }

        public cf_bp_custom_errors FindIncludingOptimized(object o, params Expression<Func<cf_bp_custom_errors, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncludingOptimized(includeProperties);
            return query.Where(e => e.error_id == (int)o).SingleOrDefault();
        }

        public void InsertGraph(cf_bp_custom_errors e)
        {
            // Casting to int? makes Max return null instead of throwing when the bp_id has no rows
            // yet, so numbering starts at 1.
            var maxErrorId = _dbContext.cf_bp_custom_errors.Where(c_e => c_e.bp_id == e.bp_id).Max(c_e => (int?)c_e.error_id);
            // Local holds entities the context tracks, including ones added but not yet saved, so
            // several inserts before one save get distinct ids. Example: a stored maximum of 5
            // with nothing of that bp_id tracked gives 6; a second insert before saving counts the
            // first in Local and gets 7.
            var errorsCount = _dbContext.cf_bp_custom_errors.Local.Where(c_e => c_e.bp_id == e.bp_id).Count();
            e.error_id = (maxErrorId.HasValue) ? maxErrorId.Value + errorsCount + 1 : errorsCount + 1;
            _dbContext.cf_bp_custom_errors.Add(e);
        }

        public void InsertOrUpdate(cf_bp_custom_errors e)
        {
            // An error_id of 0 is taken as new and added without renumbering; numbering of new
            // errors happens only in InsertGraph.
            if (e.error_id == 0)
            {
                _dbContext.Entry(e).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(e).State = System.Data.Entity.EntityState.Modified;
            }
        }

        public void Dispose()
        {
            // do nothing, since context persists throughout lifetime of CustomErrorEventRepository()
        }

        public void Delete(object id)
        {
            throw new NotSupportedException();
        }

        public IQueryable<cf_bp_custom_errors> GetErrorsByBpId(int bp_id)
        {
            return _dbContext.cf_bp_custom_errors.Where(e => (e.bp_id == bp_id) && (e.is_deleted == false));
        }

        public void Delete(int bp_id, int error_id)
        {
            // Errors already marked deleted are not found, so deleting twice does nothing.
            var value = GetErrorByBpIdAndErrorId(bp_id, error_id);
            if (value != null)
            {
                // Only the flag changes; the row stays and is written when the shared context is
                // saved.
                value.is_deleted = true;
            }
        }

        public cf_bp_custom_errors GetErrorByBpIdAndErrorId(int bp_id, int errorId)
        {
            return _dbContext.cf_bp_custom_errors.Where(e => (e.bp_id == bp_id) && (e.error_id == errorId) && (e.is_deleted == false)).FirstOrDefault();
        }

        public cf_bp_custom_errors GetErrorByBpIdAndName(int bp_id, string name)
        {
            var errorsByBpId = _dbContext.cf_bp_custom_errors.Where(e => (e.bp_id == bp_id) && (e.is_deleted == false));
            // Returns null when the bp_id has no undeleted errors.
            if (errorsByBpId.Count() > 0)
            {
                // The rows are loaded first, so the case-insensitive, invariant-culture name match
                // runs in .NET on the list rather than in the database query.
                return errorsByBpId.ToList().Where(e => string.Equals(e.error_name, name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            }

            return null;
        }
    }
}
