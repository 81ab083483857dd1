using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using FormsModel.RoutingModels.Services;
using SharedServices;
using SimpleInjector;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Provides access to the container that manages the services for Routing Engine service.
    /// </summary>
    public static class RoutingEngineServiceProvider
    {
        #region Methods

        /// <summary>
        /// Registers all services used across application execution in the lifetime of the calling process.
        /// </summary>
        public static void Register()
        {
            DependencyInjectionHelper.CreateContainer();
            RegisterRoutingEngineServices(DependencyInjectionHelper.Container);
        }

        /// <summary>
        /// Disposes of the container, if it has been registered.
        /// </summary>
        public static void CleanUp()
        {
            DependencyInjectionHelper.Container?.Dispose();
        }

        /// <summary>
        /// Registers all relevant Routing Engine services in the lifetime of the calling process.
        /// </summary>
        /// <param name="container"></param>
        private static void RegisterRoutingEngineServices(Container container)
        {
            try
            {
                DependencyInjectionHelper.RegisterBaseServices(container);

                // register logger separately (does not share lifestyle with the rest of web application)
                container.Register(() => new OperationLogger("RoutingEngineAppContext", EnvironmentSettingService.LogPolicyThreshold), Lifestyle.Scoped);

                // Register LFEntitiesFactory as an IFormsEntities per EF object lifetime scope which will lead to a new instance
                // of IFormsEntities every time a new instance of IFormsEntities is requested.  
                container.Register<IFormsEntities>(() =>
                {
                    var operationLogger = container.GetInstance<OperationLogger>();
                    return new CymeTixEntities(operationLogger);
                }, 
                Lifestyle.Scoped);

                container.Register(() =>
                {
                    var operationLogger = container.GetInstance<OperationLogger>();
                    return new CymeTixEntities(operationLogger);
                },
                Lifestyle.Scoped);

                container.Register<IEntityContext, RoutingEngineAppContext>(Lifestyle.Scoped);
                container.Register<RoutingEngineAppContext, RoutingEngineAppContext>(Lifestyle.Scoped);

                container.Register<IInstanceProcessing, InstanceProcessingService>(Lifestyle.Scoped);
                container.Register<InstanceProcessingService, InstanceProcessingService>(Lifestyle.Scoped);

                container.Register<IRoutingContextService>(() =>
                {
                    return new RoutingContextService(
                        container.GetInstance<RoutingEngineAppContext>(),
                        container.GetInstance<ISaveToObnevioHelper>(),
                        container.GetInstance<XMLGeneratorBase>(),
                        container.GetInstance<IUserRepository>()
                    );
                }, Lifestyle.Scoped);

                container.Register<IRoutingDispatcher>(() =>
                { 
                    return new RoutingDispatcher(
                        container.GetInstance<RoutingEngineAppContext>(),
                        container.GetInstance<IRoutingContextService>(),
                        container.GetInstance<IUserRepository>(),
                        container.GetInstance<IMainInstanceRepository>()
                    );
                }, Lifestyle.Scoped);
            }
            catch
            {
                container.Dispose();
                throw;
            }            
        }

        #endregion
    }
}
