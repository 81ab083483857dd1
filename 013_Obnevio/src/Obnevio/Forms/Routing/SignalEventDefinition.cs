/*
 * Models a signal event definition with the sub type "signal" that registers no automatic trigger
 * and keeps the empty base execution.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using FormsModel.AutoTriggerModels;


namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "signalEventDefinition", Namespace = "")]
    public class SignalEventDefinition : EventDefinition
    {
        /// <summary>
        /// Null tells the owning event there is nothing to set.
        /// </summary>
        public override TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            return null;
        }

        internal override string GetEventDefinitionType()
        {
            return "signal";
        }
    }
}
