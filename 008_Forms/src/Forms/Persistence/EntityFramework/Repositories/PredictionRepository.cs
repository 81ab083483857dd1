/*
 * A data-access layer for prediction engines and per-process prediction options, working against
 * the entity context returned by the supplied IEntityContext. Lookups query that context directly.
 * Inserts, updates and removals only stage changes in it, and nothing here calls SaveChanges, so
 * the caller must save the context for the changes to reach the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class PredictionRepository : IPredictionRepository
    {

        /// <summary>
        /// Set once in the constructor, which rejects a null value, so every method can use it
        /// without checking.
        /// </summary>
        readonly IFormsEntities _dbContext;

        public PredictionRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }
        /// <summary>
        /// Does nothing when no engine has this id; otherwise the engine is marked for removal and
        /// deleted when the context is saved.
        /// </summary>
        public void Delete(object id)
        {
            
            prediction_engines prediction_engines = this.Find(id);
            if (prediction_engines == null)
            {
                return;
            }
            _dbContext.prediction_engines.Remove(prediction_engines);
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// The id must be a boxed Guid, because it is cast to Guid inside the query.
        /// </summary>
        public prediction_engines Find(object id)
        {
            return _dbContext.prediction_engines.FirstOrDefault(e => e.id == (Guid)id);
        }

        /// <summary>
        /// SingleOrDefault throws if more than one engine has the id; it returns null when none
        /// does.
        /// </summary>
        public prediction_engines FindIncluding(object o, params Expression<Func<prediction_engines, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(e => e.id == (Guid)o).SingleOrDefault();
        }

        public prediction_engines FindIncludingOptimized(object o, params Expression<Func<prediction_engines, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(e => e.id == (Guid)o).SingleOrDefault();
        }

        public void InsertGraph(prediction_engines engine)
        {
            _dbContext.prediction_engines.Add(engine);
        }

        /// <summary>
        /// An id still at its default value marks a new engine, which is attached as Added; any
        /// other id is attached as Modified, so all of its columns are written on save.
        /// </summary>
        public void InsertOrUpdate(prediction_engines engine)
        {
            if (engine.id == default(Guid))
            {
                _dbContext.Entry(engine).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(engine).State = EntityState.Modified;
            }
        }

        /// <summary>
        /// Returns an empty sequence instead of null when the engine is missing, so callers can
        /// enumerate the result without a null check.
        /// </summary>
        public IEnumerable<prediction_engine_security> GetSecurity(Guid engineId)
        {
            var engine = Find(engineId);
            return engine == null ? Enumerable.Empty<prediction_engine_security>() : engine.prediction_engine_security;
        }

        public void CreatePredictionOptions(int bpId)
        {
            // The options row is added only if none exists for this process in the database, with
            // predictions enabled and weekends excluded by default.
            if (!_dbContext.prediction_options.Any(p => p.bp_id == bpId))
            {
                var options = new prediction_options()
                {
                    bp_id = bpId,
                    enable_predictions = true,
                    exclude_weekends = true
                };
                _dbContext.prediction_options.Add(options);
            }
        }

        public bool IsPredictionEnabledForProc(int bpId)
        {
            // Returns false both when the process has no options row and when its row has
            // predictions disabled.
            return _dbContext.prediction_options.Any(p => p.bp_id == bpId && p.enable_predictions);
        }
    }
}
