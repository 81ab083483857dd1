using System.Threading;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Runs the steps of process instances: a new instance, a resumed one, or one restarted at a step.
    /// </summary>
    public interface IRoutingDispatcher
    {
        void RunProcess(int currentStepId, int processId, int boundaryEventStepId, SubmissionDataSet inputData = null, int refMainProcessInstanceId = 0, int lastSubmissionId = 0, PaymentParams paymentParams = null,
            CancellationToken cancellationToken = default, AuditEventInfo auditEventInfo = null);

        void RunProcess(int currentStepId, int processWorkerInstanceId, int boundaryEventStepId, SubmissionDataSet inputData, int mainProcessInstanceId,
            int lastSubmissionId, bool autoRetrying, PaymentParams paymentParams, RoutingContinuationEvent continuationEvent = null, ActionType action = ActionType.None, string comment = null,
            CancellationToken cancellationToken = default, AuditEventInfo auditEventInfo = null);

        /// <summary>The answer the steps of the last run left for a waiting caller (a task's resume id); null when none did.</summary>
        RoutingResponseParameters RoutingResponse { get; }

        void RestartProcess(int currentStepId, int processId, int processWorkerInstanceId, int mainProcessInstanceId, string comment, CancellationToken cancellationToken = default, AuditEventInfo auditEventInfo = null);
    }
}
