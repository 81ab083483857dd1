/*
 * Models a plain event definition with the sub type "none". Registering it clears the start
 * triggers stored for the process instead of creating one.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FormsModel.AutoTriggerModels;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "noneEventDefinition", Namespace = "")]
    public class NoneEventDefinition : EventDefinition
    {
        public override TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            List<int> processIds = new List<int>();
            processIds.Add(triggerPara.ProcessId);
            // This is committed at once, so the deletion is saved even though
            // Event.RegisterEventTriggers gets no trigger to set.
            cf_timers.DeleteStartTriggerByProcessId(appContext, processIds);
            ((IUnitOfWork)appContext).Commit(0);

            return null;
        }

        internal override string GetEventDefinitionType()
        {
            return "none";
        }
    }
}
