/*
 * Schedules a process start on a one-shot System.Threading.Timer and reschedules it from its own
 * callback. SetTrigger replaces a pooled StartTimer entry for the same process, converts the start
 * time from the configured zone to UTC, and lets TimerTriggerTimeCalculator pick the next fire
 * time before adding a new pool entry. Each callback rechecks the stored trigger record and its
 * process, honours the end time and re-arms early wake-ups. When the time is due, it starts
 * routing and then either drops the pool entry or re-arms the timer for the next time. Due times
 * are clamped between 0 and int.MaxValue - 2 milliseconds.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.Forms.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace FormsModel.AutoTriggerModels.TimerAutoTrigger
{
    /// <summary>
    /// Timer Context.
    /// </summary>
    public class StartTimerContext : TimerContext
    {
        /// <summary>
        /// Start time.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Whether it's repeat.
        /// </summary>
        public bool isRepeat { get; set; }

        /// <summary>
        /// Whether it's non stop.
        /// </summary>
        public bool isNonStop { get; set; }

        /// <summary>
        /// Interval between timer.
        /// </summary>
        public int Interval { get; set; }

        /// <summary>
        /// End time, use for repeated timer.
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Repeat by day/week/month/year.
        /// </summary>
        public string RepeatBy { get; set; }

        /// <summary>
        /// Repeat by weekday.
        /// </summary>
        public List<bool> RepeatWeekDays { get; set; }

        /// <summary>
        /// Next repeat by weekday.
        /// </summary>
        public List<DateTime?> NextRepeatWeekDays { get; set; }

        /// <summary>
        /// Set Trigger.
        /// </summary>
        public override void SetTrigger(IEntityContext appContext)
        {
            // The first pooled StartTimer entry for this process is disposed and removed, so
            // calling SetTrigger again replaces that schedule instead of adding a second timer.
            var triggerRecord = TriggerRecord.Pool.FirstOrDefault(m => m.Value.context.TriggerPara.ProcessId == this.TriggerPara.ProcessId && m.Value.context.TriggerPara.TriggerType == "StartTimer");
            // FirstOrDefault on the pool returns a default pair with a null Value when nothing
            // matches.
            if (triggerRecord.Value != null)
            {
                ((TimerTriggerItem)triggerRecord.Value).timer.Dispose();
                TriggerRecord.Pool.TryRemove(triggerRecord.Key, out _);
            }

            // StartTime is read as a time in the TimeZone id and converted to UTC; the calculator
            // below also receives the unconverted StartTime.
            this.NextTriggerTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(this.StartTime, this.TimeZone, "UTC");
            this.NextRepeatWeekDays = new List<DateTime?>();
            // A non-repeating timer passes "none", so RepeatBy plays no part in its next time.
            this.NextTriggerTime = TimerTriggerTimeCalculator.UpdateNextTriggerTime(this.Interval, this.isRepeat ? this.RepeatBy : "none", this.NextTriggerTime, this.StartTime, this.TimeZone, this.RepeatWeekDays);

            var timeSpan = this.NextTriggerTime - DateTime.UtcNow;

            Timer timer = null;

            // Waits at or beyond int.MaxValue - 2 ms (about 24.8 days) are capped there. The
            // callback then wakes before NextTriggerTime and re-arms for the remainder.
            if (timeSpan.TotalMilliseconds >= int.MaxValue - 2)
            {
                timer = new Timer(new TimerCallback(this._CallBack), null, int.MaxValue - 2, Timeout.Infinite);
            }
            else
            {
                // A due time already in the past fires at once (0) rather than passing a negative
                // value. Timeout.Infinite makes the timer one-shot, so every later run needs an
                // explicit Change.
                timer = new Timer(new TimerCallback(this._CallBack), null, (long)timeSpan.TotalMilliseconds >= 0 ? (long)timeSpan.TotalMilliseconds : 0, Timeout.Infinite);
            }

            // The pool key is a fresh Guid string, so entries are found later by scanning values
            // for ProcessId and TriggerType rather than by key.
            TriggerRecord.Pool.TryAdd(Guid.NewGuid().ToString(), new TimerTriggerItem() { context = this, timer = timer });
        }

        private void _CallBack(object nopara)
        {
            // Timer callbacks run on a thread-pool thread, so the callback opens its own
            // ServiceContext for the database reads and the error log.
            using (var appContext = new ServiceContext())
            {
                try
                {
                    // The stored trigger is looked up with the same five keys that RemoveFromDb
                    // uses; if it is gone, the schedule is torn down.
                    var triggerRecord = cf_timers.FindTrigger(appContext, this.TriggerPara.TriggerType, this.TriggerPara.ProcessId, this.TriggerPara.MainInstanceId, this.TriggerPara.WorkerInstanceId, this.TriggerPara.CurrentStepId);
                    var triggerRecordFromPool = TriggerRecord.Pool.FirstOrDefault(m => m.Value.context.TriggerPara.ProcessId == this.TriggerPara.ProcessId && m.Value.context.TriggerPara.TriggerType == "StartTimer");

                    // The process is fetched only when a trigger record exists, and the null test
                    // on triggerRecord comes first in the condition below, so the is_deleted
                    // checks are short-circuited when it is null.
                    var processRecord = triggerRecord == null ? null : cf_bp_processes.GetProcessByProcessId(appContext, triggerRecord.process_id, ProcessPreLoading.None);
                    // clean trigger record if it was removed or its process is flagged as is_deleted.
                    if (triggerRecord == null
                    || processRecord.is_deleted == 1
                    || processRecord.cf_business_processes.is_deleted == 1
                    || processRecord.cf_business_processes.is_deleted == 1)
                    {
                        // Disposing the pool value and removing its key stops further callbacks;
                        // the same pair closes the schedule at every exit that ends it.
                        triggerRecordFromPool.Value.Dispose();
                        TriggerRecord.Pool.TryRemove(triggerRecordFromPool.Key, out _);
                        return;
                    }

                    // An end time applies only to repeating timers that are not non-stop. Once the
                    // end time, converted from TimeZone to UTC, has passed, the schedule ends
                    // without firing.
                    if (this.isRepeat && !this.isNonStop)
                    {
                        if (this.EndTime is DateTime dateTime && TimeZoneInfo.ConvertTimeBySystemTimeZoneId(dateTime, this.TimeZone, "UTC") < DateTime.UtcNow)
                        {
                            triggerRecordFromPool.Value.Dispose();
                            TriggerRecord.Pool.TryRemove(triggerRecordFromPool.Key, out _);
                            return;
                        }
                    }

                    TimeSpan timeSpan;

                    // check if base on data time wrong, if wrong, do not change time.
                    if (DateTime.UtcNow < this.NextTriggerTime)
                    {
                        // When woken before NextTriggerTime, for example after a capped wait, the
                        // timer is re-armed for the rest and nothing runs. With 30 days left, it
                        // is capped again at int.MaxValue - 2.
                        timeSpan = this.NextTriggerTime - DateTime.UtcNow;

                        var timeToTrigger = (long)timeSpan.TotalMilliseconds;
                        if (timeToTrigger >= int.MaxValue - 2)
                        {
                            ((TimerTriggerItem)triggerRecordFromPool.Value).timer.Change(int.MaxValue - 2, Timeout.Infinite);
                        }
                        else
                        {
                            ((TimerTriggerItem)triggerRecordFromPool.Value).timer.Change(timeToTrigger, Timeout.Infinite);
                        }
                        return;
                    }

                    // Routing starts a fresh run of the process: the worker instance and last
                    // submission ids are 0, and the host and user come from the trigger
                    // parameters.
                    var paras = new RoutingRequestParameters
                    {
                        ProcessId = this.TriggerPara.ProcessId,
                        ProcessWorkerInstanceId = 0,
                        FormsHost = this.TriggerPara.HostName,
                        LastSubmissionId = 0,
                        CurrentLogonUser = this.TriggerPara.CurrentUser,
                        DontSaveRecoverFileOnError = true
                    };

                    SharedContracts.IInstanceProcessingProxy proxy = new SharedContracts.InstanceProcessingProxy();
                    proxy.TriggerRouting(paras, true, RoutingMode.Timer);

                    // A one-off timer, or a repeating one with Interval 0, ends after this single
                    // run.
                    if (!this.isRepeat || this.Interval == 0)
                    {
                        triggerRecordFromPool.Value.Dispose();
                        TriggerRecord.Pool.TryRemove(triggerRecordFromPool.Key, out _);
                        return;
                    }

                    // The previous NextTriggerTime is passed as the base for the next one. If the
                    // result is already past, the clamp below fires the timer at once.
                    this.NextTriggerTime = TimerTriggerTimeCalculator.UpdateNextTriggerTime(this.Interval, this.isRepeat ? this.RepeatBy : "none", this.NextTriggerTime, this.StartTime, this.TimeZone, this.RepeatWeekDays);

                    timeSpan = this.NextTriggerTime - DateTime.UtcNow;

                    var timeToTriggerNext = (long)timeSpan.TotalMilliseconds;
                    if (timeToTriggerNext >= int.MaxValue - 2)
                    {
                        ((TimerTriggerItem)triggerRecordFromPool.Value).timer.Change(int.MaxValue - 2, Timeout.Infinite);
                    }
                    else
                    {
                        ((TimerTriggerItem)triggerRecordFromPool.Value).timer.Change(timeToTriggerNext >= 0 ? timeToTriggerNext : 0, Timeout.Infinite);
                    }
                    return;
                }
                catch (Exception e)
                {
                    // Exceptions are logged and swallowed. Because the timer is one-shot, an
                    // exception thrown before a Change call leaves it unarmed until SetTrigger
                    // runs again.
                    FormsLoggingService.Current.HandleError(appContext, e);
                }
            }
        }
    }
}
