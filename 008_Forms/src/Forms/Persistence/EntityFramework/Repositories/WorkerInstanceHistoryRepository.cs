/*
 * Reads and writes worker-instance history rows through an Entity Framework context that it gets
 * from an IEntityContext. Lookups find history for a worker instance's current process and step,
 * or the first or last row within a milestone of a main instance. For milestone lookups, the main
 * instance's process id is read first and then used in the history filter. Writes only set entity
 * states or attach entities on the shared context, so nothing reaches the database until that
 * context is saved elsewhere.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels.Repositories;
using System.Data.Entity;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class WorkerInstanceHistoryRepository : IWorkerInstanceHistoryRepository
    {
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// Throws ArgumentNullException when appContext is null, and ArgumentException when it
        /// returns no persistence context. Every later call therefore works with a non-null
        /// context.
        /// </summary>
        public WorkerInstanceHistoryRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Get histories of given worker instance
        /// </summary>
        public IEnumerable<cf_bp_worker_instance_history> GetHistoriesByBPWorkerInstance(cf_bp_worker_instances workerInstance)
        {
            // Matches the instance id together with the instance's current process and step, so
            // history from earlier steps is left out. workerInstance must not be null. Callers
            // that may pass null go through GetLastHistoryByBPWorkerInstance, which checks first.
            return _dbContext.cf_bp_worker_instance_history
                .Where(h => h.instance_id == workerInstance.instance_id
                && h.process_id == workerInstance.current_process_id
                && h.step_id == workerInstance.current_step_id);
        }

        /// <summary>
        /// Get the last history in database of given BP worker instance
        /// </summary>
        public cf_bp_worker_instance_history GetLastHistoryByBPWorkerInstance(cf_bp_worker_instances workerInstance)
        {
            if (workerInstance == null) { return null;  }
            var bpWorkerInstanceHistories = GetHistoriesByBPWorkerInstance(workerInstance);
            // The result is typed IEnumerable, so Count() runs one query and the OrderBy/Last
            // below runs a second query. It loads every matching row and sorts them in memory; the
            // highest history_id counts as the last.
            if(bpWorkerInstanceHistories.Count() == 0){ return null; }
            return bpWorkerInstanceHistories.OrderBy(h => h.history_id).Last();
        }

        public cf_bp_worker_instance_history GetFirstHistoryInMilestone(int mainInstanceId, int milestoneId)
        {
            // Loads the main instance only to read its process_id. If no main instance has that
            // id, the method returns null without querying history.
            cf_bp_main_instances mInstance = _dbContext.cf_bp_main_instances.Find(mainInstanceId);
            if (mInstance != null )
            {
                // Ascending history_id with FirstOrDefault gives the earliest matching row.
                // GetLastHistoryInMilestone uses the same filter with descending order to get the
                // latest.
                return _dbContext.cf_bp_worker_instance_history
                    .OrderBy(h => h.history_id)
                    .FirstOrDefault(wih => wih.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == mainInstanceId 
                            && wih.process_id == mInstance.process_id
                            && wih.cf_bp_steps.cf_bp_milestones.milestone_id == milestoneId);
            }
            return null;
            
        }

        public cf_bp_worker_instance_history GetLastHistoryInMilestone(int mainInstanceId, int milestoneId)
        {

            cf_bp_main_instances mInstance = _dbContext.cf_bp_main_instances.Find(mainInstanceId);
            if (mInstance != null)
            {
                return _dbContext.cf_bp_worker_instance_history
                    .Where(wih => wih.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == mainInstanceId 
                                && wih.process_id == mInstance.process_id
                                && wih.cf_bp_steps.cf_bp_milestones.milestone_id == milestoneId)
                   .OrderByDescending(h => h.history_id)
                   .FirstOrDefault();
            }
            return null;
        }

        public cf_bp_worker_instance_history Find(object historyId)
        {
            // historyId must be a boxed int, because the cast throws for any other type. Returns
            // null when no row matches.
            return _dbContext.cf_bp_worker_instance_history
                .FirstOrDefault(i => i.history_id == (int)historyId);
        }

        public IQueryable<cf_bp_worker_instance_history> AllIncluding(params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties)
        {
            // Each expression adds one Include to the query. An empty array returns the plain set
            // with no eager loading.
            IQueryable<cf_bp_worker_instance_history> query = _dbContext.cf_bp_worker_instance_history;
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }
            return query;
        }

        public cf_bp_worker_instance_history FindIncluding(object historyId, params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties)
        {
            // Calls the context's own AllIncluding, not the method above. SingleOrDefault throws
            // if more than one row has this id.
            return _dbContext.AllIncluding(includeProperties).Where(i => i.history_id == (int)historyId).SingleOrDefault();
        }

        public cf_bp_worker_instance_history FindIncludingOptimized(object historyId, params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(i => i.history_id == (int)historyId).SingleOrDefault();
        }


        public IEnumerable<cf_v_user_performance> GetUserPerformanceMetrics(int step_id, int limit, int bpid, UserMetricsParameter sortingOrder, UserMetricsParameter skipWeekend, UserMetricsParameter retrieveType, UserMetricsParameter OrderType, 
            DateTime? startDateFrom, DateTime? startDateTo, DateTime? endDateFrom, DateTime? endDateTo, double timeZoneOffset)
        {
            return _dbContext.GetUserPerformanceMetrics(step_id, limit, bpid, sortingOrder, skipWeekend, retrieveType, OrderType, startDateFrom, startDateTo, endDateFrom, endDateTo, timeZoneOffset).AsEnumerable();
        }

        public void InsertOrUpdate(cf_bp_worker_instance_history workerInstcHistory)
        {
            // A history_id of 0 is taken to mean a new row, so the entity is marked Added. Any
            // other value marks the whole entity Modified, so all its columns are written on save.
            if (workerInstcHistory.history_id == default(int))
            {
                _dbContext.Entry(workerInstcHistory).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(workerInstcHistory).State = EntityState.Modified;
            }
        }
        public void InsertGraph(cf_bp_worker_instance_history workerInstcHistory)
        {
            // Add also marks reachable untracked related entities as Added, which is how a whole
            // graph is inserted.
            _dbContext.cf_bp_worker_instance_history.Add(workerInstcHistory);
        }
        public void Delete(object historyId)
        {
            var histories = Find(historyId);
            _dbContext.cf_bp_worker_instance_history.Remove(histories);
        }

        /// <summary>
        /// Does nothing. The context comes from IEntityContext and is not disposed here.
        /// </summary>
        public void Dispose() { }
    }
}
