/*
 * Client wrapper over the instance processing service. It cancels instances, starts routing,
 * relays routing notifications and queries health, the global submission count and which
 * submissions are already processed. Each call gets a proxy through GetProxy and closes the
 * channel in finally. TriggerRouting also retries faults whose detail is not a CymeTixException,
 * aborting the channel and calling itself again. Both TriggerRouting and ProcessNotification turn
 * a DataSizeTooBig error into DataSizeTooBigNoLog.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.Routing;
using System.Collections.Generic;
using System.ServiceModel;
using WebCommonCtrls;

namespace FormsModel.SharedContracts
{
    public class InstanceProcessingProxy : ServiceProxyBase<IInstanceProcessing>, IInstanceProcessingProxy
    {
        /// <summary>
        /// Counts retries after the first attempt. Calls run with retryCnt 0, 1, 2 and 3, and a
        /// fault at 3 is rethrown, so there are at most four attempts in total.
        /// </summary>
        private const int MAX_RETRY_CNT = 3;

        protected override IInstanceProcessing GetProxy()
        {
            try
            {
                IInstanceProcessing proxy = base.GetProxy();
                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "instance processing service");
                }
                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        public void CancelProcessInstance(ObnevioIdentity currentUser, int[] bpInstanceIdList, string userComment, string userAgent = null)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.CancelProcessInstance(currentUser, bpInstanceIdList, userComment, userAgent);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Start one process instance
        /// </summary>
        public RoutingResponseParameters TriggerRouting(RoutingRequestParameters requestParameters, bool isSync = false, RoutingMode mode = RoutingMode.Normal, int retryCnt = 0)
        {
            try
            {
                Proxy = GetProxy();
                // When isSync is set, the sync operation is used whatever the mode. Otherwise
                // SubmissionRecovery, Timer and WorkflowStartProcess use the async operation and
                // return its response, while every other mode uses the one-way operation and
                // returns null.
                if (isSync)
                {
                    return Proxy.StartRouting_Sync(requestParameters, mode);
                }
                else
                {
                    switch (mode)
                    {
                        case RoutingMode.SubmissionRecovery:
                        case RoutingMode.Timer:
                        case RoutingMode.WorkflowStartProcess:
                            return Proxy.StartRouting_Async(requestParameters, mode);
                        default:
                            Proxy.StartRouting_OneWay(requestParameters, mode);
                            return null;
                    }
                }

            }
            catch (FaultException<ExceptionDetail> ex)
            {
                // A fault whose detail type is CymeTixException is rethrown at once, and so is any
                // fault once the retry limit is reached.
                if (ex.Detail.Type == typeof(CymeTixException).ToString() || retryCnt >= MAX_RETRY_CNT)
                {
                    throw;
                }
                else
                {
                    (Proxy as IClientChannel).Abort();
                    return this.TriggerRouting(requestParameters, isSync, mode, ++retryCnt);
                }
            }
            catch (CymeTixException ex)
            {
                // This also catches the CymeTixException thrown by GetProxy. Only DataSizeTooBig
                // is replaced, wrapped as DataSizeTooBigNoLog, and every other code propagates
                // unchanged.
                if ((int)ex.Data[LogKey.CurrentErrorCode] == (int)FormsErrorCode.DataSizeTooBig)
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.DataSizeTooBigNoLog, true);
                else
                    throw;
            }
            finally
            {
                CloseClientChannel();
            }

        }

        public RoutingResponseParameters ProcessNotification(RoutingCallbackNotification notification)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.ProcessNotification(notification);
            }
            catch (CymeTixException ex)
            {
                if ((int)ex.Data[LogKey.CurrentErrorCode] == (int)FormsErrorCode.DataSizeTooBig)
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.DataSizeTooBigNoLog, true);
                else
                    throw;
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public bool CheckRouting()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.IsInGoodCondition();
            }
            finally
            {
                CloseClientChannel();
            }
        }
        public int GetGlobalSubmissionCount()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetGlobalSubmissionCount();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public HashSet<string> CheckProcessedSubmissions(HashSet<string> SubmissionUniqIds)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.CheckProcessedSubmissions(SubmissionUniqIds);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
