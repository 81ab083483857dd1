/*
 * Holds one entry of a branch's routing history at a process step (its status text, dates,
 * priority, actor and target user snapshots, and team) and queries such entries through the
 * caller's entity context. GetFirstHistoryByInstanceStep and GetLastHistoryByInstanceStep pick the
 * entry with the lowest or highest history_id among one branch's entries at one step.
 * GetHistoryByWorkerInstance builds on the latter and takes the branch's current step when no step
 * is given. The count query instead goes through each entry's branch to find the branches that
 * refer to a given one.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_bp_worker_instance_history : IAggregateRoot
    {
        public virtual cf_user_snapshot actor_snapshot { get; set; }
        public int? actor_snapshot_id { get; set; }
        public int? approver_id { get; set; }
        public int? archived_worker_instnc_to_resume { get; set; }
        public string assigned_comment { get; set; }
        public string assigned_resume_id { get; set; }
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual cf_bp_worker_instances cf_bp_worker_instances { get; set; }
        public virtual cf_bp_worker_instnc_to_resume_archive cf_bp_worker_instnc_to_resume_archive { get; set; }
        public int current_priority { get; set; }
        public DateTime? due_date { get; set; }
        public string external_op { get; set; }
        public string external_op_data1 { get; set; }
        public DateTime? finish_date { get; set; }
        /// <summary>
        /// Orders the entries of a branch at a step: the first and last lookups sort on it, and
        /// AddApproversAndHistory numbers new entries on from the entry just completed.
        /// </summary>
        public int history_id { get; set; }
        public int instance_id { get; set; }
        public int process_id { get; set; }
        public int? reminder_id { get; set; }
        public string sid { get; set; }
        public DateTime? start_date { get; set; }
        /// <summary>
        /// Free text; IsStatus compares it without case, so two spellings that differ only in case
        /// match.
        /// </summary>
        public string status { get; set; }
        public int step_id { get; set; }
        public virtual cf_submissions submission { get; set; }
        public int? submission_id { get; set; }
        public int? target_snapshot_id { get; set; }
        public DateTime? task_first_assigned_date { get; set; }
        public virtual ICollection<task_metrics_mapping> task_metrics_mapping { get; set; }
        public virtual ICollection<cached_overdue_predictions> cached_overdue_predictions { get; set; }
        public virtual cf_user_snapshot task_target_snapshot { get; set; }
        public virtual team team { get; set; }
        public int? team_id { get; set; }
        public virtual worker_instance_history_extended_data worker_instance_history_extended_data { get; set; }
    
        /// <summary>
        /// Whether the stored status text is the given one (compared without case).
        /// </summary>
        public bool IsStatus(string status)
        {
            // Two nulls count as equal here, so IsStatus(null) is true for an entry whose status
            // is unset.
            return string.Equals(this.status, status, StringComparison.OrdinalIgnoreCase);
        }

        public static cf_bp_worker_instance_history GetFirstHistoryByInstanceStep(IEntityContext appContext, int workerInstanceId, int stepId)
        {
            // With entries 12, 15 and 20 at the step, this returns 12; null when the branch has no
            // entry there.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .Where(h => h.instance_id == workerInstanceId && h.step_id == stepId).OrderBy(h => h.history_id).FirstOrDefault();
        }

        public static cf_bp_worker_instance_history GetLastHistoryByInstanceStep(IEntityContext appContext, int workerInstanceId, int stepId)
        {
            // With entries 12, 15 and 20 at the step, this returns 20; null when there is none.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .Where(h => h.instance_id == workerInstanceId && h.step_id == stepId).OrderByDescending(h => h.history_id).FirstOrDefault();
        }

        /// <summary>
        /// The latest history entry of a branch at a step, by default its current step.
        /// </summary>
        public static cf_bp_worker_instance_history GetHistoryByWorkerInstance(IEntityContext appContext, cf_bp_worker_instances workerInstance, int? stepId = null)
        {
            // workerInstance must not be null; with stepId null and current_step_id 7, the latest
            // entry at step 7 is returned.
            return GetLastHistoryByInstanceStep(appContext, workerInstance.instance_id, stepId ?? workerInstance.current_step_id);
        }

        /// <summary>
        /// How many history entries the branches that follow the given branch have at a step of a process.
        /// </summary>
        public static int GetHistoryCountByWorkerInstanceRefId(IEntityContext appContext, int workerInstanceId, int processId, int stepId)
        {
            // Matches through the entry's branch's ref_instance_id, not the entry's instance_id,
            // so the given branch's own entries are counted only if that branch refers to itself.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .Count(h => h.cf_bp_worker_instances.ref_instance_id == workerInstanceId && h.process_id == processId && h.step_id == stepId);
        }
    }
}
