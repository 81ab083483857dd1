namespace Obnevio.Forms.EntityModels
{
    using Obnevio.Forms.CommonUtils.Exceptions;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public partial class cf_bp_worker_instnc_to_resume
    {
        /// <summary>
        /// Locks a task for the caller that resumes it: one conditional update moves the task to In_Progress,
        /// so of two callers at once only one gets the lock. Returns false, with a null task, when no task has
        /// the id; throws AlreadyClaimed when another caller holds the lock, or when mustBeOwner is set and the
        /// task is owned by another user than userId. The task is read back with the preloading asked for.
        /// </summary>
        public static bool TryClaimWorkerInstanceToResume(IEntityContext appContext, string resumeId, int? userId, out cf_bp_worker_instnc_to_resume resume,
            InstanceToResumePreLoading preLoading = InstanceToResumePreLoading.None, bool mustBeOwner = false)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            IQueryable<cf_bp_worker_instnc_to_resume> query = db.cf_bp_worker_instnc_to_resume;
            if (preLoading != InstanceToResumePreLoading.None)
            {
                query = query.Include("cf_bp_worker_instances");
            }
            if (preLoading == InstanceToResumePreLoading.WithInstanceAndWorkerInstance || preLoading == InstanceToResumePreLoading.BPLevelDetail)
            {
                query = query.Include("cf_bp_worker_instances.cf_bp_main_instances");
            }
            if (preLoading == InstanceToResumePreLoading.BPLevelDetail)
            {
                query = query.Include("cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes");
            }
            resume = query.FirstOrDefault(r => r.resume_id == resumeId);
            if (resume == null)
            {
                return false;
            }
            if (mustBeOwner && userId != null && resume.task_owner_snapshot != null && resume.task_owner_snapshot.user_id != userId)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AlreadyClaimed);
            }
            int locked = db.Database.ExecuteSqlCommand("UPDATE cf_bp_worker_instnc_to_resume SET status = @p0 WHERE resume_id = @p1 AND status <> @p0",
                (int)WorkerInstanceToResumeStatus.In_Progress, resumeId);
            db.Entry(resume).Reload();
            if (locked == 0)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AlreadyClaimed);
            }
            return true;
        }

        /// <summary>
        /// Releases the lock of TryClaimWorkerInstanceToResume: a locked task goes back to New, or to Claimed when
        /// it has an owner. False when the task is not locked.
        /// </summary>
        public static bool TryUnlockWorkerInstanceToResume(IEntityContext appContext, string resumeId)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            int unlocked = db.Database.ExecuteSqlCommand("UPDATE cf_bp_worker_instnc_to_resume SET status = CASE WHEN owner_snapshot_id IS NULL THEN @p0 ELSE @p1 END WHERE resume_id = @p2 AND status = @p3",
                (int)WorkerInstanceToResumeStatus.New, (int)WorkerInstanceToResumeStatus.Claimed, resumeId, (int)WorkerInstanceToResumeStatus.In_Progress);
            var tracked = db.cf_bp_worker_instnc_to_resume.Local.FirstOrDefault(r => r.resume_id == resumeId);
            if (tracked != null)
            {
                db.Entry(tracked).Reload();
            }
            return unlocked > 0;
        }

        /// <summary>
        /// The open tasks of a process step take the step's new form.
        /// </summary>
        public static void UpdateForm(IEntityContext appContext, int processId, int stepId, int formId, System.Guid formUniqueId, string formName)
        {
            var tasks = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instnc_to_resume
                .Where(r => r.step_id == stepId && r.cf_bp_worker_instances.current_process_id == processId).ToList();
            foreach (var task in tasks.Where(t => !ClosedStatuses.Contains(t.status)))
            {
                task.UpdateForm(formId, formUniqueId, formName);
            }
        }

        /// <summary>
        /// The task keeps only the form id; the form's unique id and name are not stored on it.
        /// </summary>
        public void UpdateForm(int formId, System.Guid formUniqueId, string formName)
        {
            this.form_id = formId;
        }
        /// <summary>
        /// Gives the task its approvers and records, for each, a closed history entry of the given status aimed at the
        /// approver (its user, or its team alone), numbered on from the entry just completed. Returns those entries.
        /// </summary>
        public List<cf_bp_worker_instance_history> AddApproversAndHistory(cf_bp_worker_instance_history completedHistory, IEnumerable<cf_bp_instance_approvers> approvers,
            RoutingHistoryStatus status = RoutingHistoryStatus.Assigned)
        {
            var histories = new List<cf_bp_worker_instance_history>();
            int historyId = completedHistory?.history_id ?? 0;
            foreach (var approver in approvers)
            {
                this.cf_bp_instance_approvers.Add(approver);
                var history = this.cf_bp_worker_instances.AddNewHistory(status, approver.team, completedHistory?.actor_snapshot, "", this, ++historyId);
                history.task_target_snapshot = approver.cf_user_snapshot;
                history.finish_date = history.start_date;
                histories.Add(history);
            }
            return histories;
        }

        /// <summary>
        /// A task that nobody owns and that has one approver, a user, goes to that user (status Claimed, as an owned
        /// task). Returns whether it was assigned.
        /// </summary>
        public bool TryAutoAssignTask()
        {
            if (this.task_owner_snapshot != null || this.cf_bp_instance_approvers.Count != 1 || this.cf_bp_instance_approvers.First().cf_user_snapshot == null)
            {
                return false;
            }
            this.task_owner_snapshot = this.cf_bp_instance_approvers.First().cf_user_snapshot;
            this.status = WorkerInstanceToResumeStatus.Claimed;
            return true;
        }
    }
}
