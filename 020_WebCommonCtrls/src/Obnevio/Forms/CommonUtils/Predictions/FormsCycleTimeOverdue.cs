using Obnevio.Forms.EntityModels;
using System;
using System.Linq;

namespace Obnevio.Forms.CommonUtils.Predictions
{
    /// <summary>
    /// The local cycle-time path: for each open task with a due date, of a process whose predictions are on, the database's
    /// GetCycleTimeOverduePrediction stores the chance that it finishes late (cached_overdue_predictions).
    /// </summary>
    public class FormsCycleTimeOverdue : IPredictionAlgorithm
    {
        private readonly IEntityContext _AppContext;

        public FormsCycleTimeOverdue(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        public void RunPrediction()
        {
            var formsEntities = _AppContext.GetPersistenceContext();
            DateTime now = DateTime.UtcNow;
            var openTasks = formsEntities.cf_bp_worker_instance_history
                .Where(h => h.finish_date == null && h.due_date != null)
                .Select(h => new { h.history_id, h.process_id, h.step_id, h.due_date, bp_id = h.cf_bp_steps.cf_bp_processes.bp_id ?? 0 })
                .ToList();
            var enabled = formsEntities.prediction_options.Where(p => p.enable_predictions).Select(p => p.bp_id).ToList();
            foreach (var task in openTasks.Where(t => enabled.Contains(t.bp_id)))
            {
                int hoursTillDue = (int)Math.Floor((task.due_date.Value - now).TotalHours);
                int hoursExcludingWeekends = (int)Math.Floor(DateTimeHelper.DateDiffExcludingWeekends(now, task.due_date.Value) / 60);
                formsEntities.GetCycleTimeOverduePrediction(task.bp_id, task.process_id, task.step_id, null, hoursTillDue, hoursExcludingWeekends, task.history_id);
            }
        }
    }
}
