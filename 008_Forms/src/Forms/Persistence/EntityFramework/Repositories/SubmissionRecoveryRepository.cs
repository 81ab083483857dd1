using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class SubmissionRecoveryRepository : ISubmissionRecoveryRepository
    {
        private readonly IFormsEntities _dbContext;

        public SubmissionRecoveryRepository(IEntityContext _context)
        {
            if (_context == null)
            {
                throw new ArgumentNullException("_context");
            }

            _dbContext = _context.GetPersistenceContext();

            if (_dbContext == null)
            {
                throw new ArgumentNullException("_dbContext");
            }
        }

        /// <summary>
        /// Delete a submission_recovery object on its primary key
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        public void Delete(object id)
        {
            submission_recovery objectToBeDeleted = Find(id);
            if (objectToBeDeleted != null)
            {
                _dbContext.submission_recovery.Remove(objectToBeDeleted);
                _dbContext.SaveChanges();
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Find a submission_recovery references by primary key
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <returns>the submission_recovery object</returns>
        public submission_recovery Find(object id)
        {
            return _dbContext.submission_recovery.FirstOrDefault(item => item.id == (int)id);
        }

        /// <summary>
        /// Find a submission_recovery references by primary key and include referencing preferences
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <param name="includeProperties">the submission_recovery's referencing attributes to be included along with the submission_recovery object</param>
        /// <returns></returns>
        public submission_recovery FindIncluding(object id, params System.Linq.Expressions.Expression<Func<submission_recovery, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(item => item.id == (int)id).SingleOrDefault();
        }

        /// <summary>
        /// Find a submission_recovery references by primary key and include referencing preferences
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <param name="includeProperties">the submission_recovery's referencing attributes to be included along with the submission_recovery object</param>
        /// <returns></returns>
        public submission_recovery FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<submission_recovery, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(item => item.id == (int)id).SingleOrDefault();
        }

        /// <summary>
        /// Insert a submission_recovery with all its children
        /// </summary>
        /// <param name="entity">the submission_recovery object to be added</param>
        public void InsertGraph(submission_recovery entity)
        {
            _dbContext.submission_recovery.Add(entity);
        }

        public void InsertOrUpdate(submission_recovery entity)
        {
            entity.date_saved = DateTime.UtcNow;
            if (entity.id == default(int))
            {
                _dbContext.Entry(entity).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(entity).State = EntityState.Modified;
            }

            _dbContext.SaveChanges();
        }

        public void InsertOrUpdate(RoutingRequestParameters request)
        {
            submission_recovery entity = new submission_recovery(request);
            this.InsertOrUpdate(entity);
        }

        public IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPair()
        {
            var query = _dbContext.AllIncluding<submission_recovery>();
            return query.Select(item => new { item.id, item.unique_id })
                .ToList()
                .Select(sr => new KeyValuePair<Guid, int>(sr.unique_id.Value, sr.id));
        }

        public IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPairAfter(DateTime time)
        {
            var query = _dbContext.AllIncluding<submission_recovery>().Where(item => item.date_saved >= time);
            return query.Select(item => new { item.id, item.unique_id })
                .ToList()
                .Select(sr => new KeyValuePair<Guid, int>(sr.unique_id.Value, sr.id));
        }

        public submission_recovery FindByUniqueId(Guid uniqueId)
        {
            return _dbContext.submission_recovery.FirstOrDefault(item => (item.unique_id == uniqueId));
        }

        public void DeleteByUniqueId(Guid uniqueId)
        {
            submission_recovery objectToBeDeleted = FindByUniqueId(uniqueId);
            if (objectToBeDeleted != null)
            {
                _dbContext.submission_recovery.Remove(objectToBeDeleted);
                _dbContext.SaveChanges();
            }
        }
    }
}
