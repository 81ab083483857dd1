/*
 * Service contract for auto triggers. Callers can run all triggers or one candidate, set or
 * replace triggers, remove them by parameter, process, instance or timer, and release resources.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IAutoTrigger : IServiceContract
    {
        [OperationContract]
        void PerformAllTriggers();
        [OperationContract]
        void PerformTriggerAction(String candidate, bool ignoreError);
        [OperationContract]
        void SetTrigger(AutoTriggerParameter triggerPara);
        [OperationContract]
        void UpdateTriggerList(List<AutoTriggerParameter> triggerParaList);
        [OperationContract]
        void RemoveTrigger(AutoTriggerParameter triggerPara);
        [OperationContract]
        void RemoveTriggerByProcess(List<int> processIds);
        /// <summary>
        /// Takes the same process id list as RemoveTriggerByProcess but is a separate operation,
        /// limited by its name to start triggers.
        /// </summary>
        [OperationContract]
        void RemoveStartTriggerByProcess(List<int> processIds);
        [OperationContract]
        void RemoveTriggerByInstance(List<int> instanceIds);
        [OperationContract]
        void RemoveTriggerByTimer(AutoTriggerParameter triggerPara);
        [OperationContract]
        void ReleaseResource();
    }
}
