/*
 * Models a message event definition that names a message through MessageRef. Registering its
 * trigger deletes the process's start triggers and creates none.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;
using FormsModel.AutoTriggerModels;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "messageEventDefinition", Namespace = "")]
    public class MessageEventDefinition : EventDefinition
    {
        public MessageItem MessageRef { get; set; }

        public override TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            List<int> processIds = new List<int>();
            processIds.Add(triggerPara.ProcessId);
            // The single process id is wrapped in a list for the delete call, and the commit saves
            // the removal before null is returned.
            cf_timers.DeleteStartTriggerByProcessId(appContext, processIds);
            ((IUnitOfWork)appContext).Commit(0);

            return null;
        }

        internal override string GetEventDefinitionType()
        {
            return "message";
        }
    }

    /// <summary>
    /// Holds the message name that MessageRef points to.
    /// </summary>
    public class MessageItem
    {
        /// <summary>
        /// Name of the message. Also used as ID for referencing.
        /// </summary>
        public string Name { get; set; }
    }
}
