/*
 * Models a compensation event definition that holds a wait-for-completion flag but registers no
 * automatic trigger.
 */
using System;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;
using FormsModel.SharedContracts;

namespace Obnevio.Forms.Routing
{
    public class CompensationEventDefinition : EventDefinition
    {
        public bool waitForCompletion { get; set; }

        /// <summary>
        /// Returning null means the owning event sets no trigger for this definition.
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
