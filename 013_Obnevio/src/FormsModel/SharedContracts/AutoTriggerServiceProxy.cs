/*
 * Client wrapper over the auto-trigger service. Each operation gets a proxy through GetProxy,
 * forwards the call unless resources have been released, and closes the client channel in finally
 * even when the call throws. A static ResourceReleased flag links the instances. ReleaseResource
 * sets it and still forwards its own call. After that, a failure to get a proxy returns null
 * instead of throwing, and the other operations stop forwarding.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using System.Collections.Generic;

namespace FormsModel.SharedContracts
{
    public class AutoTriggerServiceProxy : ServiceProxyBase<IAutoTrigger>, Base.IAutoTriggerServiceProxy
    {
        /// <summary>
        /// This flag is static, so every instance in the AppDomain shares it. Only ReleaseResource
        /// sets it, and nothing in this class clears it again.
        /// </summary>
        private static bool ResourceReleased = false;

        protected override IAutoTrigger GetProxy()
        {
            try
            {
                IAutoTrigger proxy = base.GetProxy();
                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "auto trigger service");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                // After release, any failure to get a proxy, including the
                // ServiceProxyNotAvailable exception thrown just above, is swallowed and null is
                // returned. Before release, every failure is rethrown wrapped as
                // ClientNotAvailable.
                if (ResourceReleased)
                {
                    return null;
                }
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        public void PerformAllTriggers()
        {
            try
            {
                Proxy = GetProxy();
                // Both conditions are tested. A null proxy can only come from a GetProxy failure
                // after release, and the flag test also stops a proxy that was obtained
                // successfully after release. Each forwarding method below repeats this guard.
                if (Proxy != null && !ResourceReleased)
                    Proxy.PerformAllTriggers();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void PerformTriggerAction(string candidate)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.PerformTriggerAction(candidate, false);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void SetTrigger(AutoTriggerParameter triggerPara)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.SetTrigger(triggerPara);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void UpdateTriggerList(List<AutoTriggerParameter> triggerParaList)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.UpdateTriggerList(triggerParaList);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void RemoveTrigger(AutoTriggerParameter triggerPara)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.RemoveTrigger(triggerPara);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void RemoveTriggerByProcessId(List<int> processIds)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.RemoveTriggerByProcess(processIds);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void RemoveStartTriggerByProcessId(List<int> processIds)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.RemoveStartTriggerByProcess(processIds);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void RemoveTriggerByInstanceId(List<int> instanceIds)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.RemoveTriggerByInstance(instanceIds);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void RemoveTriggerByTimer(AutoTriggerParameter triggerPara)
        {
            try
            {
                Proxy = GetProxy();
                if (Proxy != null && !ResourceReleased)
                    Proxy.RemoveTriggerByTimer(triggerPara);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void ReleaseResource()
        {
            try
            {
                // The flag is set before GetProxy so that, if the service can no longer be
                // reached, GetProxy returns null instead of throwing, and the finally block still
                // closes the channel.
                ResourceReleased = true;
                Proxy = GetProxy();
                if (Proxy != null)
                    Proxy.ReleaseResource();
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
