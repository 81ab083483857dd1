/*
 * Declares the client-side view of instance processing: triggering routing, handling callback
 * notifications, cancelling instances, and querying routing health, submission counts and
 * already-processed submissions.
 */
using System.Collections.Generic;
using Obnevio.Forms;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.Routing;

namespace FormsModel.SharedContracts
{
    public interface IInstanceProcessingProxy
    {
        /// <summary>
        /// With only the request given, defaults apply: not synchronous, Normal routing mode and a
        /// retry count of 0.
        /// </summary>
        RoutingResponseParameters TriggerRouting(RoutingRequestParameters requestParameters, bool isSync = false, RoutingMode mode = RoutingMode.Normal, int retryCnt = 0);
        RoutingResponseParameters ProcessNotification(RoutingCallbackNotification notification);
        void CancelProcessInstance(ObnevioIdentity currentUser, int[] bpInstanceIdList, string userComment, string userAgent = null);
        bool CheckRouting();
        int GetGlobalSubmissionCount();
        /// <summary>
        /// Works on sets, so duplicate submission ids collapse before the call.
        /// </summary>
        HashSet<string> CheckProcessedSubmissions(HashSet<string> SubmissionUniqIds);
    }
}
