using System;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;


namespace Obnevio.Forms.Routing
{
    public class LinkEventDefinition : EventDefinition
    {
        public string Name { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// if throw link event, which is the source of sequence flow that connect throw and catch link event
        /// </summary>
        public int SourceStepId { get; set; }

        /// <summary>
        /// if catch link event, which is the target of sequence flow that connect throw and catch link event
        /// </summary>
        public int TargetStepId { get; set; }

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
