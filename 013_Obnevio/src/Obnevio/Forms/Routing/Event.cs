/*
 * Base class for routing events that passes trigger registration, validation and execution on to
 * each of its event definitions. Each of these loops does nothing when EventDefinitionList is
 * null. When the step is created or updated in the database, the event's sub type is derived from
 * its definitions and written to both the event and the step row. Skip and Interrupt close the
 * current worker instance with a history entry and set whether routing is terminated.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;
using FormsModel.SharedContracts;
using FormsModel.RoutingModels;


namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// KnownType lets the data contract serializer read CatchEvent and ThrowEvent wherever an Event
    /// is declared.
    /// </summary>
    [DataContract(Name = "event", Namespace = "")]
    [KnownType(typeof(CatchEvent))]
    [KnownType(typeof(ThrowEvent))]
    public abstract class Event : FlowObject
    {        
        [DataMember(Name = "eventSubType", EmitDefaultValue = false)]
        public string SubType { get; set; }

        [DataMember(Name = "eventDefinitions", EmitDefaultValue = false)]
        public List<EventDefinition> EventDefinitionList { get; set; }

        public virtual void RegisterEventTriggers(AutoTriggerParameter TriggerPara)
        {
            if (EventDefinitionList == null) return;

            foreach (EventDefinition eventDef in this.EventDefinitionList)
            {
                // Each definition builds its own trigger. A null result means none is needed, and
                // any other result is stored through SetTrigger on this event's context.
                TriggerContextBase trigger = eventDef.RegisterEventTrigger(TriggerPara, this._AppContext);
                if (trigger != null)
                {
                    trigger.SetTrigger(this._AppContext);
                }
            }
        }

        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            if (EventDefinitionList == null) return;

            foreach (EventDefinition eventDef in this.EventDefinitionList)
            {
                // The event's context is copied to the definition before it validates, so both use
                // the same context.
                eventDef._AppContext = _AppContext;
                eventDef.Validate(routingErrors, this.Name, process, this);
            }
        }

        /// <summary>
        /// Definitions run in list order against the same worker instance, and one that throws
        /// stops the rest.
        /// </summary>
        public virtual void ExecuteEvent(cf_bp_worker_instances workerInstance, IEntityContext appContext, IRoutingContext routingContext)
        {
            if (EventDefinitionList == null) return;

            foreach (EventDefinition eventDef in this.EventDefinitionList)
            {
                eventDef.Execute(workerInstance, appContext, routingContext);
            }
        }

        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            this.UpdateDetailedSubType(newStep);
        }

        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            this.UpdateDetailedSubType(bpStepToUpdate);
        }

        /// <summary>
        /// Called on both create and update, so SubType is recomputed from the current definitions
        /// on every save and replaces any deserialized value.
        /// </summary>
        internal void UpdateDetailedSubType(cf_bp_steps step)
        {
            this.SubType = GetDetailedSubType();
            step.step_sub_type = this.SubType;
        }

        /// <summary>
        /// Example: a null or empty list gives "none", a single ErrorEventDefinition gives "error",
        /// and any two definitions give "multiple".
        /// </summary>
        internal string GetDetailedSubType()
        {
            string detailedSubType = "none";
            if (this.EventDefinitionList != null && this.EventDefinitionList.Count > 0)
            {
                if (this.EventDefinitionList.Count == 1)
                {
                    detailedSubType = EventDefinitionList[0].GetEventDefinitionType();
                }
                else
                {
                    detailedSubType = "multiple";
                }
            }
            return detailedSubType;
        }

        /// <summary>
        /// Skip lets the flow continue: the instance is marked to fetch its next step, set to
        /// SKIPPED and given a history entry from the current logon user.
        /// </summary>
        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.MarkAsToGetSubsequentStep();
            workerInstance.status = RoutingInstanceStatus.SKIPPED;
            var history = workerInstance.CompleteHistoryForSkip(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(), null, false);
            this.HistoryOfStep = history;            
            // IsTerminated becomes true when UpdateEndStatus returns false.
            routingContext.IsTerminated = !this.UpdateEndStatus(workerInstance, routingContext, "skipped", routingContext.CurrentLogonFormUser, false);
        }

        /// <summary>
        /// Unlike Skip, the instance is barred from getting a subsequent step, so the flow stops at
        /// this event.
        /// </summary>
        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.AllowedToGetSubsequentStep = false;
            workerInstance.status = RoutingInstanceStatus.INTERRUPTED;
            var history = workerInstance.CompleteHistoryForInterrupt(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(), null, false);
            this.HistoryOfStep = history;
            routingContext.IsTerminated = !this.UpdateEndStatus(workerInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser, false);

            //if worker instance is of reference process propagate status up to caller auto-task
            this.TryCompleteInstance(workerInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
        }
    }

}
