using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using System;
using System.Linq;
using System.Runtime.Serialization;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Represents a task reminder in a Forms process.
    /// </summary>
    [DataContract(Name = "taskReminder", Namespace = "")]
    public class TaskReminder : BaseModel
    {
        public const int MAX_NAME_LENGTH = 50;

        /// <summary>
        /// The unique Id of the task reminder.
        /// </summary>
        [DataMember(Name = "reminderId")]
        public int ReminderId { get; set; }

        /// <summary>
        /// The id of the process that the task reminder is in.
        /// </summary>
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }
                
        /// <summary>
        /// The id of the task that the task reminder is attached to.
        /// </summary>
        [DataMember(Name = "stepId")]
        public string StepId { get; set; }

        /// <summary>
        /// The name of the task reminder.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The email service object that the task reminder sends.
        /// </summary>
        [DataMember(Name = "email")]
        public EmailService Email { get; set; }

        /// <summary>
        /// The timer object of the task reminder.
        /// </summary>
        [DataMember(Name = "timer")]
        public ReminderTimerDefinition Timer { get; set; }

        /// <summary>
        /// The unique Guid of the task reminder.
        /// </summary>
        [DataMember(Name = "uniqueId")]
        public Guid? UniqueId { get; set; }

        /// <summary>
        /// Creates the task reminder in database.
        /// </summary>
        public void CreateDataInDb()
        {
            CheckNameLength();

            cf_bp_task_reminders bpReminder = CreateDBObject();
            CommonHelper.EnsureNotNull(bpReminder);

            bpReminder.Add(_AppContext);
        }

        /// <summary>
        /// UpdateDataInDb
        /// </summary>
        /// <param name="reminderInDb"></param>
        public void UpdateDataInDb(cf_bp_task_reminders reminderInDb)
        {
            CheckNameLength();
            reminderInDb.name = Name;
            reminderInDb.email_definition = Email.Serialize();
            reminderInDb.timer_definition = Timer.Serialize();
        }

        private void CheckNameLength()
        {
            if (!string.IsNullOrEmpty(Name) && Name.Length > MAX_NAME_LENGTH)
            {
                Name = Name.Substring(0, MAX_NAME_LENGTH);
            }
        }

        private cf_bp_task_reminders CreateDBObject()
        {
            int result;
            if (int.TryParse(StepId, out result))
            {
                return new cf_bp_task_reminders()
                {
                    reminder_id = ReminderId,
                    process_id = ProcessId,
                    step_id = result,
                    name = Name,
                    email_definition = Email.Serialize(),
                    timer_definition = Timer.Serialize(),
                    unique_id = UniqueId
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the routing error of the task reminder.
        /// </summary>
        /// <param name="process">The process in which the task reminder is run.</param>
        /// <param name="step">The task that the reminder is attached to.</param>
        /// <param name="errorMsg">The error message.</param>
        /// <param name="rawErrorMsg">The raw error message.</param>
        /// <returns>RoutingValidationError.</returns>
        public RoutingValidationError CreateRoutingError(RoutingProcess process, FlowObject step, string errorMsg, string rawErrorMsg)
        {
            return new RoutingValidationError(process.ProcessGuid, process.ProcessId, step.StepGuid, step.StepId, this.UniqueId, ReminderId, errorMsg, rawErrorMsg);
        }
        
        /// <summary>
        /// Delete task reminder from database.
        /// </summary>
        /// <param name="bpReminder">The task reminder object to delete.</param>
        public static void DeleteTaskReminderFromDb(IEntityContext appContext, cf_bp_task_reminders bpReminder)
        {
            bpReminder.Delete();
            appContext.Commit();

            UnregisterTaskReminderInBulk(appContext, bpReminder.process_id, bpReminder.reminder_id);
        }

        /// <summary>
        /// Remove task reminders from the Forms Task Reminder Scheduler service
        /// </summary>
        /// <param name="appContext">The current loaded Forms system.</param>
        /// <param name="processId">The Id of the process that the task reminders are in.</param>
        /// <param name="reminderId">The Id of the task reminder to remove from the Task Reminder Scheduler.</param>
        public static void UnregisterTaskReminderInBulk(IEntityContext appContext, int processId, int reminderId)
        {
            var bpSchedules = task_reminder_timers.GetByReminder(appContext, processId, reminderId);
            // Only call the service if there are entries registered.
            if (bpSchedules.Count() > 0)
            {
                task_reminder_timers.DeleteTriggerInBulk(appContext, bpSchedules);
                appContext.Commit();

                // Remove the reminder from being monitored by the service.
                CommonUtility.IgnoreExceptions(() => {
                    AutoTriggerParameter triggerPara = new AutoTriggerParameter()
                    {
                        TriggerType = "ReminderTimer",
                        ProcessId = processId,
                        CurrentStepId = reminderId
                    };
                    ((IAutoTriggerServiceProxy)new AutoTriggerServiceProxy()).RemoveTriggerByTimer(triggerPara);
                });
            }
        }

        /// <summary>
        /// Marks the reminder instance deleted and communicates with the TaskReminderScheduler to unregister the reminder.
        /// </summary>
        /// <param name="appContext">The current IEntityContext instance</param>
        /// <param name="bpReminder">The reminder to be unregistered.</param>
        /// <param name="processInstance">The process instance for bpReminder.</param>
        public static void UnregisterTimer(IEntityContext appContext, cf_bp_task_reminders bpReminder, cf_bp_worker_instances processInstance)
        {
            // Create a parameter object
            AutoTriggerParameter triggerPara = new AutoTriggerParameter()
            {
                TriggerType = "ReminderTimer",
                ProcessId = processInstance.current_process_id,
                MainInstanceId = processInstance.bp_instance_id,
                WorkerInstanceId = processInstance.instance_id,
                CurrentStepId = bpReminder.reminder_id,
                AttachedToStepId = processInstance.current_step_id
            };

            // Mark the timer as deleted.
            var reminderTimer = task_reminder_timers.Find(appContext, triggerPara.ProcessId, triggerPara.CurrentStepId, triggerPara.WorkerInstanceId);
            if (reminderTimer != null)
            {
                CommonUtility.IgnoreExceptions(() => {

                    reminderTimer.Delete(appContext);
                    appContext.TryCommit(reminderTimer);

                    // Tell the timer scheduling service to not run this timer again.
                    ((IAutoTriggerServiceProxy)new AutoTriggerServiceProxy()).RemoveTrigger(triggerPara);
                });
            }
        }
    }
}
