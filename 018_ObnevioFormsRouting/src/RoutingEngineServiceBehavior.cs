using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using SharedServices;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Lets the routing engine's container (RoutingEngineServiceProvider.Register) make the instances of a hosted
    /// service whose type it registers, through RoutingEngineInstanceProvider, so that the services' constructors
    /// get their dependencies; a service the container doesn't know is made by WCF as usual.
    /// </summary>
    public class RoutingEngineServiceBehavior : IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            var container = DependencyInjectionHelper.Container;
            if (container?.GetRegistration(serviceDescription.ServiceType) == null)
            {
                return;
            }
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpoint in ((ChannelDispatcher)dispatcherBase).Endpoints)
                {
                    endpoint.DispatchRuntime.InstanceProvider = new RoutingEngineInstanceProvider(container, serviceDescription.ServiceType);
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
