/*
 * Models a cancel event definition that registers no automatic trigger and keeps the base class's
 * empty validation and execution.
 */
using System;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;
using FormsModel.SharedContracts;

namespace Obnevio.Forms.Routing
{
    public class CancelEventDefinition : EventDefinition
    {
        /// <summary>
        /// A null result tells Event.RegisterEventTriggers to skip this definition and set no
        /// trigger.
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
}
