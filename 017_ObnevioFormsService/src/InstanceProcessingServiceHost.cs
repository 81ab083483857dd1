/*
 * Hosts the instance processing WCF service. On the same worker thread it also prepares the
 * save-to-repository settings from SaveToLFConfiguration.xml and starts dynamic throttling and
 * repository tracing. Stopping closes the host first and then stops throttling, the email factory
 * throttling and tracing, whatever the base result.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.Routing;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class InstanceProcessingServiceHost : FormsServiceHostBase
    {
        private void CreateInstanceProcessingService()
        {
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                servicehost = CreateServiceHost(typeof(InstanceProcessingService));
                servicehost.Open();
                WCFServiceRegistry.InstanceProcessingWCF = WCFServiceStatus.Available;

                // A false result only disables that feature and logs a warning; the host stays
                // open and the later services still start.
                if (!SaveToLFParameters.STLFunctionInitialization(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "SaveToLFConfiguration.xml")))
                {
                    FormsLoggingService.Current.LogWarning("Save to Obnevio function is not enabled", nameof(RoutingServiceHost));
                }

                // These start only when Open and the configuration step did not throw, because any
                // exception jumps straight to the catch.
                RoutingEngineThrottler.StartDynamicThrottlingService();
                RepositoryTracingService.StartTrace();
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start InstanceProcessingService", nameof(InstanceProcessingServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(InstanceProcessingServiceHost));
            }
        }

        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                this.thread = new Thread(CreateInstanceProcessingService)
                {
                    Name = "InstanceProcessingServiceHost"
                };
                this.thread.Start();
                FormsLoggingService.Current.LogInfo("Instance Processing WCF service started successfully.",
                    "Instance processing onStart evt");
            }));

            return true;
        }

        public override bool StopService()
        {
            var b = base.StopService();
            // These calls run after the host is closed and its thread joined, so no new calls
            // reach the service while throttling and tracing shut down.
            RoutingEngineThrottler.StopDynamicThrottlingService();
            EmailDeliverFactory.StopEmailFactoryThrottlingService();
            RepositoryTracingService.StopTrace();
            if (b)
            {
                FormsLoggingService.Current.LogInfo("Instance processing WCF service stopped successfully.", "Instance processing onStop evt");
            }

            return b;
        }
    }
}
