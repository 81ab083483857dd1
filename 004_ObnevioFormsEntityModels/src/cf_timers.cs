/*
 * A workflow timer row identified by trigger type, process, main instance, worker instance and
 * step, with a status and a JSON parameter string. Static and instance helpers stage, find, mark
 * and bulk-delete timers in the context's cf_timers set. Additions and removals are only staged,
 * so callers commit afterwards, and MarkTrigger changes status in memory. Timers with a null or 0
 * main instance are start timers, deleted per process; the others belong to running instances and
 * are deleted per main instance. Boundary timers are found and counted by the BoundaryTimer
 * trigger type.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_timers
    {
        public int timer_id { get; set; }
        /// <summary>
        /// Null or 0 marks a start timer; the two bulk delete methods split timers on exactly this
        /// test.
        /// </summary>
        public int? main_instance_id { get; set; }
        public int process_id { get; set; }
        public int status { get; set; }
        public int step_id { get; set; }
        public string trigger_para_json { get; set; }
        public string trigger_type { get; set; }
        public int worker_instance_id { get; set; }
    
        /// <summary>
        /// The trigger type that the boundary delete and count queries match on; FindTrigger takes
        /// its type from the caller instead.
        /// </summary>
        private const string BoundaryTimer = "BoundaryTimer";

        /// <summary>
        /// Stages this timer; the caller commits.
        /// </summary>
        public void AddTrigger(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_timers.Add(this);
        }

        /// <summary>
        /// Marks this row for removal in the context; it leaves the database at the caller's
        /// commit.
        /// </summary>
        public void DeleteTrigger(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_timers.Remove(this);
        }

        /// <summary>
        /// Records that the timer has fired (status 1; a new timer has status 0).
        /// </summary>
        public void MarkTrigger()
        {
            this.status = 1;
        }

        /// <summary>
        /// All five values must match. mainInstanceId is compared with a nullable column, so
        /// passing 0 does not find a timer stored with a null main instance. Returns the first
        /// match or null.
        /// </summary>
        public static cf_timers FindTrigger(IEntityContext appContext, string triggerType, int processId, int mainInstanceId, int workerInstanceId, int stepId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_timers.FirstOrDefault(t => t.trigger_type == triggerType && t.process_id == processId
                && t.main_instance_id == mainInstanceId && t.worker_instance_id == workerInstanceId && t.step_id == stepId);
        }

        /// <summary>
        /// Stages removal of every boundary timer of one worker instance on one boundary step; when
        /// no row matches, nothing is removed.
        /// </summary>
        public static void DeleteBoundaryTriggerByBoundaryId(IEntityContext appContext, int workerInstanceId, int boundaryStepId)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_timers.RemoveRange(db.cf_timers.Where(t => t.trigger_type == BoundaryTimer && t.worker_instance_id == workerInstanceId && t.step_id == boundaryStepId));
        }

        /// <summary>
        /// Removes the timers of running instances (a start timer has no main instance).
        /// </summary>
        public static void DeleteNonStartTriggerByMainInstanceId(IEntityContext appContext, IEnumerable<int> mainInstanceIds)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            // The ids are buffered into a list so the source sequence is enumerated once and
            // Contains can be turned into a set test in the query.
            var ids = mainInstanceIds.ToList();
            // Example: ids {5, 7} removes the timers of main instances 5 and 7. It keeps timers
            // with a null or 0 main instance, which DeleteStartTriggerByProcessId handles.
            db.cf_timers.RemoveRange(db.cf_timers.Where(t => t.main_instance_id != null && t.main_instance_id != 0 && ids.Contains(t.main_instance_id.Value)));
        }

        public static void DeleteStartTriggerByProcessId(IEntityContext appContext, IEnumerable<int> processIds)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            var ids = processIds.ToList();
            // This is the complement of the per-main-instance delete. Process ids {3} removes
            // process 3's start timers and leaves the timers of its running instances.
            db.cf_timers.RemoveRange(db.cf_timers.Where(t => (t.main_instance_id == null || t.main_instance_id == 0) && ids.Contains(t.process_id)));
        }

        /// <summary>
        /// Counts the boundary timers on one step of one main instance and process; 0 when there
        /// are none.
        /// </summary>
        public static int GetBoundaryTriggerCountByStepAndMainInstance(IEntityContext appContext, int mainInstanceId, int processId, int stepId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_timers.Count(t => t.trigger_type == BoundaryTimer
                && t.main_instance_id == mainInstanceId && t.process_id == processId && t.step_id == stepId);
        }
    }
}
