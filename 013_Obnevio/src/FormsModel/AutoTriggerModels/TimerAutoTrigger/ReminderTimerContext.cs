/*
 * Schedules, fires and clears a reminder timer for one step of a worker instance. SetTrigger works
 * out the next trigger time and generates the timer. For due-date wait options the time comes from
 * the resume record's due date, and other options use the base calculation. When no usable due
 * date exists, or any step throws, the stored timer row is deleted instead. TriggerAction runs the
 * reminder on a background task, which pre-creates a history entry and sends the reminder email.
 * Timer rows are found by process id, current step id and worker instance id, and history entries
 * are matched on the reminder's step id.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service;
using System;
using System.Linq;
using FormsModel.DomainServices;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.Routing;

namespace FormsModel.AutoTriggerModels.TimerAutoTrigger
{
    public class ReminderTimerContext : BoundaryTimerContext
    {

        /// <summary>
        /// Read by AllowTimerExecuteTrigger: a DueDate reminder with a due-date wait option is
        /// allowed to run without the repeat or history checks.
        /// </summary>
        [LFDataMember]
        public ReminderTriggeredBy TriggeredBy { get; set; }

        public override void SetTrigger(IEntityContext appContext)
        {
            try
            {
                // Due-date options need a resume record for the attached step that carries a due
                // date; without one the timer row is removed rather than scheduled.
                if (WaitOpt == "waitBeforeDuedate" || WaitOpt == "waitAfterDuedate")
                {
                    var instanceToResume = cf_bp_worker_instnc_to_resume.GetInstanceResumedByWorkerIntanceId(appContext, TriggerPara.WorkerInstanceId);

                    if (instanceToResume != null
                        && instanceToResume.step_id == TriggerPara.AttachedToStepId
                        && instanceToResume.due_date != null)
                    {
                        this._UpdateNextTriggerTimeForDueDate(instanceToResume.due_date.Value, appContext);

                        this.GenerateTimer(appContext);
                        // Returning here skips the RemoveFromDb call below, which only runs when
                        // no valid due date was found.
                        return;
                    }

                    this.RemoveFromDb(appContext);
                }
                else
                {
                    this._UpdateNextTriggerTime(appContext);
                    this.GenerateTimer(appContext);
                }
            }
            catch(Exception)
            {
                // Any failure while computing the time or generating the timer deletes the stored
                // row, so no row is left for a timer that was never generated.
                RemoveFromDb(appContext);
            }
        }
     


        protected void _UpdateNextTriggerTimeForDueDate(DateTime dueDate ,IEntityContext appContext)
        {
            DateTime executeDate = dueDate;
            // Sign passed to the calculator: +1 for waitAfterDuedate, and -1 for waitBeforeDuedate
            // or any other value, so the wait is applied after or before the due date.
            int signal = WaitOpt == "waitAfterDuedate" ? 1 :  -1;

            this.NextTriggerTime = TimerTriggerTimeCalculator.GetWaitForDuration(executeDate, WaitForSeconds, TimeZone, NoWeekends, signal);
        }

        protected override bool IsTimerExist(IEntityContext appContext)
        {
            // A timer counts as existing when a row matches all three keys: process id, current
            // step id and worker instance id.
            return task_reminder_timers.Find(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId, TriggerPara.WorkerInstanceId)
                != null ;
        }

       
        protected override int GetTimerExecuteHistoryCount(IEntityContext appContext, cf_bp_worker_instances attachedWi)
        {
            // A non-repeatable reminder reports 0 without reading history, because its permission
            // check uses TimerHasBeenExecuted instead of a count.
            if (!IsRepeatable)
            {
                return 0;
            }

            // Counts the history entries whose reminder_id equals this step id; for example, three
            // earlier sends give 3, which is passed on as timerHistoryCount.
            return attachedWi.cf_bp_worker_instance_history
                .Where(h => h.reminder_id == TriggerPara.CurrentStepId)
                .Count();
        }

        protected override bool AllowTimerExecuteTrigger(IEntityContext appContext, cf_bp_worker_instances attachedWi, int timerHistoryCount)
        {
            if (TriggeredBy == ReminderTriggeredBy.DueDate)
            {
                if (WaitOpt == "waitBeforeDuedate" || WaitOpt == "waitAfterDuedate")
                {
                    return true;
                }
            }

            // A non-repeatable reminder may run only if no history entry for this step exists yet.
            if (!IsRepeatable)
            {
                return !TimerHasBeenExecuted(appContext, attachedWi);
            }

            // A repeatable reminder is limited by how many times it has already run, using the
            // count from GetTimerExecuteHistoryCount.
            return TimerHasNotReachedLimit(appContext, timerHistoryCount);
        }

        protected override bool TimerHasBeenExecuted(IEntityContext appContext, cf_bp_worker_instances attachedWi)
        {
            return attachedWi.cf_bp_worker_instance_history
                .Any(h => h.reminder_id == TriggerPara.CurrentStepId);
        }

        protected override void UpdateOnRepeat(IEntityContext appContext)
        {
            var timer = task_reminder_timers.Find(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId, TriggerPara.WorkerInstanceId);
            // Commits only when the stored value actually changes, so later repeats do not write
            // again.
            if (timer != null && timer.triggered_by != ReminderTriggeredBy.DurationOfWaiting)
            {
                timer.triggered_by = ReminderTriggeredBy.DurationOfWaiting;
                appContext.Commit();
            }
        }

        protected override bool TriggerAction()
        {
            // While timers are disabled nothing is queued and the working counter is left
            // untouched.
            if(RoutingEngineThrottler.Current.IsTimerDisabled)
            {
                return false;
            }

            // The counter goes up before the task is queued, and the finally block below brings it
            // back down even when the work throws.
            RoutingEngineThrottler.Current.AddAsyncTimerWorkingOnCount();

            FormsTaskFactory.StartNew<GeneralEntityContext>(() =>
            {

                // The name is set only when the thread has none, because a thread name cannot be
                // assigned a second time.
                if (System.Threading.Thread.CurrentThread.Name == null)
                {
                    System.Threading.Thread.CurrentThread.Name = "ReminderAction";
                }

                try
                {
                    // The task runs on another thread, so it opens and disposes its own context
                    // instead of using the caller's.
                    using (var appContext = new GeneralEntityContext())
                    {
                        int stepId = TriggerPara.CurrentStepId;
                        cf_bp_task_reminders reminder = cf_bp_task_reminders.Get(appContext, TriggerPara.ProcessId, stepId);
                        cf_bp_worker_instances instance = cf_bp_worker_instances.GetProcessWorkerInstanceById(appContext, TriggerPara.WorkerInstanceId);
                        cf_bp_worker_instnc_to_resume instanceToResume = cf_bp_worker_instnc_to_resume.GetInstanceResumedByWorkerIntanceId(appContext, TriggerPara.WorkerInstanceId);

                        // The reminder must exist and not be deleted, and both instance records
                        // must exist; otherwise the task ends without sending anything or writing
                        // history.
                        if (reminder != null && !reminder.is_deleted && instance != null && instanceToResume != null)
                        {
                            FormsLoggingService.Current.LogDebugInfo(appContext, string.Format(
                                "Reminder verified and email will be sent for \"{0}\" (id={1}) on worker instance {2}",
                            reminder.name, stepId, TriggerPara.WorkerInstanceId), "SendReminderEmail");

                            // The history entry is committed before the send so that its
                            // history_id exists and can be passed to the email service.
                            cf_bp_worker_instance_history pendingHistoryEntry = instance.PreCreateHistoryForReminder(stepId);
                            appContext.Commit();

                            try
                            {
                                EmailSendService emailSend = new EmailSendService(appContext);

                                emailSend.SendEmailForReminder(instance, instanceToResume, reminder, pendingHistoryEntry.history_id);
                            }
                            catch
                            {
                                // If the send fails, the pending entry is completed as
                                // unsuccessful, and that change is committed only if the call
                                // reports success. The exception is then rethrown into the task.
                                if (cf_bp_worker_instance_history.CompleteHistoryForReminder(appContext, false, pendingHistoryEntry.history_id))
                                {
                                    appContext.Commit();
                                }
                                throw;
                            }
                        }
                    }

                }
                finally
                {
                    RoutingEngineThrottler.Current.DecrementAsyncTimerWorkingOnCount();
                }
            });

            return true;
        }

        /// <summary>
        /// This parameterless version opens its own ServiceContext and disposes it after the
        /// deletion.
        /// </summary>
        public override void RemoveFromDb()
        {
            using (var appContext = new ServiceContext())
            {
                RemoveFromDb(appContext);
            }
        }

        private void RemoveFromDb(IEntityContext appContext)
        {
            // If no matching row exists, nothing is deleted or committed.
            var matchRecord = task_reminder_timers.Find(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId, TriggerPara.WorkerInstanceId);
            if (matchRecord != null)
            {
                matchRecord.Delete(appContext);
                appContext.TryCommit(matchRecord);
            }
        }

        protected override CymeTixException GenerateVariableNotDefinedException(IEntityContext appContext, int instanceId)
        {
            var reminder = cf_bp_task_reminders.Get(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId);
            // The name stays empty when the reminder row is not found, and the exception is still
            // built.
            string reminderName = string.Empty;
            if (reminder != null)
            {
                reminderName = reminder.name;
            }
            return CymeTixExceptionFactory.Current
                .NewExceptionToLog(
                                    instanceId,
                                    cf_bp_main_instances.GetBPIdByMainInstanceId(appContext, instanceId),
                                    FormsErrorCode.ReminderVariableNotDefinedError, reminderName);
        }

    }
}
