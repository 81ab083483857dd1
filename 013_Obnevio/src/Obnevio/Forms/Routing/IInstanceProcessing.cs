using System.Collections.Generic;
using System.ServiceModel;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using global::FormsModel.SharedContracts;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// IInstanceProcessing service lives in RoutingEngine windows process
    /// The service statrts routing for all processes
    /// </summary>
    [ServiceContract]
    public interface IInstanceProcessing : IServiceContract
    {
        [OperationContract]
        RoutingResponseParameters StartRouting_Sync(RoutingRequestParameters routingData, RoutingMode mode);

        [OperationContract(IsOneWay = true)]
        void StartRouting_OneWay(RoutingRequestParameters routingData, RoutingMode mode);

        [OperationContract]
        RoutingResponseParameters StartRouting_Async(RoutingRequestParameters routingData, RoutingMode mode);

        [OperationContract]
        RoutingResponseParameters ProcessNotification(RoutingCallbackNotification notification);

        [OperationContract]
        void CancelProcessInstance(ObnevioIdentity currentUser, int[] bpInstanceIdList, string userComment, string userAgent);

        [OperationContract]
        void ResumeRouting_Asyc(List<PendingRoutingInstanceParameters> pendingInstanceParameterList);

        [OperationContract]
        bool IsInGoodCondition();

        /// <summary>
        /// Get Global submission count if overflow submissions number > 0, otherwise return 0;
        /// </summary>
        [OperationContract]
        int GetGlobalSubmissionCount();

        /// <summary>
        /// Check whether the submission is processed
        /// </summary>
        /// <param name="SubmissionUniqIds">unique Ids of submission</param>
        /// <returns>processed submission unique Ids</returns>
        [OperationContract]
        HashSet<string> CheckProcessedSubmissions(HashSet<string> SubmissionUniqIds);
    }
}
