/*
 * Client wrapper over the push notification service that registers, unregisters and notifies.
 * Register, Unregister and Notify swallow every exception, log it as a warning only when the
 * instance was built with logExceptions true, and then return null, false or nothing.
 * Unregistering a user prefers the register request stored as JSON in the session. Without one, an
 * unregister by SID is queued on the thread pool. TestAddress reads binding and certificate
 * settings from a config file to build a dynamic proxy.
 */
using Obnevio.Forms;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using WebCommonCtrls;
using Obnevio.Forms.EntityModels;
using Obnevio.PushNotificationService.SharedContracts;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Xml;

namespace FormsModel.SharedContracts
{
    public class PushNotificationServiceProxy : ServiceProxyBase<IPushNotificationService>, Base.IPushNotificationServiceProxy
    {
        /// <summary>
        /// The field starts as false, but the constructor parameter defaults to true, so a proxy
        /// built with no argument logs.
        /// </summary>
        private bool _LogExceptions = false;

        public PushNotificationServiceProxy(bool logExceptions = true)
        {
            _LogExceptions = logExceptions;
        }

        public void TestAddress(string endpointAddress, string formsConfigPath)
        {
            try
            {
                var btValues = GetBindingNameAndThumbprint(formsConfigPath);
                string bindingToken = btValues.Item1;
                string thumbprint = btValues.Item2;
                // Nothing is called on the dynamic proxy. The method succeeds if the proxy can be
                // built, fails with whatever GetDynamicProxy throws, and closes the channel in
                // finally either way.
                Proxy = base.GetDynamicProxy(bindingToken, endpointAddress, thumbprint);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// This takes the first endpoint whose contract attribute contains the
        /// IPushNotificationService name and reads its bindingConfiguration. It then takes the
        /// first behavior whose name contains that endpoint's behaviorConfiguration and reads the
        /// clientCertificate findValue. Any value whose node or attribute is missing stays empty.
        /// </summary>
        private (string, string) GetBindingNameAndThumbprint(string formsConfigPath)
        {
            string certToken = string.Empty, bindingToken = string.Empty;
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(formsConfigPath);
            var nav = configDoc.CreateNavigator();
            var matchNodes = nav.Select("//endpoint[contains(@contract, 'Obnevio.PushNotificationService.SharedContracts.IPushNotificationService')]");
            if (matchNodes.MoveNext())
            {
                var endpointNode = matchNodes.Current.Clone();
                string behaviorName = endpointNode.GetAttribute("behaviorConfiguration", "");
                bindingToken = endpointNode.GetAttribute("bindingConfiguration", "");
                if (!string.IsNullOrEmpty(behaviorName))
                {
                    matchNodes = nav.Select($"//behavior[contains(@name, '{behaviorName}')]/clientCredentials/clientCertificate");
                    if (matchNodes.MoveNext())
                    {
                        var certificateNode = matchNodes.Current.Clone();
                        certToken = certificateNode.GetAttribute("findValue", "");
                    }
                }
            }

            return (bindingToken, certToken);
        }

        public void TestProxy()
        {
            GetProxy();
        }

        protected override IPushNotificationService GetProxy()
        {
            try
            {
                IPushNotificationService proxy = base.GetProxy();
                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "push notification");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
            }
        }

        /// <summary>
        /// Builds a request holding only the user's SID and the Forms application, and unregisters
        /// it through a new logging proxy on a thread-pool thread.
        /// </summary>
        private void AsyncUnregisterUserToken(ObnevioIdentity lfUser)
        {
            CommonUtility.IgnoreExceptions(() =>
            {
                var proxy = new PushNotificationServiceProxy(logExceptions: true);
                var request = new PushServiceRegisterRequest()
                {
                    Sid = lfUser.SID,
                    Application = RegisteredApplication.Forms,
                };
                proxy.Unregister(request);
            });
        }

        public void UnRegisterObnevioUser(CymeTixSession session, ObnevioIdentity lfUser)
        {
            // The stored value must be a dictionary that contains the FormsService key, whose
            // entry is the JSON of the original register request. In this path lfUser is not used.
            if (session != null && session.Variables.ContainsKey("LFPushRegistration"))
            {
                var serializer = new JavaScriptSerializer
                {
                    MaxJsonLength = int.MaxValue,
                };
                var dict = (Dictionary<long, string>)session.Variables["LFPushRegistration"];
                var request = serializer.Deserialize<PushServiceRegisterRequest>((string)dict[(long)Obnevio.PushNotificationService.SharedContracts.RegisteredServiceInSession.FormsService]);
                // A null result, for example from the JSON text null, ends the method without
                // unregistering and without falling back to the SID path.
                if (request == null)
                {
                    return;
                }
                var proxy = new PushNotificationServiceProxy(logExceptions: true);
                proxy.Unregister(request);
            }
            else
            {
                // The method returns without waiting for this background unregister to finish.
                System.Threading.ThreadPool.QueueUserWorkItem((state) => AsyncUnregisterUserToken(lfUser));
            }
        }

        public PushServiceRegisterResponse Register(PushServiceRegisterRequest request)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.Register(request);
            }
            catch (System.Exception ex)
            {
                // Each exception is swallowed here. With logging on it becomes a warning, and the
                // method then falls through to return null.
                if (_LogExceptions)
                {
                    FormsLoggingService.Current.HandleWarning(null, ex);
                }
            }
            finally
            {
                CloseClientChannel();
            }
            return null;
        }
        public bool Unregister(PushServiceRegisterRequest request)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.Unregister(request);
            }
            catch (System.Exception ex)
            {
                if (_LogExceptions)
                {
                    FormsLoggingService.Current.HandleWarning(null, ex);
                }
            }
            finally
            {
                CloseClientChannel();
            }
            return false;
        }
        public void Notify(NotificationContracts notificationData)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.Notify(notificationData);
            }
            catch (System.Exception ex)
            {
                if (_LogExceptions)
                {
                    FormsLoggingService.Current.HandleWarning(null, ex);
                }
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
