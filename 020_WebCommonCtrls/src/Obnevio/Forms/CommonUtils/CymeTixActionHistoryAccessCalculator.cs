using System.Linq;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Whether a user may see the action history of a process instance. The admins (process or data admin) of the
    /// instance's business process may; the user who started the instance may unless the process hides the history
    /// from its initiator; a user who held the task at the step may unless the process hides it from participants.
    /// </summary>
    public static class CymeTixActionHistoryAccessCalculator
    {
        /// <param name="processId">the process of the step, where it is not the main instance's own process (a
        /// collaboration, or a side process step of a master instance); else null.</param>
        public static bool Calculate(IEntityContext appContext, cf_bp_main_instances mainInstance, int? processId, int stepId, int userId, string sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            int stepProcessId = processId ?? mainInstance.process_id;
            cf_business_processes bp = db.cf_bp_processes.Where(p => p.process_id == stepProcessId).Select(p => p.cf_business_processes).FirstOrDefault();
            if (bp == null)
            {
                return false;
            }
            if (CymeTixRoles.Current.IsUserInRole(appContext, FormsBusinessProcessRole.ProcessAdmin, bp.bp_id)
                || CymeTixRoles.Current.IsUserInRole(appContext, FormsBusinessProcessRole.DataAdmin, bp.bp_id))
            {
                return true;
            }
            int mainInstanceId = mainInstance.bp_instance_id;
            bool isParticipant = db.cf_bp_worker_instance_history.Any(h => h.cf_bp_worker_instances.bp_instance_id == mainInstanceId && h.step_id == stepId
                && (h.sid == sid || h.actor_snapshot.user_id == userId));
            if (isParticipant && !bp.hide_history_from_participant)
            {
                return true;
            }
            int initiatorSnapshotId = mainInstance.user_snapshot_id;
            bool isInitiator = db.cf_user_snapshot.Any(s => s.id == initiatorSnapshotId && s.user_id == userId);
            return isInitiator && !bp.hide_history_from_initiator;
        }
    }
}
