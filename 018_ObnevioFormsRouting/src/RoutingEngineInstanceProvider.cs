using System;
using System.Linq;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System.ServiceModel.Channels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Instance provider is used for the Service
    /// </summary>
    public class RoutingEngineInstanceProvider : IInstanceProvider
    {
        Type serviceType;
        Container container;

        /// <summary>
        /// Create an instance of the created.
        /// </summary>
        /// <param name="container">The SimpleInjector Container implementing IoC pattern</param>
        /// <param name="serviceType">The type of the service.</param>
        public RoutingEngineInstanceProvider(Container container, Type serviceType)
        {
            this.container = container;
            this.serviceType = serviceType;
        }

        /// <summary>
        /// Get an instance of the service type from the SimpleInjector container.  Also attach to the instance a shared Scope wrapper object.
        /// </summary>
        /// <param name="instanceContext">The WCF instance context.</param>
        /// <param name="message">The Message.</param>
        /// <returns>Type.  An implementation of the service type.</returns>
        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            return GetInstance(instanceContext);
        }

        /// <summary>
        /// Get an instance of the service type from the SimpleInjector container.  Also attach to the instance a shared Scope wrapper object.
        /// </summary>
        /// <param name="instanceContext">The instanceContext of the service</param>
        /// <returns>Type.  An implementation of the service type.</returns>
        public object GetInstance(InstanceContext instanceContext)
        {
            Scope scope = AsyncScopedLifestyle.BeginScope(container);

            this.Attach(instanceContext, scope);

            try
            {
                return container.GetInstance(serviceType);
            }
            catch
            {
                scope.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Release the instance.
        /// </summary>
        /// <param name="instanceContext">The InstanceContext instance. </param>
        /// <param name="instance">The Service type.</param>
        public void ReleaseInstance(InstanceContext instanceContext, Object instance)
        {
            // Note:  We do not dispose the Scope here because methods contained within the current 
            //        Instance Context might execute after the instance was released.
        }


        /// <summary>
        /// Attach a Scope wrapper, which holds the Scope instance, to the InstanceContext.
        /// </summary>
        /// <param name="instanceContext">The instance context.</param>
        /// <param name="scope">The Scope manages the async lifestyle instances.</param>
        private void Attach(InstanceContext instanceContext, Scope scope)
        {
            InstanceContextScopeWrapper contextScopeWrapper = instanceContext.Extensions.Find<InstanceContextScopeWrapper>();
            if (contextScopeWrapper == null)
            {
                instanceContext.Extensions.Add(contextScopeWrapper = new InstanceContextScopeWrapper());
            }

            if (contextScopeWrapper.Scope == null)
            {
                // the first SCOPE
                contextScopeWrapper.Scope = scope;
            }
            else if (contextScopeWrapper.Scope != scope)
            {
                contextScopeWrapper.Scope.Dispose();
                contextScopeWrapper.Scope = scope;
            }
        }
    }

    /// <summary>
    /// An instanceContext scope wrapper, which holds a Scope
    /// </summary>
    internal class InstanceContextScopeWrapper : IExtension<InstanceContext>
    {
        /// <summary>
        /// Gets or sets the <see cref="Scope"/>.
        /// </summary>
        internal Scope Scope { get; set; }

        /// <summary>
        /// Enables an extension object to find out when it has been aggregated. 
        /// Called when the extension is added to the <see cref="IExtensibleObject{InstanceContext}.Extensions" /> property.
        /// </summary>
        /// <param name="owner">The extensible object that aggregates this extension.</param>
        /// <remarks>No code gets implemented because the interface method must be defined</remarks>
        public void Attach(InstanceContext owner) { }

        /// <summary>
        /// Enables an object to detach the <see cref="IExtension{InstanceContext}"/> when the extension is removed from the extension collection.
        /// </summary>
        /// <param name="owner">The extensible object that owns the extension.</param>
        /// <remarks>No code gets implemented because the interface method must be defined</remarks>
        public void Detach(InstanceContext owner) { }
    }
}
