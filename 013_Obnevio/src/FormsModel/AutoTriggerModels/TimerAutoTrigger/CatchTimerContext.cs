/*
 * Runs a one-shot timer on a catch event. SetTrigger works out NextTriggerTime once from one of
 * three wait modes. It warns when that time is a minute or more in the past, arms a
 * System.Threading.Timer at least 1 s out and stores it in TriggerRecord.Pool. When the timer
 * fires, _FireTimer requires the cf_timers row and a live, started process instance. It re-arms
 * for the remaining time if it fired early, then routes. After a non-throttled route it deletes
 * the database row and disposes and removes the pool entry, so the timer never repeats.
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
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FormsModel.AutoTriggerModels.TimerAutoTrigger
{

  public class CatchTimerContext : TimerContext
  {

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

    public override void SetTrigger(IEntityContext appContext)
    {
      try
      {
        // If this fails, the matching cf_timers row is deleted and committed, and the exception is
        // rethrown to the caller.
        _UpdateNextTriggerTime(appContext);
      }
      catch
      {
        var item = cf_timers.FindTrigger(appContext, TriggerPara.TriggerType, TriggerPara.ProcessId, TriggerPara.MainInstanceId, TriggerPara.WorkerInstanceId, TriggerPara.CurrentStepId);
        if (item != null)
        {
          item.DeleteTrigger(appContext);
          appContext.TryCommit(item);
        }
        throw;
      }
      Timer timer = null;
      double gap = (NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;
      // A time a minute or more overdue is logged as a warning, but the timer is still armed.
      if (gap <= -60000)
      {
        // 1 min
        int bpId = cf_bp_main_instances.GetBPIdByMainInstanceId(appContext, TriggerPara.MainInstanceId);
        CymeTixException cymeTixException = CymeTixExceptionFactory.Current.NewExceptionToLog(TriggerPara.MainInstanceId, bpId, FormsErrorCode.ERROR_TIMER_TRIGGER_TIME_PASSED);
        FormsLoggingService.Current.HandleWarning(appContext, cymeTixException);
      }
      // Example: a gap of -90000 logs the warning above, then the timer fires after 1000 ms.
      gap = gap < 1000 ? 1000 : gap;
      // Capped at about 24.86 days. _FireTimer re-arms for the rest of a longer wait.
      if (gap >= int.MaxValue - 2)
      {
        // wait for less than one month
        timer = new Timer(_CallBack, null, int.MaxValue - 2, -1);
      }
      else
      {
        timer = new Timer(_CallBack, null, (long)gap, -1);
      }

      // The pool entry is found later by TriggerPara equality, not by this random key.
      TriggerRecord.Pool.TryAdd(Guid.NewGuid().ToString(), new TimerTriggerItem() { context = this, timer = timer });

    }

    /// <summary>
    /// Every firing gets its own ServiceContext. Exceptions are logged here because nothing awaits
    /// this async void method.
    /// </summary>
    private async void _CallBack(object nopara)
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

    private int _FireTimer(int nopara, IEntityContext appContext)
    {
      // The database row decides whether the timer is still wanted. If it is gone, the in-memory
      // entry is disposed and removed.
      cf_timers item = cf_timers.FindTrigger(appContext, TriggerPara.TriggerType, TriggerPara.ProcessId, TriggerPara.MainInstanceId, TriggerPara.WorkerInstanceId, TriggerPara.CurrentStepId);
      KeyValuePair<string, TriggerItem> keyPair = TriggerRecord.Pool.FirstOrDefault(m => (m.Value.context.TriggerPara == this.TriggerPara));
      TriggerItem tItem;
      if (item == null)
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out tItem);
        return nopara;
      }

      // Process and main instance are looked up using ids from the database row, not from
      // TriggerPara.
      cf_bp_processes process = cf_bp_processes.GetProcessByProcessId(appContext, item.process_id, ProcessPreLoading.NO_PRELOADING);
      cf_bp_main_instances miInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(appContext, item.main_instance_id.Value);
      int status = miInstance == null ? 0 : miInstance.status;

      // This should never be hit since we add bp deletion handling on GenerateTimerService
      if (item != null)
      {
        if (process.is_deleted == 1 || process.cf_business_processes.is_deleted == 1 || status != (int)MIStatus.STARTED)
        {
          keyPair.Value.Dispose();
          TriggerRecord.Pool.TryRemove(keyPair.Key, out tItem);
          return nopara;
        }
      }

      // The timer fired early because of the due-time cap, so it is re-armed for the remaining
      // gap.
      if (DateTime.UtcNow < NextTriggerTime)
      {
        //Generate another timer to fire at NextTriggerTime
        var nextGap = (NextTriggerTime - DateTime.UtcNow).TotalMilliseconds;
        if (nextGap >= int.MaxValue - 2)
        {
          ((TimerTriggerItem)keyPair.Value).timer.Change(int.MaxValue - 2, -1);
        }
        else
        {
          ((TimerTriggerItem)keyPair.Value).timer.Change((long)nextGap, -1);
        }

        return nopara;
      }

      // Unlike the boundary timer, no BoundaryEventId is set on this request.
      RoutingRequestParameters requestParameters = new RoutingRequestParameters()
      {
        ProcessId = TriggerPara.ProcessId,
        ProcessWorkerInstanceId = TriggerPara.WorkerInstanceId,
        MainProcessInstanceId = TriggerPara.MainInstanceId,
        FormsHost = TriggerPara.HostName,
        LastSubmissionId = TriggerPara.LastSubmissionId,
        CurrentLogonUser = TriggerPara.CurrentUser,
        DontSaveRecoverFileOnError = true
      };
      InstanceProcessingProxy proxy = new InstanceProcessingProxy();
      var routingResponse = proxy.TriggerRouting(requestParameters, false, RoutingMode.Timer);

      // We assume that if routingResponse.WaitForLater is true, then the ThrottlingExecutionException encountered.
      if (routingResponse.WaitForLater)
      {
        // Throttled: the timer is re-armed after GetDelayTime, and the database row is kept so the
        // next firing retries.
        var delayTime = GetDelayTime();
        ((TimerTriggerItem)keyPair.Value).timer.Change(delayTime, -1);
        FormsLoggingService.Current.LogDebugInfo(appContext, $"Timer trigger thorttling is reached, delay catch timer {delayTime} milliseconds.", $"{nameof(CatchTimerContext)} {nameof(_FireTimer)}");
        return nopara;
      }

      // After a successful route, the row is queried again and deleted only if it is still
      // present, so the timer ends here.
      cf_timers finalCheck = cf_timers.FindTrigger(appContext, TriggerPara.TriggerType, TriggerPara.ProcessId, TriggerPara.MainInstanceId, TriggerPara.WorkerInstanceId, TriggerPara.CurrentStepId);
      if (finalCheck != null)
      {
        finalCheck.DeleteTrigger(appContext);
        appContext.TryCommit(finalCheck);
      }

      // The Value check skips Dispose when no pool entry matched.
      if (keyPair.Value != null)
      {
        keyPair.Value.Dispose();
        TriggerRecord.Pool.TryRemove(keyPair.Key, out tItem);
      }
      return nopara;
    }

    /// <summary>
    /// Here waitFor counts from the start date of the last history entry for the current step. A
    /// missing entry or start date throws, and SetTrigger rethrows it.
    /// </summary>
    private void _UpdateNextTriggerTime(IEntityContext appContext)
    {
      switch (WaitOpt)
      {
        case "waitUntil":
          NextTriggerTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(WaitUntilTime, TimeZone, "UTC");
          break;
        case "waitFor":
          var historyMatch = cf_bp_worker_instance_history.GetLastHistoryByInstanceStep(appContext, TriggerPara.WorkerInstanceId, TriggerPara.CurrentStepId);
          DateTime attachedStepCompleteDate = (DateTime)historyMatch.start_date;
          NextTriggerTime = TimerTriggerTimeCalculator.GetWaitForDuration(attachedStepCompleteDate, WaitForSeconds, TimeZone, NoWeekends, 1);
          break;
        case "waitBlank":
          DateTime varTime = _GetTimeFromVariableId(WaitVariable, TriggerPara.MainInstanceId, appContext);
          NextTriggerTime = TimerTriggerTimeCalculator.GetVariableBasedTime(varTime, WaitDays, WaitRangeOpt, TimeZone, NoWeekends);
          break;
      }
    }

    /// <summary>
    /// A missing or empty value is logged with the step name and thrown as VARIABLE_NOT_DEFINED. A
    /// value with a time parses in full. A date-only value parses to midnight. Any other format
    /// throws a FormatException.
    /// </summary>
    private DateTime _GetTimeFromVariableId(int variableId, int instanceId, IEntityContext appContext)
    {
      cf_bp_data dateData = cf_bp_data.GetBPDataByBPInstanceAttrId(appContext, instanceId, variableId);
      if (dateData == null || dateData.value == "")
      {
        cf_bp_steps step = cf_bp_steps.GetStepById(appContext, TriggerPara.ProcessId, TriggerPara.CurrentStepId);
        string stepName = String.Empty;
        if (step != null)
        {
          stepName = step.name;
        }

        CymeTixException cymeTixException = CymeTixExceptionFactory.Current.NewExceptionToLog(
          instanceId,
          cf_bp_main_instances.GetBPIdByMainInstanceId(appContext, instanceId),
          FormsErrorCode.VARIABLE_NOT_DEFINED,
          new object[] { stepName });
        FormsLoggingService.Current.HandleError(appContext, cymeTixException);
        throw cymeTixException;
      }
      if (DateTime.TryParseExact(dateData.value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
      {
        return DateTime.ParseExact(dateData.value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      }
      return DateTime.ParseExact(dateData.value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
  }
}
