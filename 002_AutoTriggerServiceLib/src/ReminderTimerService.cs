namespace AutoTriggerServiceLib
{
    using System;
    using System.Linq;
    using AutoTriggerServiceLib.TimerAutoTrigger;
    using FormsModel.SharedContracts;
    using FormsModel.AutoTriggerModels.TimerAutoTrigger;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Routing;
    using WebCommonCtrls;

    public class ReminderTimerService : TimerServiceBase
    {
        private static ReminderTimerService timerService;
        private static readonly object locker = new object();

        /// <summary>
        /// gets the instance of ReminderTimerService
        /// </summary>
        public static ReminderTimerService Current
        {
            get
            {
                if (timerService == null)
                {
                    lock (locker)
                    {
                        if (timerService == null)
                        {
                            timerService = new ReminderTimerService();
                        }
                    }
                }

                return timerService;
            }
        }

        /// <summary>
        /// Perform the reminder timers.
        /// </summary>
        public void PerformAllTriggers()
        {
            using (var appContext = new TriggerServContext())
            {
                FixMissingTimers(appContext);
                
                foreach (var trigger in task_reminder_timers.GetAllTriggers(appContext))
                {
                    if (StopAutoTrigger)
                    {
                        return;
                    }

                    if (this.ValidateTriggers(trigger, appContext))
                    {
                        this.PerformTriggerAction(new AutoTriggerParameter()
                        {
                            TriggerType = "ReminderTimer",
                            ProcessId = trigger.process_id,
                            CurrentStepId = trigger.reminder_id,
                            WorkerInstanceId = trigger.worker_instance_id,
                            MainInstanceId = trigger.main_instance_id,
                            AttachedToStepId = trigger.cf_bp_task_reminders.step_id
                        });
                    }
                    else
                    {
                        this.RemoveTimerTriggerFromDb(trigger, appContext);
                    }
                }
            }
        }

        /// <summary>
        /// Perform the specified trigger action
        /// </summary>
        /// <param name="triggerPara">The trigger requiremnt.</param>
        public void PerformTriggerAction(AutoTriggerParameter triggerPara)
        {
            try
            {
                using (var appContext = new TriggerServContext())
                {
                    var reminderTimer = task_reminder_timers.Find(appContext, triggerPara.ProcessId, triggerPara.CurrentStepId, triggerPara.WorkerInstanceId);

                    var timerDef = reminderTimer.cf_bp_task_reminders.timer_definition;
                    var reminderTimerDef = (ReminderTimerDefinition)new DataContractJsonSerialization().DeserializeObject(typeof(ReminderTimerDefinition), timerDef);
                    ReminderTimerContext reminderTimerContext = (ReminderTimerContext)reminderTimerDef.RegisterEventTrigger(triggerPara, appContext);
                    if (reminderTimerContext != null)
                    {
                        reminderTimerContext.TriggeredBy = reminderTimer.triggered_by ?? ReminderTriggeredBy.Timer;
                        reminderTimerContext.SetTrigger(appContext);
                    }
                }
            }
            catch (Exception ex)
            {
                using (var appContext = new TriggerServContext())
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                }
            }
        }

        /// <summary>
        /// Fixes the missing timers based on addtion abailibility and last trigger history
        /// </summary>
        /// <param name="appContext">The application context</param>
        public void FixMissingTimers(IEntityContext appContext)
        {
            int processId;
            int reminderId;
            int mainInstanceId;
            int workerInstanceId;

            var workerInstances = EntityModelHelper.GetEntityContext(appContext)
                .cf_bp_worker_instances
                .Where(w_ins => (w_ins.status == RoutingInstanceStatus.Assigned
                    || w_ins.status == RoutingInstanceStatus.AssignedToTeam || w_ins.status == RoutingInstanceStatus.Active)
                    && w_ins.cf_bp_steps.is_deleted == 0
                    && w_ins.cf_bp_steps.cf_bp_processes.cf_business_processes.is_deleted == 0
                    && w_ins.cf_bp_steps.cf_bp_task_reminders.Any(x => x.is_deleted == false))
                .Select(i => i.instance_id).ToList();

            foreach (var instanceId in workerInstances)
            {
                if (StopAutoTrigger)
                {
                    break;
                }

                using (var appContext1 = new TriggerServContext())
                {
                    using (var context = EntityModelHelper.GetEntityContext(appContext1))
                    {
                        var workerInstance = context.cf_bp_worker_instances.Where(bpwi => bpwi.instance_id == instanceId).FirstOrDefault();
                        if (workerInstance == null)
                        {
                            continue;
                        }

                        var isCommitted = false;
                        var stepId = workerInstance.cf_bp_steps.step_id;
                        processId = workerInstance.cf_bp_steps.cf_bp_processes.process_id;
                        mainInstanceId = workerInstance.cf_bp_main_instances.bp_instance_id;
                        workerInstanceId = workerInstance.instance_id;

                        var workerInstanceHistories = workerInstance.cf_bp_worker_instance_history
                            .OrderByDescending(x => x.history_id);

                        var reminderList = workerInstance.cf_bp_steps.cf_bp_task_reminders.Where(t => !t.is_deleted);
                        foreach (var reminder in reminderList)
                        {
                            try
                            {
                                reminderId = reminder.reminder_id;
                                var reminderTimer = context
                                        .task_reminder_timers
                                        .FirstOrDefault(t => t.process_id == processId && t.reminder_id == reminderId && t.main_instance_id == mainInstanceId && t.worker_instance_id == workerInstanceId);

                                if (reminderTimer == null)
                                {
                                    var lastReminderTriggered = workerInstanceHistories.FirstOrDefault(x => x.reminder_id == reminderId);
                                    var reminderTimerDef = (ReminderTimerDefinition)new DataContractJsonSerialization().DeserializeObject(typeof(ReminderTimerDefinition), reminder.timer_definition);
                                    if (lastReminderTriggered == null || reminderTimerDef.Repeatable == true)
                                    {
                                        var triggeredBy = lastReminderTriggered == null ? ReminderTriggeredBy.Timer : ReminderTriggeredBy.UserTask;
                                        context.task_reminder_timers.Add(task_reminder_timers.ConstructTimer(processId, reminderId, mainInstanceId, workerInstanceId, triggeredBy));
                                        isCommitted = true;
                                    }
                                }

                                if (isCommitted)
                                {
                                    appContext1.Commit();
                                }
                            }
                            catch
                            {
                                // if this missing timer is not idempotent, then it will be possible to run it again.
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the triggers.
        /// </summary>
        /// <param name="timer">The timer.</param>
        /// <param name="appContext">The application context.</param>
        /// <returns>True/False</returns>
        private bool ValidateTriggers(task_reminder_timers timer, IEntityContext appContext)
        {
            var reminder = cf_bp_task_reminders.Get(appContext, timer.process_id, timer.reminder_id);
            if (reminder == null || reminder.is_deleted)
            {
                return false;
            }

            return this.ValidateTriggersBase(timer.main_instance_id, timer.worker_instance_id, appContext);
        }

        /// <summary>
        /// Removes the timer trigger from database, when it is not valid.
        /// </summary>
        /// <param name="timer">The timer.</param>
        /// <param name="appContext">The application context.</param>
        private void RemoveTimerTriggerFromDb(task_reminder_timers timer, IEntityContext appContext)
        {
            timer.Delete(appContext);

            appContext.TryCommit(timer);
        }
    }
}
