using Obnevio.Forms.EntityModels;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Obnevio.Forms.CommonUtils.Predictions
{
    /// <summary>
    /// The prediction server's cycle-time path: for each open task with a due date, of a process whose predictions are on,
    /// the server predicts the step's cycle time in hours; the task is stored as likely overdue (chance 1) when that
    /// exceeds the hours from its start to its due date, else 0.
    /// </summary>
    public class PredictionIOCycleTimeOverdue : IPredictionAlgorithm
    {
        private readonly IEntityContext _AppContext;

        public PredictionIOCycleTimeOverdue(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        public void RunPrediction()
        {
            var formsEntities = _AppContext.GetPersistenceContext();
            var enabled = formsEntities.prediction_options.Where(p => p.enable_predictions).Select(p => (int?)p.bp_id).ToList();
            var openTasks = formsEntities.cf_bp_worker_instance_history
                .Where(h => h.finish_date == null && h.due_date != null && h.start_date != null && enabled.Contains(h.cf_bp_steps.cf_bp_processes.bp_id))
                .ToList();
            foreach (var task in openTasks)
            {
                var query = new JObject(new JProperty("processId", task.process_id), new JProperty("stepId", task.step_id));
                double hours = PredictionServerCommunicator.GetPrediction(BaseEngineType.BaseClassification, query.ToString()).Value;
                decimal chance = hours > (task.due_date.Value - task.start_date.Value).TotalHours ? 1m : 0m;
                foreach (bool excludeWeekends in new[] { false, true })
                {
                    var cached = formsEntities.cached_overdue_predictions.FirstOrDefault(p => p.history_id == task.history_id && p.exclude_weekends == excludeWeekends);
                    if (cached == null)
                    {
                        cached = new cached_overdue_predictions { history_id = task.history_id, exclude_weekends = excludeWeekends };
                        formsEntities.cached_overdue_predictions.Add(cached);
                    }
                    cached.overdue_chance = chance;
                    cached.update_date = DateTime.UtcNow;
                }
            }
            formsEntities.SaveChanges();
        }
    }
}
