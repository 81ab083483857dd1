namespace Obnevio.Forms.EntityModels.QueryObjects
{
    using System.Linq;

    /// <summary>
    /// TaskMetricByTaskStatus
    /// </summary>
    public class TaskMetricByTaskStatus
    {
        /// <summary>
        /// The completed tasks
        /// </summary>
        public IQueryable<EntityModels.cf_bp_worker_instance_history> Completed;
    }
}
