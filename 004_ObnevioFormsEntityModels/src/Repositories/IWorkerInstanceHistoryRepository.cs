/*
 * The contract of WorkerInstanceHistoryRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// This contract extends only IDisposable, not IEntityRepository, so it declares its own find,
    /// include, insert and delete members. Callers should dispose it when done.
    /// </summary>
    public interface IWorkerInstanceHistoryRepository : IDisposable
    {
        /// <summary>
        /// Get histories of given worker instance
        /// </summary>
        IEnumerable<cf_bp_worker_instance_history> GetHistoriesByBPWorkerInstance(cf_bp_worker_instances workerInstance);

        /// <summary>
        /// Get the last history in database of given BP worker instance
        /// </summary>
        cf_bp_worker_instance_history GetLastHistoryByBPWorkerInstance(cf_bp_worker_instances workerInstance);

        /// <summary>
        /// Both milestone lookups take the main instance id and a milestone id and return one
        /// history row each, the first or the last.
        /// </summary>
        cf_bp_worker_instance_history GetFirstHistoryInMilestone(int mainInstanceId, int milestoneId);

        cf_bp_worker_instance_history GetLastHistoryInMilestone(int mainInstanceId, int milestoneId);

        cf_bp_worker_instance_history Find(object historyId);

        /// <summary>
        /// The include members accept any number of property-selector expressions through params;
        /// AllIncluding returns IQueryable for further composition.
        /// </summary>
        IQueryable<cf_bp_worker_instance_history> AllIncluding(params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties);

        cf_bp_worker_instance_history FindIncluding(object historyId, params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties);

        cf_bp_worker_instance_history FindIncludingOptimized(object historyId, params Expression<Func<cf_bp_worker_instance_history, object>>[] includeProperties);

        /// <summary>
        /// Four parameters share the UserMetricsParameter type, so passing them in the wrong order
        /// still compiles. The four date bounds are nullable DateTime and may be passed as null.
        /// </summary>
        IEnumerable<cf_v_user_performance> GetUserPerformanceMetrics(int step_id, int limit, int bpid, UserMetricsParameter sortingOrder, UserMetricsParameter skipWeekend, UserMetricsParameter retrieveType, UserMetricsParameter OrderType, DateTime? startDateFrom, DateTime? startDateTo, DateTime? endDateFrom, DateTime? endDateTo, double timeZoneOffset);

        void InsertOrUpdate(cf_bp_worker_instance_history workerInstcHistory);

        /// <summary>
        /// Takes the same single history entity as InsertOrUpdate.
        /// </summary>
        void InsertGraph(cf_bp_worker_instance_history workerInstcHistory);

        /// <summary>
        /// The key is typed as object, as in Find.
        /// </summary>
        void Delete(object historyId);
    }
}
