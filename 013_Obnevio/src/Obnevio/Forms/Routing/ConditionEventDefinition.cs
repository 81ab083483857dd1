/*
 * Models a condition event definition that stores a condition expression as text but never
 * evaluates it and registers no automatic trigger.
 */
using System;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;


namespace Obnevio.Forms.Routing
{
    public class ConditionEventDefinition : EventDefinition
    {
        public string ConditionExpression { get; set; }

        /// <summary>
        /// Null means Event.RegisterEventTriggers sets nothing for this definition.
        /// </summary>
        public override TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            return null;
        }

        internal override string GetEventDefinitionType()
        {
            throw new NotImplementedException();
        }
    }
}
