/*
 * Base for timer services: holds a static stop flag and checks that a timer's main and worker
 * instances still exist. SetStopAutoTrigger writes the flag, and derived loops read it between
 * items to stop early.
 */
namespace AutoTriggerServiceLib
{
    using FormsModel.SharedContracts;
    using Obnevio.Forms.EntityModels;

    public abstract class TimerServiceBase
    {
        /// <summary>
        /// Static, so setting it through any instance affects every service derived from this
        /// class.
        /// </summary>
        protected static bool StopAutoTrigger;

        public void SetStopAutoTrigger(bool stopAutoTrigger)
        {
            StopAutoTrigger = stopAutoTrigger;
        }

        protected bool ValidateTriggersBase(int? mainInstanceId, int? workerInstanceId, IEntityContext appContext)
        {
            // An id of 0 skips its check. Any other id must resolve to an existing instance, or
            // the result is false.
            if (mainInstanceId != 0)
            {
                var mainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(appContext, mainInstanceId.Value);
                if (mainInstance == null)
                {
                    return false;
                }
            }

            if (workerInstanceId != 0)
            {
                var workerInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(appContext, workerInstanceId.Value);
                if (workerInstance == null)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
