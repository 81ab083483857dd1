/*
 * Models an escalation event definition that refers to an escalation item by id and name and
 * registers no automatic trigger.
 */
using System;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;
using FormsModel.SharedContracts;


namespace Obnevio.Forms.Routing
{
    public class EscalationEventDefinition : EventDefinition
    {
        public EscalationItem EscalationRef { get; set; }

        /// <summary>
        /// Returning null leaves the owning event with nothing to set.
        /// </summary>
        public override TriggerContextBase RegisterEventTrigger(AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            return null;
        }

        internal override string GetEventDefinitionType()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Holds the id and name of an escalation, referenced through EscalationRef.
    /// </summary>
    public class EscalationItem
    {
        /// <summary>
        /// id of an escalation
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// name of an escalation
        /// </summary>
        public string Name { get; set; }
    }
}
