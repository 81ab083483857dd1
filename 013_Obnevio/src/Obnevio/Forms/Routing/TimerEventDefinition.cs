/*
 * Holds a timer event's settings, checks them in Validate, and turns them into a trigger context
 * in RegisterEventTrigger. Registration branches on the trigger type. "StartTimer" builds a
 * StartTimerContext from start and end dates and repeat rules, "CatchTimer" builds a
 * CatchTimerContext from the wait options, and "BoundaryTimer" builds a BoundaryTimerContext that
 * also carries repeat settings. Each branch marks the matching timer record found by
 * cf_timers.FindTrigger. All date strings are parsed with the fixed format "yyyy-MM-ddThh:mm tt"
 * in the invariant culture. The weekly repeat-day check is shared by validation and registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;

using FormsModel.AutoTriggerModels;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;
using FormsModel.AutoTriggerModels.TimerAutoTrigger;
using FormsResource.Properties;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// To choose the timer is to be repeated according to which period
    /// </summary>
    [DataContract(Name = "timerEventDefinition", Namespace = "")]
    public class TimerEventDefinition : EventDefinition
    {
        /// <summary>
        /// To choose the timer is to be repeated according to which period - values not initialized only when repeatable = false
        /// </summary>
        [DataMember(Name = "repeat", EmitDefaultValue = false)]
        public string RepeatPeriodUnit { get; set; }
        /// <summary>
        /// To choose the timer is to be repeated according to which period length
        /// </summary>
        [DataMember(Name = "repeatEvery", EmitDefaultValue = false)]
        public int RepeatPeriodLength { get; set; }
        /// <summary>
        /// The start time of the timer
        /// </summary>
        [DataMember(Name = "timeStartDate", EmitDefaultValue = false)]
        public string StartTime { get; set; }
        /// <summary>
        /// The end option of the timer
        /// </summary>
        [DataMember(Name = "ends", EmitDefaultValue = false)]
        public string Ends { get; set; }
        /// <summary>
        /// The end time of the timer
        /// </summary>
        [DataMember(Name = "timeEndDate", EmitDefaultValue = false)]
        public string EndTime { get; set; }
        /// <summary>
        /// If timer is repeated in weeks, which days will it be repeated on
        /// </summary>
        [DataMember(Name = "repeatWeekDays", EmitDefaultValue = false)]
        public List<bool> RepeatWeekDays { get; set; }

        /// <summary>
        /// Whether trigger schedule excludes weekend
        /// </summary>
        [DataMember(Name = "excludeWeekends", EmitDefaultValue = false)]
        public bool ExcludeWeekends { get; set; }

        /// <summary>
        /// Wait_blank for ? days , the field is the number of days
        /// </summary>
        [DataMember(Name = "waitBlankDays", EmitDefaultValue = false)]
        public int? WaitBlankDays { get; set; }

        /// <summary>
        /// Wait_blank for ? days , the field is the variable
        /// </summary>
        [DataMember(Name = "waitBlankOperationOpt", EmitDefaultValue = false)]
        public int WaitBlankVariable { get; set; }

        /// <summary>
        /// Wait_Blank time range expression
        /// </summary>
        [DataMember(Name = "waitBlankRangeOpt", EmitDefaultValue = false)]
        public string WaitBlankRangeOpt { get; set; }

        /// <summary>
        /// Wait until time field
        /// </summary>
        [DataMember(Name = "waitUntilTime", EmitDefaultValue = false)]
        public string WaitUntilTime { get; set; }

        /// <summary>
        /// Timer option - wait_util, wait_blank & wait_for
        /// </summary>
        [DataMember(Name = "timerOpt", EmitDefaultValue = false)]
        public string TimerOpt { get; set; }
        /// <summary>
        /// Wait forms total seconds
        /// </summary>
        [DataMember(Name = "waitForTotalSeconds", EmitDefaultValue = false)]
        public int WaitSeconds { get; set; }

        /// <summary>
        /// The boundary timer is repeatable or not
        /// </summary>
        [DataMember(Name = "repeatable")]
        public bool? Repeatable { get; set; }


        #region repeat

        /// <summary>
        /// Boundary Timer repeat Option
        /// </summary>
        [DataMember(Name = "repeatOpt", EmitDefaultValue = false)]
        public string RepeatOption { get; set; }

        /// <summary>
        /// Boundary Timer Repeat Interval
        /// </summary>
        [DataMember(Name = "repeatInterval", EmitDefaultValue = false)]
        public int RepeatInterval { get; set; }

        /// <summary>
        /// Whether repetition schedule excludes weekend
        /// </summary>
        [DataMember(Name = "excludeWeekendsRepeat", EmitDefaultValue = false)]
        public bool ExcludeWeekendsRepeat { get; set; }

        /// <summary>
        /// Boundary Timer cancelActivity
        /// </summary>
        [DataMember(Name = "cancelActivity", EmitDefaultValue = true)]
        public bool CancelActivity { get; set; }

        /// <summary>
        /// The boundary timer repeat limit
        /// </summary>
        [DataMember(Name = "repeatLimit", EmitDefaultValue = false)]
        public int? RepeatLimit { get; set; }

        #endregion

        /// <summary>
        /// Validate the attribute value of the timer
        /// </summary>
        /// <param name="routingErrors"></param>
        /// <param name="name"></param>
        /// <param name="process"></param>
        /// <param name="evnt"></param>
        public override void Validate(List<RoutingValidationError> routingErrors, string name, RoutingProcess process, Event evnt)
        {
            // Appends one error per failed check to routingErrors. Some branches return right
            // after their error, so later checks in that branch are skipped.
            string error = null;
            RoutingValidationError routingError = null;
            // The start, end and weekly-day checks run only when a repeat unit is set. A null
            // RepeatPeriodUnit skips all of them.
            if (this.RepeatPeriodUnit != null)
            {
                DateTime? startDT = null;
                try
                {
                    // "hh" with "tt" is a 12-hour clock, so the hour must be 01 to 12 followed by
                    // AM or PM. A null or non-matching StartTime makes ParseExact throw, which is
                    // reported as a missing start time, and startDT stays null.
                    startDT = DateTime.ParseExact(this.StartTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture);
                }
                catch
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_START_TIME, name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_START_TIME");
                    routingErrors.Add(routingError);
                }
                // With unit "none" no end date is checked. The same holds when Ends is "never",
                // since the timer has no end.
                if (this.RepeatPeriodUnit != "none")
                {
                    if (this.Ends != "never")
                    {
                        DateTime? endDT = null;
                        try
                        {
                            // A null or badly formatted EndTime throws here, is reported as a
                            // missing end time, and leaves endDT null.
                            endDT = DateTime.ParseExact(this.EndTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            error = string.Format(Resources.STR_VALIDATE_NO_END_TIME, name);
                            routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_END_TIME");
                            routingErrors.Add(routingError);
                        }
                        // The order of start and end is compared only when both dates parsed. A
                        // parse failure was already reported above and adds no second error here.
                        if (startDT.HasValue && endDT.HasValue
                            && startDT >= endDT)
                        {
                            error = string.Format(Resources.STR_VALIDATE_START_TIMER_WRONG_END_TIME, name);
                            routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_START_TIMER_WRONG_END_TIME");
                            routingErrors.Add(routingError);
                        }
                    }
                }
                // A weekly repeat with no day selected is an error. CheckWeeklyRepeatDayEmpty is
                // false for every other unit.
                if (this.CheckWeeklyRepeatDayEmpty())
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_REPEAT_ON, name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_REPEAT_ON");
                    routingErrors.Add(routingError);
                }
            }
            // A waitUntil timer must have a wait time. Only emptiness is checked here; the date
            // format is not.
            if (this.TimerOpt == "waitUntil")
            {
                if (string.IsNullOrEmpty(this.WaitUntilTime))
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_WAIT_UNTIL_TIME, name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_WAIT_UNTIL_TIME");
                    routingErrors.Add(routingError);
                    return;
                }
            }
            else if (this.TimerOpt == "waitBlank")
            {
                // A missing day count is reported, but validation goes on to check the variable as
                // well.
                if (!this.WaitBlankDays.HasValue)
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_WAIT_BLANK_DAY, name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_WAIT_BLANK_DAY");
                    routingErrors.Add(routingError);
                }
                // Zero, the default for int, means no variable was chosen. The method returns
                // before looking up a dataset for it.
                if (this.WaitBlankVariable == default(int))
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_VARIABLE, name, process.Name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_NO_VARIABLE");
                    routingErrors.Add(routingError);
                    return;
                }
                // validate whether WaitBlankVariable is a valid dataset
                var dataset = cf_bp_dataset.GetDatasetById(this._AppContext, this.WaitBlankVariable);
                // The variable must name an existing dataset that is not flagged deleted, meaning
                // is_deleted is not 1.
                if (dataset == null || dataset.is_deleted == 1)
                {
                    error = string.Format(Resources.STR_VALIDATE_INVALID_TIMER_VAR, name, process.Name);
                    routingError = evnt.CreateRoutingError(process, error, "STR_VALIDATE_INVALID_TIMER_VAR");
                    routingErrors.Add(routingError);
                    return;
                }
            }
        }

        /// <summary>
        /// Register Timer trigger
        /// </summary>
        /// <param name="triggerPara"></param>
        /// <param name="appContext"></param>
        /// <returns></returns>
        public override TriggerContextBase RegisterEventTrigger(AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            // The process's time zone is read once and copied into whichever context gets built.
            IBusinessProcessRepository bpRepo = new BusinessProcessRepository(appContext);
            TriggerContextBase context = null;
            var processEnviroment = bpRepo.GetTimeZoneByProcessId(triggerPara.ProcessId);

            if (triggerPara.TriggerType == "StartTimer")
            {
                // A null StartTime returns at once, before the commit at the end. An empty string
                // passes this check, and the start then becomes default(DateTime) below.
                if (this.StartTime == null)
                {
                    return null;
                }
                if (!this.Repeatable.HasValue)
                {
                    // When Repeatable was not set, it is derived from the unit. Any unit other
                    // than "none", including a null unit, counts as repeating: a null unit gives
                    // null != "none", which is true.
                    this.Repeatable = (this.RepeatPeriodUnit != "none");
                }
                // A weekly repeat with no days is logged as STR_TRIGGER_NO_REPEAT_ON against the
                // process's business process id. Registration then returns null without
                // committing.
                if (this.CheckWeeklyRepeatDayEmpty())
                {
                    var process = bpRepo.GetBusinessProcessByProcessId(triggerPara.ProcessId, null);

                    var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(triggerPara.MainInstanceId, process.bp_id,
                            FormsErrorCode.STR_TRIGGER_NO_REPEAT_ON);
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    return null;
                }

                // isNonStop is true only when Ends is "never". An empty EndTime gives a null
                // EndTime, and RepeatBy takes the unit string as it is.
                context = new StartTimerContext()
                {
                    StartTime = !string.IsNullOrEmpty(this.StartTime) ? DateTime.ParseExact(this.StartTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture) : default(DateTime),
                    isRepeat = this.Repeatable.Value,
                    isNonStop = this.Ends == "never",
                    Interval = this.RepeatPeriodLength,
                    EndTime = !string.IsNullOrEmpty(this.EndTime) ? new DateTime?(DateTime.ParseExact(this.EndTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture)) : null,
                    RepeatBy = this.RepeatPeriodUnit,
                    RepeatWeekDays = this.RepeatWeekDays,
                    TriggerPara = triggerPara,
                    TimeZone = processEnviroment
                };

                EntityModelHelper.GetEntityContext(appContext);

                try
                {
                    // Flags the process as auto-triggered and marks any existing timer record for
                    // this trigger. Failures here are logged, not rethrown, so the context is
                    // still returned.
                    var process = cf_bp_processes.GetProcessByProcessId(appContext, triggerPara.ProcessId);
                    process.is_autoTriggered = true;

                    var timer = cf_timers.FindTrigger(appContext, triggerPara.TriggerType, triggerPara.ProcessId, triggerPara.MainInstanceId, triggerPara.WorkerInstanceId, triggerPara.CurrentStepId);
                    if (timer != null)
                    {
                        timer.MarkTrigger();
                    }
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                }

            }
            else if (triggerPara.TriggerType == "CatchTimer")
            {
                // An empty WaitUntilTime becomes default(DateTime), and a null WaitBlankDays
                // becomes 0 days.
                context = new CatchTimerContext()
                {
                    WaitOpt = this.TimerOpt,
                    WaitUntilTime = !string.IsNullOrEmpty(this.WaitUntilTime) ? DateTime.ParseExact(this.WaitUntilTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture) : default(DateTime),
                    WaitForSeconds = this.WaitSeconds,
                    WaitDays = this.WaitBlankDays.GetValueOrDefault(),
                    NoWeekends = this.ExcludeWeekends,
                    WaitRangeOpt = this.WaitBlankRangeOpt,
                    WaitVariable = this.WaitBlankVariable,
                    TimeZone = processEnviroment,
                    TriggerPara = triggerPara
                };

                try
                {
                    // Failures while marking the timer are logged and swallowed, so the catch
                    // context is still returned.
                    var timer = cf_timers.FindTrigger(appContext, triggerPara.TriggerType, triggerPara.ProcessId, triggerPara.MainInstanceId, triggerPara.WorkerInstanceId, triggerPara.CurrentStepId);
                    if (timer != null)
                    {
                        timer.MarkTrigger();
                    }
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                }
            }
            else if (triggerPara.TriggerType == "BoundaryTimer")
            {
                // A boundary timer with no Repeatable value is treated as not repeatable.
                this.Repeatable = !this.Repeatable.HasValue ? false : this.Repeatable;

                // A waitUntil timer with an empty time builds no context. The method then returns
                // null, but the commit below still runs.
                if (this.TimerOpt != "waitUntil" || !string.IsNullOrEmpty(WaitUntilTime))
                {
                    context = new BoundaryTimerContext
                    {
                        WaitOpt = this.TimerOpt,
                        WaitUntilTime = !string.IsNullOrEmpty(this.WaitUntilTime) ? DateTime.ParseExact(this.WaitUntilTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture) : default(DateTime),
                        WaitForSeconds = this.WaitSeconds,
                        WaitDays = this.WaitBlankDays.GetValueOrDefault(),
                        NoWeekends = this.ExcludeWeekends,
                        WaitRangeOpt = this.WaitBlankRangeOpt,
                        WaitVariable = this.WaitBlankVariable,

                        IsRepeatable = !this.CancelActivity && this.Repeatable.Value,
                        RepeatOpt = !this.CancelActivity && this.Repeatable.Value ? RepeatOption : "none",
                        RepeatLength = this.CancelActivity ? 0 : RepeatInterval,
                        NoWeekendsRepeat = this.ExcludeWeekendsRepeat,
                        RepeatLimit = this.RepeatLimit,

                        TimeZone = processEnviroment,
                        TriggerPara = triggerPara
                    };

                    try
                    {
                        // The matching timer record is marked the same way as in the other
                        // branches, and errors are only logged.
                        var timer = cf_timers.FindTrigger(appContext, triggerPara.TriggerType, triggerPara.ProcessId, triggerPara.MainInstanceId, triggerPara.WorkerInstanceId, triggerPara.CurrentStepId);
                        if (timer != null)
                        {
                            timer.MarkTrigger();
                        }
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(appContext, ex);
                    }
                }
            }
            // Reached by every branch that did not return early, including an unknown trigger
            // type, which commits and returns null.
            appContext.Commit();
            return context;
        }

        /// <summary>
        /// True only for the "weekly" unit when the day list is null or holds no true entry. For
        /// example, seven false entries give true, and any single true entry gives false.
        /// </summary>
        private bool CheckWeeklyRepeatDayEmpty()
        {
            if (this.RepeatPeriodUnit == "weekly")
            {
                return this.RepeatWeekDays == null || !this.RepeatWeekDays.Any(wd => wd);
            }
            return false;
        }

        internal override string GetEventDefinitionType()
        {
            // Type key for timer definitions.
            return "timer";
        }
    }
}
