/*
 * A task waiting to be resumed on one branch at one step, with its owner, team, approvers,
 * triggers and submissions, and lookups by resume id or by branch. ClosedStatuses is the single
 * list of final statuses. The open-task lookup here and UpdateForm both skip any task whose status
 * is in it, so a status added there becomes closed for both.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq.Expressions;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_bp_worker_instnc_to_resume : IAggregateRoot
    {
        public cf_bp_worker_instnc_to_resume()
        {
            // The sets start empty so that approvers can be added to a new task and counted at
            // once, as AddApproversAndHistory and TryAutoAssignTask do.
            this.cf_bp_instance_approvers = new HashSet<cf_bp_instance_approvers>();
            this.cf_bp_triggers = new HashSet<cf_bp_triggers>();
            this.cf_submissions = new HashSet<cf_submissions>();
        }

        public DateTime? assign_date { get; set; }
        public virtual ICollection<cf_bp_instance_approvers> cf_bp_instance_approvers { get; set; }
        public virtual ICollection<cf_bp_triggers> cf_bp_triggers { get; set; }
        public virtual cf_bp_worker_instances cf_bp_worker_instances { get; set; }
        public virtual ICollection<cf_submissions> cf_submissions { get; set; }
        public byte current_priority { get; set; }
        public DateTime? date_created { get; set; }
        public int? draft_id { get; set; }
        public DateTime? due_date { get; set; }
        public int? form_id { get; set; }
        public int? last_submission_id { get; set; }
        /// <summary>
        /// TryUnlockWorkerInstanceToResume reads this column in SQL: null sends an unlocked task
        /// back to New, and any owner sends it to Claimed.
        /// </summary>
        public int? owner_snapshot_id { get; set; }
        public int resume_count { get; set; }
        public string resume_id { get; set; }
        /// <summary>
        /// The claiming SQL update sets this to In_Progress. When it already is In_Progress, the
        /// update changes no row and the claim throws AlreadyClaimed.
        /// </summary>
        public WorkerInstanceToResumeStatus status { get; set; }
        public int step_id { get; set; }
        public string step_name { get; set; }
        public virtual cf_user_snapshot task_owner_snapshot { get; set; }
        public virtual team team { get; set; }
        public int? team_id { get; set; }
        public int worker_instance_id { get; set; }
    
        /// <summary>
        /// Any status not listed counts as open; both spellings of several states, such as Complete
        /// and COMPLETED, are listed.
        /// </summary>
        private static readonly WorkerInstanceToResumeStatus[] ClosedStatuses =
        {
            WorkerInstanceToResumeStatus.Canceled, WorkerInstanceToResumeStatus.Complete, WorkerInstanceToResumeStatus.COMPLETED,
            WorkerInstanceToResumeStatus.FINISHED, WorkerInstanceToResumeStatus.Skipped, WorkerInstanceToResumeStatus.SKIPPED,
            WorkerInstanceToResumeStatus.Archived, WorkerInstanceToResumeStatus.ARCHIVED, WorkerInstanceToResumeStatus.DeletedByAdmin,
            WorkerInstanceToResumeStatus.INTERRUPTED,
        };

        public static cf_bp_worker_instnc_to_resume GetInstanceToResumeByResumeId(IEntityContext appContext, string resumeId, Expression<Func<cf_bp_worker_instnc_to_resume, bool>> condition = null)
        {
            var query = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instnc_to_resume.Where(r => r.resume_id == resumeId);
            // The optional condition narrows the resume id match; null when nothing passes it.
            return (condition == null ? query : query.Where(condition)).FirstOrDefault();
        }

        public static cf_bp_worker_instnc_to_resume GetInstanceResumedByWorkerIntanceId(IEntityContext appContext, int workerInstanceId)
        {
            // Takes whichever task of the branch comes first, with no ordering; null when the
            // branch has none.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instnc_to_resume.FirstOrDefault(r => r.worker_instance_id == workerInstanceId);
        }

        /// <summary>
        /// The first task of a branch that is still open (not completed, canceled, skipped, archived or removed).
        /// </summary>
        public static cf_bp_worker_instnc_to_resume GetFirstValidWorkerResumeInWorkerInstance(cf_bp_worker_instances workerInstance)
        {
            // Filters the branch's task collection through its navigation property, not through a
            // query on the context.
            return workerInstance.cf_bp_worker_instnc_to_resume.FirstOrDefault(r => !ClosedStatuses.Contains(r.status));
        }
    }
}
