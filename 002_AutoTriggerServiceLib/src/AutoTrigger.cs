namespace AutoTriggerServiceLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using AutoTriggerServiceLib.TimerAutoTrigger;
    using FormsModel.AutoTriggerModels;
    using FormsModel.AutoTriggerModels.TimerAutoTrigger;
    using FormsModel.SharedContracts;
    using Newtonsoft.Json;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Routing;

    /// <summary>
    /// The timer service (IAutoTrigger, hosted by the routing service's AutoTriggerServiceHost). Each timer lives in
    /// TriggerRecord.Pool as a System.Threading.Timer set by its trigger context: start, catch and boundary timers from
    /// the timer event of their step (cf_timers rows, trigger_para_json), task reminders through ReminderTimerService
    /// (task_reminder_timers rows). The callers keep the rows; this service keeps the timers.
    /// </summary>
    public class AutoTrigger : IAutoTrigger
    {
        private const string StartTimer = "StartTimer";
        private const string ReminderTimer = "ReminderTimer";
        private static int throttlingStarted;

        /// <summary>
        /// Sets the timers of every stored trigger (the routing service does so once it starts).
        /// </summary>
        public void PerformAllTriggers()
        {
            ReminderTimerService.Current.SetStopAutoTrigger(false);
            if (Interlocked.Exchange(ref throttlingStarted, 1) == 0)
            {
                TimerContext.StartDynamicThrottlingService();
            }

            List<string> candidates;
            using (var appContext = new TriggerServContext())
            {
                candidates = EntityModelHelper.GetEntityContext(appContext).cf_timers.Select(t => t.trigger_para_json).ToList();
            }
            foreach (string candidate in candidates)
            {
                this.PerformTriggerAction(candidate, true);
            }
            ReminderTimerService.Current.PerformAllTriggers();
            WCFServiceRegistry.Timer = WCFServiceStatus.Running;
        }

        /// <summary>
        /// Sets the timer of one stored trigger, given as its parameter's JSON.
        /// </summary>
        public void PerformTriggerAction(string candidate, bool ignoreError)
        {
            try
            {
                this.SetTrigger(JsonConvert.DeserializeObject<AutoTriggerParameter>(candidate));
            }
            catch (Exception ex) when (ignoreError)
            {
                using (var appContext = new TriggerServContext())
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                }
            }
        }

        /// <summary>
        /// (Re)sets the trigger's timer: a reminder through ReminderTimerService, any other through the timer event
        /// definitions of its step (a start timer: of the process's timer start events).
        /// </summary>
        public void SetTrigger(AutoTriggerParameter triggerPara)
        {
            this.Remove(p => Same(p, triggerPara));
            if (triggerPara.TriggerType == ReminderTimer)
            {
                ReminderTimerService.Current.PerformTriggerAction(triggerPara);
                return;
            }

            using (var appContext = new TriggerServContext())
            {
                List<int> stepIds = triggerPara.TriggerType == StartTimer
                    ? EntityModelHelper.GetEntityContext(appContext).cf_bp_steps
                        .Where(s => s.process_id == triggerPara.ProcessId && s.step_type == "startEvent" && s.step_sub_type == "timer" && s.is_deleted == 0)
                        .Select(s => s.step_id).ToList()
                    : new List<int> { triggerPara.CurrentStepId };
                foreach (int stepId in stepIds)
                {
                    var step = new RoutingStep(appContext) { ProcessId = triggerPara.ProcessId, StepId = stepId };
                    step.GetFlowObjectFromDb();
                    (step.FlowObject as Event)?.RegisterEventTriggers(triggerPara);
                }
            }
        }

        public void UpdateTriggerList(List<AutoTriggerParameter> triggerParaList)
        {
            triggerParaList.ForEach(this.SetTrigger);
        }

        public void RemoveTrigger(AutoTriggerParameter triggerPara)
        {
            this.Remove(p => Same(p, triggerPara));
        }

        public void RemoveTriggerByProcess(List<int> processIds)
        {
            this.Remove(p => processIds.Contains(p.ProcessId));
        }

        public void RemoveStartTriggerByProcess(List<int> processIds)
        {
            this.Remove(p => p.TriggerType == StartTimer && processIds.Contains(p.ProcessId));
        }

        public void RemoveTriggerByInstance(List<int> instanceIds)
        {
            this.Remove(p => instanceIds.Contains(p.MainInstanceId));
        }

        /// <summary>
        /// Removes the timers of one timer definition (e.g. a reminder) on every instance.
        /// </summary>
        public void RemoveTriggerByTimer(AutoTriggerParameter triggerPara)
        {
            this.Remove(p => p.TriggerType == triggerPara.TriggerType && p.ProcessId == triggerPara.ProcessId && p.CurrentStepId == triggerPara.CurrentStepId);
        }

        /// <summary>
        /// Stops every timer (the routing service stops).
        /// </summary>
        public void ReleaseResource()
        {
            ReminderTimerService.Current.SetStopAutoTrigger(true);
            this.Remove(p => true);
            TimerContext.StopDynamicThrottlingService();
            Interlocked.Exchange(ref throttlingStarted, 0);
            WCFServiceRegistry.Timer = WCFServiceStatus.Stopped;
        }

        private static bool Same(AutoTriggerParameter a, AutoTriggerParameter b)
        {
            return a.TriggerType == b.TriggerType && a.ProcessId == b.ProcessId && a.MainInstanceId == b.MainInstanceId
                && a.WorkerInstanceId == b.WorkerInstanceId && a.CurrentStepId == b.CurrentStepId;
        }

        private void Remove(Func<AutoTriggerParameter, bool> match)
        {
            foreach (var entry in TriggerRecord.Pool.Where(e => e.Value.context?.TriggerPara != null && match(e.Value.context.TriggerPara)).ToList())
            {
                if (TriggerRecord.Pool.TryRemove(entry.Key, out TriggerItem item))
                {
                    item.DisposeTimer();
                }
            }
        }
    }
}
