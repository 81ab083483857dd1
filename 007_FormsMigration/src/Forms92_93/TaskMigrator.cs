/*
 * Finds resume records in the StartedWaiting status that have exactly one approver, makes that
 * approver's user snapshot the task owner and sets the status to StartedUnclaimed. All changes are
 * saved by one commit at the end.
 */
using Obnevio.Forms.EntityModels;
using System.Data.Entity;
using System.Linq;

namespace FormsMigration.Forms92_93
{
    public class TaskMigrator
    {
        private IEntityContext _appContext;
        private FormsEntities _dbContext;

        public TaskMigrator(IEntityContext context)
        {
            _appContext = context;
            _dbContext = _appContext.GetPersistenceContext() as FormsEntities;
        }

        public void ClaimSingleApproverTasks()
        {
            var singleApprovedTasks = _dbContext.cf_bp_worker_instnc_to_resume
                .Where(wr => wr.status == WorkerInstanceToResumeStatus.StartedWaiting && wr.cf_bp_instance_approvers.Count == 1)
                .Include(f => f.cf_bp_instance_approvers.Select(e => e.cf_user_snapshot));
            foreach (var task in singleApprovedTasks)
            {
                // The Count == 1 filter ensures FirstOrDefault returns an approver here.
                task.task_owner_snapshot = task.cf_bp_instance_approvers.FirstOrDefault().cf_user_snapshot;

                task.status = WorkerInstanceToResumeStatus.StartedUnclaimed;
            }

            _appContext.Commit();
        }
    }
}
