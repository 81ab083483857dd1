/*
 * Stores workflow callback recovery records, each with an int id and a Guid unique_id, through a
 * persistence context fetched once in the constructor. Unlike the other repositories, each insert,
 * update or delete here saves the context at once, which also writes any other changes pending on
 * that shared context. The pair methods return unique_id to id mappings, either for all records or
 * for those saved since a given time.
 */
using System;
using System.Linq;
using Obnevio.Forms.EntityModels;
using System.Data.Entity;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class WorkflowRecoveryRepository : IWorkflowRecoveryRepository
    {
        readonly IFormsEntities _dbContext;

        public WorkflowRecoveryRepository(IEntityContext _context)
        {
            // Both a null context and a null persistence context raise ArgumentNullException.
            if (_context == null)
            {
                throw new ArgumentNullException(@"_context");
            }
            _dbContext = _context.GetPersistenceContext();
            if(_dbContext == null)
            {
                throw new ArgumentNullException(@"_dbContext");
            }
        }
        
        public void Delete(object id)
        {
            var toDelete = Find(id);
            // An unknown id is skipped without saving, so deleting the same id twice does nothing
            // the second time.
            if (toDelete != null)
            {
                _dbContext.wfcallback_recovery.Remove(toDelete);
                _dbContext.SaveChanges();
            }
        }

        public void Dispose()
        {
        }

        public wfcallback_recovery Find(object id)
        {
            return _dbContext.wfcallback_recovery.FirstOrDefault(item => item.id == (int)id);
        }

        public wfcallback_recovery FindIncluding(object id, params System.Linq.Expressions.Expression<Func<wfcallback_recovery, object>>[] includeProperties)
        {
            wfcallback_recovery found = _dbContext.AllIncluding(includeProperties)
                .Where(item => item.id == (int)id)
                .SingleOrDefault();
            return found;
        }

        public wfcallback_recovery FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<wfcallback_recovery, object>>[] includeProperties)
        {
            wfcallback_recovery found = _dbContext.AllIncludingOptimized(includeProperties)
                .Where(item => item.id == (int)id)
                .SingleOrDefault();
            return found;
        }

        public void InsertGraph(wfcallback_recovery entity)
        {
            _dbContext.wfcallback_recovery.Add(entity);
            _dbContext.SaveChanges();
        }

        public void InsertOrUpdate(wfcallback_recovery entity)
        {
            // date_saved is restamped in UTC on every insert or update, and
            // GetAllSubmissionPairAfter filters on it; InsertGraph does not set it.
            entity.date_saved = DateTime.UtcNow;
            // An id of 0 adds a new record; any other id attaches it as Modified, so the whole row
            // is written.
            if (entity.id == default(int))
            {
                // New entity
                _dbContext.Entry(entity).State = EntityState.Added;
            }
            else
            {
                // Existing entity
                _dbContext.Entry(entity).State = EntityState.Modified;
            }
            _dbContext.SaveChanges();
        }

        public wfcallback_recovery FindByUniqueId(Guid uniqueId)
        {
            return _dbContext.wfcallback_recovery.FirstOrDefault(item => item.unique_id == uniqueId);
        }

        public void DeleteByUniqueId(Guid uniqueId)
        {
            // Lookup by the Guid instead of the int id; an unknown Guid is skipped without saving.
            var toDelete = FindByUniqueId(uniqueId);
            if (toDelete != null)
            {
                _dbContext.wfcallback_recovery.Remove(toDelete);
                _dbContext.SaveChanges();
            }
        }

        public IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPair()
        {
            // Only id and unique_id are selected in the database query; ToList runs it, and the
            // KeyValuePair is built in memory because LINQ to Entities translates only
            // parameterless constructors. Each record needs a unique_id, since Value throws on a
            // null one.
            return _dbContext.AllIncluding<wfcallback_recovery>()
                .Select(sr => new { sr.id, sr.unique_id })
                .ToList()
                .Select(sr => new KeyValuePair<Guid, int>(sr.unique_id.Value, sr.id));
        }

        public IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPairAfter(DateTime time)
        {
            // The bound is inclusive and is compared with the UTC stamps set by InsertOrUpdate, so
            // time should be UTC too; e.g. a record saved exactly at time is included.
            return _dbContext.AllIncluding<wfcallback_recovery>()
                .Where(item => item.date_saved >= time)
                .Select(sr => new { sr.id, sr.unique_id })
                .ToList()
                .Select(sr => new KeyValuePair<Guid, int>(sr.unique_id.Value, sr.id));
        }
    }
}
