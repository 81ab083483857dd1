/*
 * Models an intermediate event that throws a signal in a routing process. The signal id is saved
 * to the step row on create and update, and checked in Validate. At run time, Execute completes
 * the current worker instance after GetSignalReceivers starts matching boundary signal events and
 * resumes waiting signal catch events in the same main instance. Any failure leaves the instance
 * FAILED and suspended.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using FormsResource.Properties;
using FormsModel.RoutingModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
  [DataContract(Name = "throwEvent", Namespace = "")]
  public class IntermediateThrowEvent : ThrowEvent
  {
    /// <summary>
    /// The signal id this event throws. The zero checks below treat 0 as no signal, while null does
    /// not match them.
    /// </summary>
    [DataMember(Name = "signalThrow", EmitDefaultValue = true)]
    public int? SignalThrow {get; set;}

    /// <summary>
    /// Returns the boundary-signal label when there is no first event definition or it is not a
    /// SignalEventDefinition, and the throw-signal label otherwise. Validate lowercases it for its
    /// messages.
    /// </summary>
    public override string ObjectName => (EventDefinitionList == null || EventDefinitionList.Count() <= 0 || (EventDefinitionList[0] as SignalEventDefinition) == null) ? Resources.STR_BOUNDARY_SIGNAL_EVT : Resources.STR_THROW_SIGNAL_EVT;

    protected override void CustomCreateDataInDb(cf_bp_steps newStep)
    {
      base.CustomCreateDataInDb(newStep);
      // An id of 0 is persisted as null.
      newStep.signal_throw = SignalThrow == 0 ? null : SignalThrow;
    }

    protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
    {
      base.CustomUpdateDataInDb(bpStepToUpdate);
      bpStepToUpdate.signal_throw = SignalThrow == 0 ? null : SignalThrow;
    }

    public override void Validate(
      List<RoutingValidationError> routingErrors,
      RoutingProcess process,
      ref List<SequenceFlow> seqFlowList,
      List<RoutingProcess> allProcesses)
    {
      base.Validate(routingErrors, process, ref seqFlowList, allProcesses);
      string errorMsg = null;
      RoutingValidationError error = null;
      // Fills seqFlowList from the process elements before this event's outgoing flows are
      // counted.
      TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);
      int count = GetOutgoingFlow(seqFlowList).Count();
      string objectName = ObjectName.ToLower();
      if (SubType == "signal")
      {
        // Only an explicit 0 raises this error: null compares unequal to 0 in C#, so a null signal
        // is not reported here.
        if (SignalThrow == 0)
        {
          errorMsg = string.Format(Resources.STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL, objectName, Name, process.Name);
          error = CreateRoutingError(process, errorMsg, "STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL");
          routingErrors.Add(error);
        }
      }
      // Zero or one outgoing flow is accepted. Two or more adds a second error, after any signal
      // error.
      if (count <= 1)
        return;
      errorMsg = string.Format(Resources.STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING, Name, process.Name, objectName);
      error = CreateRoutingError(process, errorMsg, "STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING");
      routingErrors.Add(error);
    }

    public override void Execute(int instanceId, IRoutingContext routingContext)
    {
      cf_bp_worker_instances routingProcessInstance = routingContext.RoutingProcessInstanceList[instanceId];
      if (routingContext.IsTerminated)
        return;
      // A FAILED instance is retried by setting it back to STARTED without calling
      // UpdateStartStatus. Otherwise, a false result from UpdateStartStatus marks the run
      // terminated.
      if (routingProcessInstance.status == RoutingInstanceStatus.FAILED)
        routingProcessInstance.status = RoutingInstanceStatus.STARTED;
      else
        routingContext.IsTerminated = !UpdateStartStatus(routingProcessInstance, routingContext);
      try
      {
        // A null SignalThrow takes the else branch. GetSignalReceivers then returns early because
        // IsValidSignal rejects null, and the instance still completes.
        if (SignalThrow == 0)
        {
          throw CymeTixExceptionFactory.Current.NewExceptionToLog(routingProcessInstance.bp_instance_id, routingProcessInstance.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault(), FormsErrorCode.FORMS_THROW_INTERMEDIATEEVENT_NO_SIGNALTHROW);
        }
        else
        {
          GetSignalReceivers(routingProcessInstance.cf_bp_main_instances.bp_instance_id, routingContext);
          // The instance is marked to get its next step and set COMPLETED before UpdateEndStatus
          // records "complete". A false result terminates the run.
          routingProcessInstance.MarkAsToGetSubsequentStep();
          MarkWorkerInstanceToResumeAsCompleted(routingProcessInstance, null);
          SetEndStatusForActivity(routingProcessInstance, routingContext);
          routingContext.IsTerminated = !UpdateEndStatus(routingProcessInstance, routingContext, "complete");
        }
      }
      catch (Exception ex)
      {
        // Any exception, including the missing-signal one above, leaves the instance FAILED and
        // marked deleted. On the next Execute that status takes the retry branch.
        routingProcessInstance.status = RoutingInstanceStatus.FAILED;
        routingProcessInstance.MarkAsDeleted();
        if (!routingContext.AutoRetrying.GetValueOrDefault())
          FormsLoggingService.Current.HandleError(_AppContext, ex);
        else
          FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
        routingContext.IsTerminated = !UpdateEndStatus(routingProcessInstance, routingContext, "suspended");
      }
    }

    protected override string GetDetailedRoutingObjectType() => "throwEvent";

    internal void SetEndStatusForActivity(
      cf_bp_worker_instances processInstance,
      IRoutingContext routingContext)
    {
      processInstance.status = RoutingInstanceStatus.COMPLETED;
    }

    private void GetSignalReceivers(int mainInstanceId, IRoutingContext routingContext)
    {
      // Proceeds only when the first event definition is a signal and the signal id exists for the
      // main instance's process.
      if (EventDefinitionList.Count() <= 0 || !(EventDefinitionList[0].GetEventDefinitionType() == "signal"))
        return;
      cf_bp_main_instances mainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(_AppContext, mainInstanceId, MainInstancePreLoading.WORKER_INSTANCES);
      if (!IsValidSignal(mainInstance.process_id, SignalThrow))
        return;
      // Instances that are WORKING, SUSPENDED or FINISHWORKING count as active, so their boundary
      // signal events can fire.
      IEnumerable<cf_bp_worker_instances> activeInstances = mainInstance.cf_bp_worker_instances.Where(wi =>
      {
        if (wi.status != RoutingInstanceStatus.WORKING && wi.status != RoutingInstanceStatus.SUSPENDED)
          return wi.status == RoutingInstanceStatus.FINISHWORKING;
        return true;
      });

      List<cf_bp_worker_instances> list = new List<cf_bp_worker_instances>();
      foreach (cf_bp_worker_instances wi in activeInstances)
      {
        foreach (cf_bp_steps s in cf_bp_steps.GetBoundaryEventsByParentId(_AppContext, wi.cf_bp_steps.process_id, wi.cf_bp_steps.step_id, BoundaryEvtType.SIGNAL))
        {
          // Example: with SignalThrow 5, a step with boundary events catching 5 and 7 yields one
          // new instance, at the step that catches 5.
          if (!s.signal_catch.HasValue || s.signal_catch != SignalThrow)
            continue;
          // The new instance starts WORKING on the boundary step. It refers back to the instance
          // the boundary is attached to and shares that instance's process and parent.
          cf_bp_worker_instances signalInstance = new cf_bp_worker_instances() {
            instance_type = (int)RoutingInstanceType.Process,
            bp_instance_id = routingContext.MainProcessInstanceId,
            status = RoutingInstanceStatus.WORKING,
            current_step_id = s.step_id,
            current_process_id = wi.current_process_id,
            ref_instance_id = wi.instance_id,
            parent_instance_id = wi.parent_instance_id
          };
          list.Add(signalInstance);
          routingContext.NewInstanceList.Add(signalInstance);
        }
      }

      foreach (var signalInstance in list)
        signalInstance.Add(_AppContext);

      // The new instance_id values are read only after this commit, when the cache is carried over
      // from each referenced instance.
      _AppContext.Commit();

      foreach (var signalInstance in list)
      {
        signalInstance.MarkAsNotAttachToPersistentLayer();
        routingContext.CarryOverCacheForNewWorkerInstance(signalInstance.ref_instance_id, signalInstance.instance_id);
      }

      // Second pass: WORKING instances already waiting at a non-deleted signal catchEvent for this
      // signal are resumed.
      foreach (cf_bp_worker_instances wi in mainInstance.cf_bp_worker_instances.Where(wi =>
      {
        if (wi.status == RoutingInstanceStatus.WORKING)
        {
          if (wi.cf_bp_steps.signal_catch == SignalThrow && wi.cf_bp_steps.is_deleted == 0 && wi.cf_bp_steps.step_sub_type == "signal")
            return wi.cf_bp_steps.step_type == "catchEvent";
        }
        return false;
      }))
      {
        // When TryAdd returns false, the instance is skipped, so an instance and step pair already
        // in the collection is not resumed again.
        if (routingContext.TryAddInstStepIdToConcurrentCollection(new Tuple<int, int>(wi.instance_id, wi.current_step_id), mainInstanceId))
        {
          wi.MarkAsExecuteCurrentStep();
          if (!routingContext.RoutingProcessInstanceList.ContainsKey(wi.instance_id))
            routingContext.RoutingProcessInstanceList.Add(wi.instance_id, wi);
          routingContext.GetSingleCurrentRoutingStep(wi.instance_id, wi);
        }
      }
    }

    /// <summary>
    /// A null id fails without a lookup. Otherwise the signal must exist under the top-level
    /// process id.
    /// </summary>
    private bool IsValidSignal(int topLevelProcessId, int? signalId) => signalId.HasValue && cf_bp_signals.Get(_AppContext, topLevelProcessId, signalId.Value) != null;
  }
}
