/*
 * Builds aggregate queries over worker instance history rows, mostly grouped per step, that
 * project into report row shapes. Each method only composes the incoming IQueryable, so the
 * grouping, counting and date arithmetic run in the database when the result is enumerated.
 * Callers filter the history query beforehand, and the same filtered query can feed several of
 * these methods.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{

    public static class WorkerHistoryQueryObjectExtension
    {

        /// <summary>
        /// subprocess_name is the step's process name only when that process has a parent process,
        /// and is empty otherwise.
        /// </summary>
        public static IQueryable<cf_v_performance_tasks> GetTaskOccurrenceData(this IQueryable<cf_bp_worker_instance_history> workerListQuery, double timeZoneOffset, bool skipWeekend = false)
        {

            return (from d in workerListQuery
                    group d by d.step_id into k
                    select new cf_v_performance_tasks()
                    {
                        // assumes all tasks under the same step have the same values
                        task_name = k.Select(h => h.cf_bp_steps.name).FirstOrDefault(),
                        step_id = k.Key,
                        step_deleted = k.Select(h => h.cf_bp_steps.is_deleted).FirstOrDefault(),
                        subprocess_name = k.Select(p => p.cf_bp_steps.cf_bp_processes.cf_bp_processes_parent).FirstOrDefault() != null ? k.Select(n => n.cf_bp_steps.cf_bp_processes.process_name).FirstOrDefault() : string.Empty,

                        // based on matching unique processes stored under workers that can possibly have several task occurrences
                        occurrenceCount = k.Select(t => t.cf_bp_worker_instances).Distinct().Select(wi => wi.cf_bp_main_instances.bp_instance_id).Distinct().Count()
                    });
        }

        /// <summary>
        /// total_cycle_time sums per-row seconds from first assignment to finish as long, then
        /// converts to double.
        /// </summary>
        public static IQueryable<cf_v_performance_tasks> GetTaskLengthMetricData(this IQueryable<cf_bp_worker_instance_history> workerListQuery, double timeZoneOffset, bool skipWeekend = false)
        {

            return (from d in workerListQuery

                    group d by d.step_id into k

                    select new cf_v_performance_tasks()
                    {
                        // total counts history rows, so one step repeated in a worker's history
                        // counts each time.
                        total = k.Count(),
                        task_name = k.Select(h => h.cf_bp_steps.name).FirstOrDefault(),
                        step_id = k.Key,
                        step_deleted = k.Select(h => h.cf_bp_steps.is_deleted).FirstOrDefault(),

                        total_cycle_time = (double)k.Sum(t => skipWeekend ? (long)CustomDbFunctions.DiffSecondsSkipExcluded(DbFunctions.AddHours(t.task_first_assigned_date, (int)timeZoneOffset), DbFunctions.AddHours(t.finish_date, (int)timeZoneOffset)) : (long)DbFunctions.DiffSeconds(t.task_first_assigned_date, t.finish_date))
                    }

                    );
        }

        /// <summary>
        /// overdue counts rows whose finish_date is strictly later than due_date; a row finishing
        /// exactly at its due date is not overdue.
        /// </summary>
        public static IQueryable<cf_v_performance_tasks> GetTaskDueDateMetricData(this IQueryable<cf_bp_worker_instance_history> workerListQuery)
        {

            return (from d in workerListQuery
                    group d by d.step_id into k
                    select new cf_v_performance_tasks()
                    {
                        total = k.Count(),
                        task_name = k.Select(h => h.cf_bp_steps.name).FirstOrDefault(),
                        step_id = k.Key,
                        step_deleted = k.Select(h => h.cf_bp_steps.is_deleted).FirstOrDefault(),
                        overdue = k.Where(ts => ts.finish_date > ts.due_date).Count()
                    });
        }
        /// <summary>
        /// Groups by the (step_type, step_sub_type) pair across all steps, so two different steps
        /// of the same type and sub-type land in one row with their counts added.
        /// </summary>
        public static IQueryable<cf_v_occurrence_tasks> ConvertToOccurrenceTask(this IQueryable<cf_bp_worker_instance_history> workerListQuery)
        {
            return from d in workerListQuery
                   group d by new { step_type = d.cf_bp_steps.step_type, step_sub_type = d.cf_bp_steps.step_sub_type } into k
                   select new cf_v_occurrence_tasks
                   {
                       total = k.Count(),
                       task_type = k.Key.step_type,
                       task_sub_type = k.Key.step_sub_type
                   };
        }
    }
}
