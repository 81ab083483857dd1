/*
 * An Entity Framework entity holding an archived copy of a workflow task that could be resumed,
 * including its step, form, resume id and count, status, owner snapshot, team, due date, priority
 * and archive reason. Add and Remove stage the record in the context's set. The static Get finds
 * the newest archive row for a resume id. GetErrorCodeForInvalidResume turns that row's status and
 * archive reason into the error code a caller reports when the task can no longer be resumed.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_worker_instnc_to_resume_archive : IAggregateRoot
    {
        /// <summary>
        /// Generated code
        /// </summary>
        public cf_bp_worker_instnc_to_resume_archive()
        {
            // Starts the history collection empty, so a new record can have history rows added to
            // it without a null check.
            this.cf_bp_worker_instance_history = new HashSet<cf_bp_worker_instance_history>();
        }

        /// <summary>
        /// Generated code
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public int worker_instance_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public int step_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public string step_name { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public Nullable<int> form_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public int resume_count { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public string resume_id { get; set; }

        /// <summary>
        /// Checked first when choosing an error code: a Canceled or Skipped status decides the
        /// result whatever archive_reason holds.
        /// </summary>
        public WorkerInstanceToResumeStatus status { get; set; }

        public Nullable<int> archived_by { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public Nullable<int> team_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public Nullable<int> owner_snapshot_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public Nullable<System.DateTime> due_date { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public byte current_priority { get; set; }

        /// <summary>
        /// Consulted only when status is neither Canceled nor Skipped.
        /// </summary>
        public WorkerResumeArchiveReason archive_reason { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public Nullable<int> submission_id { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual cf_bp_worker_instances cf_bp_worker_instances { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual ICollection<cf_bp_worker_instance_history> cf_bp_worker_instance_history { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual cf_user_snapshot cf_user_snapshot { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual team team { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual cf_user_snapshot task_owner_snapshot { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        public virtual cf_submissions cf_submissions { get; set; }

        /// <summary>
        /// Generated code
        /// </summary>
        /// <param name="appContext"></param>
        public void Add(IEntityContext appContext)
        {
            // Only marks the entity as added in the context, and nothing is written until the
            // context saves.
            EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instnc_to_resume_archive.Add(this);
        }

        /// <summary>
        /// Generated code
        /// </summary>
        /// <param name="appContext"></param>
        public void Remove(IEntityContext appContext)
        {
            // Only marks the entity for deletion, and the row is removed when the context saves.
            EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instnc_to_resume_archive.Remove(this);
        }


        /// <summary>
        /// Returns the most recent archive record of the completed task with the given resume Id.
        /// </summary>
        /// <param name="appContext">The application context</param>
        /// <param name="resumeId">The given resume Id</param>
        /// <returns>The cf_bp_worker_instnc_to_resume_archive record</returns>
        public static cf_bp_worker_instnc_to_resume_archive Get(IEntityContext appContext, string resumeId)
        {
            // Several archive rows can share one resume_id, so ordering by id descending makes
            // FirstOrDefault return the match with the highest id. For example, rows 4 and 9 with
            // the same resume_id return row 9. The result is null when nothing matches.
            return EntityModelHelper.GetEntityContext(appContext)
                .cf_bp_worker_instnc_to_resume_archive.OrderByDescending(r => r.id)
                .FirstOrDefault(r => r.resume_id == resumeId);
        }


        /// <summary>
        /// Gets the invalid task ErrorCode for this archive record. This should only be called after determined to be invalid.
        /// </summary>
        /// <returns>The relevant <c><see cref="FormsErrorCode"/></c>.</returns>
        public FormsErrorCode GetErrorCodeForInvalidResume()
        {
            // Status takes priority over archive_reason. For example, status Skipped with reason
            // Completed still yields TaskAlreadyCanceled rather than TaskAlreadyPerformed.
            if (status == WorkerInstanceToResumeStatus.Canceled || status == WorkerInstanceToResumeStatus.Skipped)
            {
                return FormsErrorCode.TaskAlreadyCanceled;
            }
            else if (archive_reason == WorkerResumeArchiveReason.Completed)
            {
                // Reached only when status is not Canceled or Skipped and the task was archived
                // because it was completed.
                return FormsErrorCode.TaskAlreadyPerformed;
            }
            else if (archive_reason == WorkerResumeArchiveReason.Reassigned)
            {
                // Reached only when status is not Canceled or Skipped and the task was archived
                // because it was reassigned.
                return FormsErrorCode.TaskReassigned;
            }
            else
            {
                // Every other archive reason falls back to TaskAlreadyCanceled, so the method
                // always returns a code.
                return FormsErrorCode.TaskAlreadyCanceled;
            }
        }
    }
}
