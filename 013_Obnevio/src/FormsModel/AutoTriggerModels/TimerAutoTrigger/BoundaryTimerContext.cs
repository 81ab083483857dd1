/*
 * Runs a timer attached to a workflow step as a boundary event, and can repeat it. SetTrigger
 * works out NextTriggerTime from one of three wait modes. GenerateTimer then starts a one-shot
 * System.Threading.Timer and stores it in the shared TriggerRecord.Pool. When the timer fires,
 * _FireTimer checks the database before routing: the cf_timers row must still exist, the process
 * must not be deleted, the main instance must be started and the worker instance must not be
 * finished. After a successful route, a repeatable timer moves NextTriggerTime forward and re-arms
 * the same Timer object. Otherwise the pool entry is disposed and removed.
 */
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.Forms.Service;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FormsModel.AutoTriggerModels.TimerAutoTrigger
{
  public class BoundaryTimerContext : TimerContext
  {
    /// <summary>
    /// Milliseconds. Used as the shortest wait for an overdue timer, and as a grace period added to
    /// a slightly late gap.
    /// </summary>
    private const double START_DELAY = 5000;
    /// <summary>
    /// Milliseconds. A gap at or below this (one minute or more overdue) counts as missed rather
    /// than just late.
    /// </summary>
    private const double DEVIATION_DELAY = -60000; // 1min

    [JsonProperty]
    public DateTime WaitUntilTime { get; set; }

    [JsonProperty]
    public bool NoWeekends { get; set; }

    [JsonProperty]
    public int WaitForSeconds { get; set; }

    [JsonProperty]
    public string WaitOpt { get; set; }

    [JsonProperty]
    public int WaitDays { get; set; }

    [JsonProperty]
    public string WaitRangeOpt { get; set; }

    [JsonProperty]
    public int WaitVariable { get; set; }

    [JsonProperty]
    public bool IsRepeatable { get; set; }

    [JsonProperty]
    public string RepeatOpt { get; set; }

    [JsonProperty]
    public int RepeatLength { get; set; }

    [JsonProperty]
    public bool NoWeekendsRepeat { get; set; }

    /// <summary>
    /// A null value means repeats are not counted or limited.
    /// </summary>
    [JsonProperty]
    public int? RepeatLimit { get; set; }

    /// <summary>
    /// If NextTriggerTime cannot be computed, for example because a variable or history row is
    /// missing, the matching cf_timers row is deleted and committed. No in-memory timer is created
    /// and the exception is swallowed.
    /// </summary>
    public override void SetTrigger(IEntityContext appContext)
    {
      try
      {
        // some process instances might be suspended or terminated, then the timer remained in the DB attached to the process
        // so need to explicitly clear those timers here, otherwise exceptions will be thrown when we try to create those POST requests
        _UpdateNextTriggerTime(appContext);
      }
      catch (Exception)
      {
        var item = cf_timers.FindTrigger(appContext,
          TriggerPara.TriggerType,
          TriggerPara.ProcessId,
          TriggerPara.MainInstanceId,
          TriggerPara.WorkerInstanceId,
          TriggerPara.CurrentStepId);
        if (item != null)
        {
          item.DeleteTrigger(appContext);
          appContext.TryCommit(item);
        }

        return;
      }
      // Runs only after NextTriggerTime has been set without error.
      GenerateTimer(appContext);
    }

    protected void GenerateTimer(IEntityContext appContext)
    {
      Timer timer = null;
      double gap = (NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;

      // A repeatable timer that was missed by a minute or more moves forward one repeat interval,
      // only once. The result can still lie in the past.
      if (gap <= DEVIATION_DELAY && IsRepeatable)
      {
        _UpdateNextTriggerTimeRepeatable(); // update the next trigger time before process repeat
        gap = (NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;
      }

      // Example: a gap of -3000 becomes 2000, so the timer fires 5 s after the planned time. A gap
      // of -30000 gives -25000, which is still not positive, so it becomes 5000. Any gap at or
      // below -60000 also becomes 5000. A positive gap is kept as it is.
      gap = gap <= 0 ? ((gap <= DEVIATION_DELAY || (gap + START_DELAY) <= 0) ? START_DELAY : (gap + START_DELAY)) : gap;
      // The due time is capped at int.MaxValue - 2 ms, about 24.86 days. A longer wait makes the
      // timer fire early, and _FireTimer then re-arms it for the remaining time.
      if (gap >= int.MaxValue - 2)
      {
        // Will be one month of wait time
        timer = new Timer(_CallBack, null, int.MaxValue - 2, -1);
      }
      else
      {
        timer = new Timer(_CallBack, null, (long)gap, -1);
      }

      // The random key is never used for lookup. Later code finds this entry by comparing
      // TriggerPara. The pool entry keeps a reference to the Timer and its context.
      TriggerRecord.Pool.TryAdd(Guid.NewGuid().ToString(), new TimerTriggerItem() { context = this, timer = timer });
      var timeZone = System.TimeZone.CurrentTimeZone.StandardName;
      // The log shows the trigger time converted to server local time, together with the server's
      // standard time-zone name.
      var eventMessage = $"Timer {TriggerPara.TriggerType} registered on step {TriggerPara.CurrentStepId} worker instance {TriggerPara.WorkerInstanceId} main instance {TriggerPara.MainInstanceId}, next trigger time is {NextTriggerTime.ToLocalTime().ToString("M/d/yyyy HH:mm:ss")} ({timeZone})";
      FormsLoggingService.Current.LogDebugInfo(appContext, eventMessage, nameof(GenerateTimer));
    }

    /// <summary>
    /// Every firing gets its own ServiceContext, which is disposed at the end. Exceptions are
    /// caught and logged here because nothing awaits this async void method.
    /// </summary>
    protected async void _CallBack(object nopara)
    {
      using (IEntityContext appContext = new ServiceContext())
      {
        try
        {
          await _ExecuteCallbackAsync(_FireTimer, appContext).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
          FormsLoggingService.Current.HandleError(appContext, ex);
        }

      }
    }

    /// <summary>
    /// Runs a series of checks. At each exit that means the timer is no longer needed, the pool
    /// entry is disposed and removed. The argument is returned unchanged.
    /// </summary>
    protected int _FireTimer(int nopara, IEntityContext appContext)
    {
      // Resets the context's persistence state before the database reads below.
      appContext.ClearPersistenceContext();
      appContext.InitializePersistenceContext();

      // Takes the first pool entry whose TriggerPara equals this context's.
      KeyValuePair<string, TriggerItem> keyPair = TriggerRecord.Pool.FirstOrDefault(m => (m.Value.context.TriggerPara == this.TriggerPara));
      TriggerItem item;

      // The cf_timers row can be removed while the in-memory timer is still pending, and that ends
      // this timer.
      if (!IsTimerExist(appContext))
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out item);
        return nopara;
      }

      cf_bp_processes process = cf_bp_processes.GetProcessByProcessId(appContext, TriggerPara.ProcessId, ProcessPreLoading.NO_PRELOADING);
      cf_bp_main_instances miInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(appContext, TriggerPara.MainInstanceId);
      // If no main instance is found, status is 0, and that value goes through the STARTED
      // comparison.
      int status = miInstance == null ? 0 : miInstance.status;
      if (process.is_deleted == 1 || process.cf_business_processes.is_deleted == 1 || status != (int)MIStatus.STARTED)
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out item);
        return nopara;
      }

      cf_bp_worker_instances attachedWi = cf_bp_worker_instances.GetProcessWorkerInstanceById(appContext, TriggerPara.WorkerInstanceId);
      string wiStatus = cf_bp_worker_instance_history.GetHistoryByWorkerInstance(appContext, attachedWi).status;

      // Any of these worker-instance statuses ends the timer without routing.
      if (wiStatus.Equals("interrupte") || wiStatus.Equals("complete") || wiStatus.Equals("terminate") || wiStatus.Equals("skipped"))
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out item);
        return nopara;
      }

      // The timer fired early because of the due-time cap. Example: a 40-day wait first fires
      // after about 24.86 days, then is re-armed here for about 15.14 days.
      if (DateTime.UtcNow < NextTriggerTime)
      {
        //Generate another timer to fire at NextTriggerTime
        var nextGap = (NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;
        if (nextGap >= int.MaxValue - 2)
        {
          // Will be one month of wait time
          ((TimerTriggerItem)keyPair.Value).timer.Change(int.MaxValue - 2, -1);
        }
        else
        {
          ((TimerTriggerItem)keyPair.Value).timer.Change((long)nextGap, -1);
        }

        return nopara;
      }

      // The count is only queried when a repeat limit applies; otherwise it is 0.
      int timerHistoryCount = GetTimerExecuteHistoryCount(appContext, attachedWi);
      if (!AllowTimerExecuteTrigger(appContext, attachedWi, timerHistoryCount))
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out item);
        return nopara;
      }

      // On throttling, the same timer is re-armed after GetDelayTime. NextTriggerTime is left
      // unchanged, so the next firing repeats every check above.
      if (!TriggerAction())
      {
        // If the routing return WaitForLater, then add a delay and retry.
        var delayTime = GetDelayTime();
        ((TimerTriggerItem)keyPair.Value).timer.Change(delayTime, -1);
        FormsLoggingService.Current.LogDebugInfo(appContext, $"Timer trigger thorttling is reached, delay boundary timer {delayTime} milliseconds.", $"{nameof(BoundaryTimerContext)} {nameof(_FireTimer)}");
        return nopara;
      }

      // Reached only after routing succeeded. This decides between disposing the timer and
      // scheduling the next repeat.
      if (!AllowTimerRegisterRepeat(appContext, timerHistoryCount))
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out item);
      }
      else
      {
        // If the advanced time is still in the past, newGap is negative and the timer fires again
        // after START_DELAY.
        _UpdateNextTriggerTimeRepeatable(); // update the next trigger time before process repeat
        long newGap = (long)(NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;
        if (newGap >= int.MaxValue - 2)
        {
          ((TimerTriggerItem)keyPair.Value).timer.Change(int.MaxValue - 2, -1);
        }
        else
        {
          ((TimerTriggerItem)keyPair.Value).timer.Change(newGap < 0 ? (long)START_DELAY : newGap, -1);
        }

        // An empty hook by default, called after each repeat is scheduled.
        UpdateOnRepeat(appContext);
        var timeZone = System.TimeZone.CurrentTimeZone.StandardName;
        var eventMessage = $"Timer {TriggerPara.TriggerType} repeat registered on step {TriggerPara.CurrentStepId} worker instance {TriggerPara.WorkerInstanceId} main instance {TriggerPara.MainInstanceId}, next trigger time is {NextTriggerTime.ToLocalTime().ToString("M/d/yyyy HH:mm:ss")} ({timeZone})";
        FormsLoggingService.Current.LogDebugInfo(appContext, eventMessage, nameof(_FireTimer));
      }
      return nopara;
    }

    protected virtual bool IsTimerExist(IEntityContext appContext)
    {
      return cf_timers.FindTrigger(appContext,
        TriggerPara.TriggerType,
        TriggerPara.ProcessId,
        TriggerPara.MainInstanceId,
        TriggerPara.WorkerInstanceId,
        TriggerPara.CurrentStepId) != null;
    }

    protected virtual int GetTimerExecuteHistoryCount(IEntityContext appContext, cf_bp_worker_instances attachedWi)
    {
      if (!IsRepeatable || !RepeatLimit.HasValue)
      {
        return 0;
      }

      // get timer execute history
      return cf_bp_worker_instance_history.GetHistoryCountByWorkerInstanceRefId(appContext, TriggerPara.WorkerInstanceId, TriggerPara.ProcessId, TriggerPara.CurrentStepId);
    }

    /// <summary>
    /// A one-shot timer may run only while its step history is not complete. A repeatable timer
    /// runs while it is within RepeatLimit.
    /// </summary>
    protected virtual bool AllowTimerExecuteTrigger(IEntityContext appContext, cf_bp_worker_instances attachedWi, int timerHistoryCount)
    {
      if (!IsRepeatable)
      {
        return !TimerHasBeenExecuted(appContext, attachedWi);
      }
      else
      {
        return TimerHasNotReachedLimit(appContext, timerHistoryCount);
      }
    }

    /// <summary>
    /// Looks up the worker instance by its ref id, then that instance's history for the current
    /// step. It returns true only when that history's status is complete. If either lookup finds
    /// nothing, it returns false.
    /// </summary>
    protected virtual bool TimerHasBeenExecuted(IEntityContext appContext, cf_bp_worker_instances attachedWi)
    {
      cf_bp_worker_instances wi = cf_bp_worker_instances.GetProcessWorkerInstanceByRefId(appContext, TriggerPara.WorkerInstanceId);
      if (wi != null)
      {
        cf_bp_worker_instance_history history = cf_bp_worker_instance_history.GetHistoryByWorkerInstance(appContext, wi, TriggerPara.CurrentStepId);
        if (history != null)
        {
          return history.status.Equals("complete");
        }
      }
      return false;
    }

    protected virtual bool TimerHasNotReachedLimit(IEntityContext appContext, int timerHistoryCount)
    {
      if (RepeatLimit.HasValue)
      {
        // Uses <=, while AllowTimerRegisterRepeat uses <. With RepeatLimit 3 and a count of 3,
        // this run still executes but no further repeat is registered.
        bool res = timerHistoryCount <= RepeatLimit.Value;
        if (!res)
        {
          var eventMessage = $"Timer {TriggerPara.TriggerType} repeat limit (={RepeatLimit.Value}) reached, timer should not execute on step {TriggerPara.CurrentStepId} worker instance {TriggerPara.WorkerInstanceId} main instance {TriggerPara.MainInstanceId}";
          FormsLoggingService.Current.LogDebugInfo(appContext, eventMessage, "AllowTimerExecuteRepeat");
        }
        return res;
      }

      // default is always allow executing timer
      return true;
    }

    /// <summary>
    /// A non-repeatable timer returns false. A repeatable timer with no RepeatLimit returns true.
    /// </summary>
    protected virtual bool AllowTimerRegisterRepeat(IEntityContext appContext, int timerHistoryCount)
    {
      if (IsRepeatable)
      {
        if (RepeatLimit.HasValue)
        {
          bool res = timerHistoryCount < RepeatLimit.Value;
          if (!res)
          {
            var eventMessage = $"Timer {TriggerPara.TriggerType} repeat limit (={RepeatLimit.Value}) reached, timer should not register repeat on step {TriggerPara.CurrentStepId} worker instance {TriggerPara.WorkerInstanceId} main instance {TriggerPara.MainInstanceId}";
            FormsLoggingService.Current.LogDebugInfo(appContext, eventMessage, nameof(AllowTimerRegisterRepeat));
          }
          return res;
        }
      }

      return IsRepeatable;
    }

    protected virtual void UpdateOnRepeat(IEntityContext appContext)
    {
    }

    /// <summary>
    /// Sends a timer-mode routing request with BoundaryEventId set to the current step. It returns
    /// false only when the response asks to wait for later.
    /// </summary>
    protected virtual bool TriggerAction()
    {
      var requestParameters = new RoutingRequestParameters()
      {
        ProcessId = TriggerPara.ProcessId,
        ProcessWorkerInstanceId = TriggerPara.WorkerInstanceId,
        MainProcessInstanceId = TriggerPara.MainInstanceId,
        BoundaryEventId = TriggerPara.CurrentStepId,
        FormsHost = TriggerPara.HostName,
        LastSubmissionId = TriggerPara.LastSubmissionId,
        CurrentLogonUser = TriggerPara.CurrentUser,
        DontSaveRecoverFileOnError = true
      };
      var proxy = new InstanceProcessingProxy();
      // We assume that if routingResponse.WaitForLater is true, then the ThrottlingExecutionException encountered.
      var routingResponse = proxy.TriggerRouting(requestParameters, false, RoutingMode.Timer);
      return !routingResponse.WaitForLater;
    }

    /// <summary>
    /// An unrecognized WaitOpt leaves NextTriggerTime unchanged. waitUntil converts WaitUntilTime
    /// from the configured time zone to UTC. waitFor counts from the start date of the first
    /// history entry for the attached step. If that entry or its start date is missing, this
    /// throws, and SetTrigger handles that as a failure.
    /// </summary>
    protected void _UpdateNextTriggerTime(IEntityContext appContext)
    {
      switch (WaitOpt)
      {
        case "waitUntil":
          NextTriggerTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(WaitUntilTime, TimeZone, "UTC");
          break;
        case "waitFor":
          var historyMatch = cf_bp_worker_instance_history.GetFirstHistoryByInstanceStep(appContext, TriggerPara.WorkerInstanceId, TriggerPara.AttachedToStepId);
          DateTime attachedStepStartDate = historyMatch.start_date.Value;
          NextTriggerTime = TimerTriggerTimeCalculator.GetWaitForDuration(attachedStepStartDate, WaitForSeconds, TimeZone, NoWeekends, 1);
          break;
        case "waitBlank":
          DateTime varTime = _GetTimeFromVariableId(WaitVariable, TriggerPara.MainInstanceId, appContext);
          NextTriggerTime = TimerTriggerTimeCalculator.GetVariableBasedTime(varTime, WaitDays, WaitRangeOpt, TimeZone, NoWeekends);
          break;
      }
    }

    /// <summary>
    /// A missing or empty value is logged as VARIABLE_NOT_DEFINED and then thrown. A full date-time
    /// string is tried first. A date-only value parses to midnight of that day. Any other format
    /// throws a FormatException.
    /// </summary>
    protected DateTime _GetTimeFromVariableId(int variableId, int instanceId, IEntityContext appContext)
    {
      cf_bp_data dateData = cf_bp_data.GetBPDataByBPInstanceAttrId(appContext, instanceId, variableId);

      if (dateData == null || dateData.value == "")
      {
        CymeTixException cymeTixException = GenerateVariableNotDefinedException(appContext, instanceId);
        FormsLoggingService.Current.HandleError(appContext, cymeTixException);
        throw cymeTixException;
      }

      if (DateTime.TryParseExact(dateData.value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
      {
        return DateTime.ParseExact(dateData.value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      }
      return DateTime.ParseExact(dateData.value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// NextTriggerTime moves forward only when RepeatOpt is not "none" and RepeatLength is
    /// positive. Otherwise it keeps its current value.
    /// </summary>
    protected void _UpdateNextTriggerTimeRepeatable()
    {
      // find the next trigger time
      if (RepeatOpt != "none" && RepeatLength > 0)
      {
        NextTriggerTime = TimerTriggerTimeCalculator.CalculateNextTriggerTime(NextTriggerTime, RepeatOpt, RepeatLength, TimeZone, NoWeekendsRepeat);
      }
    }

    /// <summary>
    /// The step name is passed as the message argument, and is empty if the step is not found.
    /// </summary>
    protected virtual CymeTixException GenerateVariableNotDefinedException(IEntityContext appContext, int instanceId)
    {
      cf_bp_steps step = cf_bp_steps.GetStepById(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId);
      string stepName = String.Empty;
      if (step != null)
      {
        stepName = step.name;
      }

      return CymeTixExceptionFactory.Current.NewExceptionToLog(
        instanceId,
        cf_bp_main_instances.GetBPIdByMainInstanceId(appContext, instanceId),
        FormsErrorCode.VARIABLE_NOT_DEFINED,
        new object[] { stepName });
    }
  }
}
