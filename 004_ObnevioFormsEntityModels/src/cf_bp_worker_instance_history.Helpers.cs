namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_bp_worker_instance_history
    {
        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history.Add(this);
        }

        /// <summary>
        /// Closes the reminder entry that PreCreateHistoryForReminder left in progress: sent, or failed. Answers
        /// whether the entry was in progress and changed; the caller commits.
        /// </summary>
        public static bool CompleteHistoryForReminder(IEntityContext appContext, bool isSent, int historyId)
        {
            string inProgress = RoutingHistoryStatus.ReminderInProgress.StatusString();
            var history = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .FirstOrDefault(h => h.history_id == historyId && h.status == inProgress);
            if (history == null)
            {
                return false;
            }
            history.status = (isSent ? RoutingHistoryStatus.REMINDER : RoutingHistoryStatus.Failed).StatusString();
            return true;
        }
    }
}
