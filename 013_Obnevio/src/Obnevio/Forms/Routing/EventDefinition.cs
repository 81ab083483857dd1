/*
 * Abstract base for the definitions attached to an Event. The KnownType entries let polymorphic
 * lists deserialize to the concrete types. Subclasses must supply a trigger and a sub type name,
 * and validation and execution do nothing unless overridden.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FormsModel.AutoTriggerModels;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;


namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "eventDefinition", Namespace = "")]
    [KnownType(typeof(CancelEventDefinition))]
    [KnownType(typeof(CompensationEventDefinition))]
    [KnownType(typeof(ConditionEventDefinition))]
    [KnownType(typeof(ErrorEventDefinition))]
    [KnownType(typeof(EscalationEventDefinition))]
    [KnownType(typeof(LinkEventDefinition))]
    [KnownType(typeof(MessageEventDefinition))]
    [KnownType(typeof(SignalEventDefinition))]
    [KnownType(typeof(TerminateEventDefinition))]
    [KnownType(typeof(TimerEventDefinition))]
    [KnownType(typeof(NoneEventDefinition))]                
    public abstract class EventDefinition
    {               
        /// <summary>
        /// Public so that Event.Validate can assign the owning event's context before calling
        /// Validate.
        /// </summary>
        public IEntityContext _AppContext;

        public abstract TriggerContextBase RegisterEventTrigger(AutoTriggerParameter TriggerPara, IEntityContext appContext);

        /// <summary>
        /// Read by Event.GetDetailedSubType only when the event has exactly one definition.
        /// </summary>
        internal abstract string GetEventDefinitionType();

        public virtual void Validate(List<RoutingValidationError> routingErrors, string name, RoutingProcess process, Event evnt)
        {
        }

        /// <summary>
        /// ErrorEventDefinition and TerminateEventDefinition override this, and the others keep the
        /// empty default.
        /// </summary>
        public virtual void Execute(cf_bp_worker_instances workerInstance, IEntityContext appContext, IRoutingContext routingContext)
        {
        }
    }
}
