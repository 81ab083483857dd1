/*
 * Declares what a proxy exposes for auto triggers: it runs all triggers or one, registers or
 * replaces triggers, removes them by parameter, process, instance or timer, and releases
 * resources.
 */
using System.Collections.Generic;

namespace FormsModel.SharedContracts.Base
{
    public interface IAutoTriggerServiceProxy
    {
        void PerformAllTriggers();
        void PerformTriggerAction(string candidate);
        void SetTrigger(AutoTriggerParameter triggerPara);
        void UpdateTriggerList(List<AutoTriggerParameter> triggerParaList);
        void RemoveTrigger(AutoTriggerParameter triggerPara);
        void RemoveTriggerByProcessId(List<int> processIds);
        /// <summary>
        /// Takes the same kind of process id list as RemoveTriggerByProcessId, but the name limits
        /// it to start triggers.
        /// </summary>
        void RemoveStartTriggerByProcessId(List<int> processIds);
        void RemoveTriggerByInstanceId(List<int> instanceIds);
        void RemoveTriggerByTimer(AutoTriggerParameter triggerPara);
        void ReleaseResource();
    }
}
