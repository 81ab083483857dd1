using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using WebCommonCtrls;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the base proxy for all service contracts.
    /// </summary>
    /// <typeparam name="T">Type of service contract that it provides.</typeparam>
    public abstract class ServiceProxyBase<T>
    {
        private static ChannelFactory<T> factory = new ChannelFactory<T>(String.Empty);

        /// <summary>
        /// The service contract proxy.
        /// </summary>
        protected virtual T Proxy { get; set; }

        /// <summary>
        /// Gets dynamic proxy of type T.
        /// </summary>
        /// <param name="bindingName">Name of the WCF service binding.</param>
        /// <param name="endpointAddress">The service endpoint.</param>
        /// <param name="thumbprint">The service certificate thumbprint.</param>
        /// <returns>Proxy of type T.</returns>
        protected virtual T GetDynamicProxy(string bindingName, string endpointAddress, string thumbprint)
        {
            NetTcpBinding binding = new NetTcpBinding(bindingName);

            // Without Mono's transaction-flow element, which leaves an ambient transaction on the calling thread.
            ChannelFactory<T> factory = new ChannelFactory<T>(new CustomBinding(binding.CreateBindingElements().Where(e => !(e is TransactionFlowBindingElement))), new EndpointAddress(new Uri(endpointAddress)));

            if (binding.Security.Transport.ClientCredentialType == TcpClientCredentialType.Certificate && !string.IsNullOrEmpty(thumbprint))
            {
                factory.Credentials.ClientCertificate.SetCertificate(StoreLocation.LocalMachine, StoreName.My, X509FindType.FindByThumbprint, thumbprint);
            }

            T proxy = factory.CreateChannel();

            if (proxy != null)
            {
                ((IClientChannel)proxy).Closed += (sender, e) => factory.Abort();

                try
                {
                    ((IClientChannel)proxy).OperationTimeout = new TimeSpan(0, 20, 0);
                    ((IClientChannel)proxy).Open();
                }
                catch (Exception ex)
                {
                    ((IClientChannel)proxy).Abort();
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.FailedToOpenServiceProxy, proxy.GetType().Name);
                }
            }

            return proxy;
        }

        /// <summary>
        /// Gets a proxy of type T.
        /// </summary>
        /// <returns>Proxy of type T.</returns>
        protected virtual T GetProxy()
        {
            return GetProxy(0, 59, 0);
        }

        /// <summary>
        /// Gets a proxy of type T.
        /// </summary>
        /// <param name="hours">Timeoutout value in hours.</param>
        /// <param name="minutes">Timeoutout value in minutes.</param>
        /// <param name="seconds">Timeoutout value in seconds.</param>
        /// <returns>Proxy of type T.</returns>
        protected virtual T GetProxy(int hours, int minutes, int seconds)
        {
            T proxy;
            try
            {
                proxy = factory.CreateChannel();
            }
            catch (ObjectDisposedException)
            {
                // Mono's abort of a faulted channel disposes the transport factory that made it: a new factory is taken.
                factory = new ChannelFactory<T>(String.Empty);
                proxy = factory.CreateChannel();
            }

            if (proxy != null)
            {
                try
                {
                    ((IClientChannel)proxy).OperationTimeout = new TimeSpan(hours, minutes, seconds);
                    ((IClientChannel)proxy).Open();
                }
                catch (Exception ex)
                {
                    ((IClientChannel)proxy).Abort();
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.FailedToOpenServiceProxy, proxy.GetType().Name);
                }
            }

            return proxy;
        }

        /// <summary>
        /// Closes the client channel.
        /// </summary>
        protected virtual void CloseClientChannel()
        {
            if (Proxy != null)
            {
                CommonUtility.IgnoreExceptions(new Action(() =>
                {
                    if (((IClientChannel)Proxy).State == CommunicationState.Faulted)
                    {
                        ((IClientChannel)Proxy).Abort();
                    }
                    else
                    {
                        ((IClientChannel)Proxy).BeginClose(null, null);
                    }
                }));
            }
        }
    }
}
