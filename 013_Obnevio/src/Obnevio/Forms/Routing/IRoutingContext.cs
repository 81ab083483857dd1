/*
 * Holds the state of one routing run for a process instance: process identity, input submission
 * data, the main instance, the worker instances being routed, current steps, flags for suspension,
 * termination and completion, cached XML, and the IRoutingContextService it works with. Its
 * methods prepare worker instances for a new, resumed or restarted run, gather the next steps,
 * coordinate locks and in-flight step ids per main instance, and persist changes. Adding step ids
 * and taking locks each have a matching removal keyed by the main instance id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    public interface IRoutingContext
    {
        int BPId { get; set; }
        string BPName { get; set; }
        int ProcessId { get; set; }
        PaymentParams paymentParams { get; set; }
        RoutingContinuationEvent ContinuationEvent { get; set; }
        int MainProcessInstanceId { get; set; }
        SubmissionDataSet InputData { get; set; }
        int LastSubmissionId { get; set; }
        int? Initiator_uid { get; set; }
        DateTime StartDate { get; set; }
        string CustomizedTitle { get; set; }
        string ProcessTimezone { get; set; }
        bool? AutoRetrying { get; set; }
        Exception LastException { get; set; }
        int StartWIStepId { get; set; }
        int InitialWI { get; set; }
        bool SendSuspendedEmailEnabled { get; set; }
        bool ShouldSendSuspendedEmail { get; set; }
        string SuspendNotificationStr { get; set; }
        bool IsSubmissionDataStored { get; set; }
        bool AssignmentSuccess { get; set; }
        Dictionary<int, cf_bp_worker_instances> RoutingProcessInstanceList { get; set; }
        List<cf_bp_worker_instances> NewInstanceList { get; set; }
        Dictionary<int, FlowObject> CurrentRoutingStepList { get; set; }
        bool IsTerminated { get; set; }
        bool IsAllCompleted { get; set; }

        /// <summary>
        /// These three are read-only, unlike most members, so callers cannot replace them through
        /// this interface.
        /// </summary>
        string FormsHost { get; }
        int CurrentLogonFormUser { get; }
        ExternalSubmitter ExternalSubmitter { get; }

        /// <summary>
        /// IsSyncTrigger can only be read, while ReturnValueForManualTrigger can also be set.
        /// </summary>
        bool IsSyncTrigger { get; }
        bool ReturnValueForManualTrigger { get; set; }

        RoutingResponseParameters RoutingResponse { get; set; }
        Dictionary<int, Dictionary<int, int>> stepOccurCount { get; set; }
        AuditEventInfo AuditEventInfo { get; set; }
        cf_bp_main_instances MainInstance { get; set; }
        XDocument RoutingXml { get; set; }
        Dictionary<int, XDocument> SubmissionXmlCache { get; set; }
        IRoutingContextService RoutingContextService { get; set; }
        /// <summary>
        /// Prepare worker instance for resume routing
        /// </summary>
        /// <param name="procCurrentStepId">step id</param>
        /// <param name="procWorkerInstId">worker instance id</param>
        /// <param name="boundaryEventStepId">attached boundary event step id. default to 0</param>
        void PrepareInstanceForResume(int procCurrentStepId, ref int procWorkerInstId, int boundaryEventStepId, ActionType action = ActionType.Reserved);
        /// <summary>
        /// Unlike the resume preparation, which hands its worker instance id back through a ref
        /// parameter, this returns an int directly.
        /// </summary>
        int PrepareInstanceForRestart(int currentStepId, int processId, string comment);
        cf_bp_worker_instances CreateBoundaryEventWorkerInstance(cf_bp_worker_instances workerInstance, int boundaryEventStepId);
        void PrepareInstanceForNew(int refMainProcInstId, int procCurrentStepId, int userId, ExternalSubmitter es);
        void GetAllSubsequentRoutingSteps();
        void GetSingleCurrentRoutingStep(int instanceId, cf_bp_worker_instances processInstance, bool skipCurrentStep = false);
        /// <summary>
        /// The step key is a pair of ints packed in a Tuple; the bool result reports whether the
        /// add succeeded.
        /// </summary>
        bool TryAddInstStepIdToConcurrentCollection(Tuple<int, int> instStepId, int mainInstanceId);
        /// <summary>
        /// The lock object comes back through an out parameter; TryRemoveLockForMainInstance later
        /// takes a main instance id to drop it.
        /// </summary>
        void TryGetLockForMainInstance(int instanceId, out object lck);
        void TryRemoveInstStepIdFromConcurrentCollection(int mainInstanceId);
        void TryRemoveLockForMainInstance(int mainInstanceId);
        /// <summary>
        /// The source id is nullable here and in DeleteSourceInstance, so both calls accept a
        /// missing source.
        /// </summary>
        void CarryOverCacheForNewWorkerInstance(int? sourceInstanceId, int destinationInstanceId);
        void DeleteSourceInstance(int? sourceInstanceId);
        void Update();
        void UpdateProcessInstanceAndStepCollection();
        void TerminateByException();
        XmlDocument GetDataSetInXml();
        void UpdateInstanceTitle(bool keepIfNoMatch);
        void UpdateSubmissionExtendedData(cf_bp_worker_instance_history history);
        void UpdateHistoryContext(cf_bp_worker_instance_history history, global::FormsModel.RoutingModels.FormsHistoryContext historyContext);
    }
}
