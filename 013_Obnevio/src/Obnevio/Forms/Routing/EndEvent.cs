/*
 * Models an end event in a routing process. When an instance reaches it, Execute runs the
 * inherited run-or-retry step first. It then moves an active instance through Completing to
 * Completed, marks it deleted and tries to complete the owning instance; a CymeTixException
 * instead suspends it. On save, the create and update hooks run the base logic and then keep the
 * step's error mapping in line with errorThrown. Validate and CheckSubsequentSequenceFlow reject
 * outgoing sequence flows, and Validate also requires an incoming flow and, for error end events,
 * a chosen error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;

using FormsModel.RoutingModels;
using FormsResource.Properties;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "endEvent", Namespace = "")]
    public class EndEvent : ThrowEvent
    {
        /// <summary>
        /// The error variant of the name is used only when the first event definition is an
        /// ErrorEventDefinition. A null or empty list, or any other first definition, gives the
        /// plain end event name.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                if (EventDefinitionList != null && EventDefinitionList.Count() > 0)
                {
                    if (EventDefinitionList[0] is ErrorEventDefinition)
                    {
                        return Resources.STR_END_EVENT_ERROR;
                    }
                }
                return Resources.STR_END_EVENT;
            }
        }

        /// <summary>
        /// Id of the custom error this end event throws. Both null and -1 mean no error was chosen,
        /// and Validate and InitializeErrorThrowEvent treat them alike. A null value is still
        /// written out when serialized.
        /// </summary>
        [DataMember(Name = "errorThrown", EmitDefaultValue = true)]
        public int? errorThrown { get; set; }

        private bool AllCompleted { get; set; }


        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            var instance = routingContext.RoutingProcessInstanceList[instanceId];
            this.RunOrRetry(instance, routingContext);
            // If RunOrRetry terminated routing, nothing further happens for this instance.
            if (routingContext.IsTerminated)
            {
                return;
            }
            // Only an Active instance is completed. An instance with any other status, such as one
            // already Completed or Suspended, is left as it is.
            if (instance.status == RoutingInstanceStatus.Active)
            {
                // The status is set before ExecuteEvent runs, so the instance already reads as
                // Completing rather than Active while the event's work is done.
                instance.status = RoutingInstanceStatus.Completing;
                try
                {
                    this.ExecuteEvent(instance, this._AppContext, routingContext);
                    instance.status = RoutingInstanceStatus.Completed;
                    // Once the event succeeds, the instance is flagged dirty and marked for
                    // deletion before TryCompleteInstance is asked to finish it with the
                    // "complete" status.
                    instance.SetDirty();
                    instance.MarkAsDeleted();
                    this.TryCompleteInstance(instance, routingContext, "complete");
                }
                catch (CymeTixException ex)
                {
                    // While the context is auto-retrying, the failure is logged at info level
                    // rather than as an error. A null AutoRetrying counts as not retrying.
                    if (!routingContext.AutoRetrying.GetValueOrDefault())
                    {
                        FormsLoggingService.Current.HandleError(this._AppContext, ex);
                    }
                    else { FormsLoggingService.Current.HandleInfoError(this._AppContext, ex); }

                    instance.status = RoutingInstanceStatus.Suspended;
                    // If UpdateEndStatus reports failure for the suspended status, the whole
                    // routing context is terminated. The instance is marked deleted in either
                    // case.
                    routingContext.IsTerminated = !this.UpdateEndStatus(instance, routingContext, "suspended");
                    instance.MarkAsDeleted();
                }
            }
        }

        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            base.CustomCreateDataInDb(newStep);
            // The base data is created first; then the error mapping is added to the new step.
            this.InitializeErrorThrowEvent(newStep);
        }

        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            base.CustomUpdateDataInDb(bpStepToUpdate);
            // Passing update as true lets an existing mapping be retargeted instead of adding a
            // second one.
            this.InitializeErrorThrowEvent(bpStepToUpdate, true);
        }

        protected override string GetDetailedRoutingObjectType()
        {
            return "endEvent";
        }

        internal void CheckSubsequentSequenceFlow(Int32 mainInstanceId, Int32 bpId)
        {
            // Collects every sequence flow that follows this step in its process; the overload
            // below throws if any is found.
            var allSubsequentSeqFlows = this.GetAllSubsequentSequenceFlow(this.ProcessId, this.StepId);

            this.CheckSubsequentSequenceFlow(allSubsequentSeqFlows, mainInstanceId, bpId);
        }


        internal override void CheckSubsequentSequenceFlow(List<SequenceFlow> subsequentSeqFlowList, Int32 mainInstanceId, Int32 bpId)
        {
            this.CheckSubsequentSequenceFlowForEndEvent(subsequentSeqFlowList, mainInstanceId, bpId);
        }

        internal void CheckSubsequentSequenceFlowForEndEvent(List<SequenceFlow> subsequentSeqFlowList, Int32 mainInstanceId, Int32 bpId)
        {
            // A null or empty list passes. Any outgoing flow throws STR_STEP_EVENT_NO_OUTING_FLOW,
            // logged against the main instance and business process ids.
            if (subsequentSeqFlowList != null && subsequentSeqFlowList.Count > 0)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(mainInstanceId, bpId, FormsErrorCode.STR_STEP_EVENT_NO_OUTING_FLOW);
            }

        }

        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            // The base checks run first. Errors are only appended and there is no early return, so
            // one end event can add up to three errors of its own.
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            string error = null;
            RoutingValidationError routingError = null;
            // May fill seqFlowList from the process elements; it is passed by reference, so the
            // caller's list is updated too.
            this.TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);
            System.Int32 outingFlowCount = this.GetOutgoingFlow(seqFlowList).Count();
            string objectName = this.ObjectName.ToLower();

            // An end event of sub type "error" must name an error to throw.
            if (SubType == "error")
            {
                if (errorThrown == null || errorThrown == -1)
                {
                    error = string.Format(Resources.STR_VALIDATE_NO_ERROR_THROWN, objectName, this.Name, process.Name);
                    routingError = this.CreateRoutingError(process, error, "STR_VALIDATE_NO_ERROR_THROWN");
                    routingErrors.Add(routingError);
                }
            }
            if (outingFlowCount > 0)
            {
                error = string.Format(Resources.STR_VALIDATE_NO_OUTING_FLOW, this.Name, process.Name);
                routingError = this.CreateRoutingError(process, error, "STR_VALIDATE_NO_OUTING_FLOW");
                routingErrors.Add(routingError);
            }
            if (this.GetIncomingFlow(seqFlowList).Count() == 0)
            {
                error = string.Format(Resources.STR_VALIDATE_STEP_NO_CONNECTED, this.Name, process.Name);
                routingError = this.CreateRoutingError(process, error, "STR_VALIDATE_STEP_NO_CONNECTED");
                routingErrors.Add(routingError);
            }
        }

        /// <summary>
        /// Does nothing unless the step's sub type is "error" and errorThrown is set and not -1.
        /// For example, with errorThrown 7: if a mapping whose custom error has error_id 7 already
        /// exists, nothing changes. On update, the first existing mapping gets custom_error_id 7.
        /// Otherwise a new mapping with error 7 is added for this process, step and business
        /// process.
        /// </summary>
        private void InitializeErrorThrowEvent(cf_bp_steps currentStep, bool update = false)
        {
            if (currentStep.step_sub_type == "error")
            {
                if (this.errorThrown != null && this.errorThrown != -1)
                {
                    cf_bp_step_error_mapping se = currentStep.cf_bp_step_error_mapping.Where(r => (r.cf_bp_custom_errors != null) && (r.cf_bp_custom_errors.error_id == errorThrown.Value)).FirstOrDefault();
                    if (se != null)
                    {
                        return;
                    }
                    else
                    {
                        if (update)
                        {
                            //if there already had an exiging error throwing, just update it.
                            cf_bp_step_error_mapping se2 = currentStep.cf_bp_step_error_mapping.FirstOrDefault();
                            // Only the first mapping is retargeted; the step keeps a single error
                            // mapping here rather than gaining another one.
                            if (se2 != null)
                            {
                                se2.custom_error_id = errorThrown;
                                return;
                            }
                        }
                        cf_bp_step_error_mapping stepError = new cf_bp_step_error_mapping()
                        {
                            process_id = currentStep.process_id,
                            step_id = currentStep.step_id,
                            custom_error_id = errorThrown.Value,
                            bp_id = currentStep.cf_bp_processes.cf_business_processes.bp_id,
                        };
                        currentStep.cf_bp_step_error_mapping.Add(stepError);
                    }
                }
            }
        }
    }
}
