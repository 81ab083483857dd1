/*
 * Hosts the routing lookup WCF service on a thread named LookupService, setting
 * WCFServiceRegistry.Lookup once the host has opened. Start and stop follow the shared pattern:
 * StartService returns true right after launching the thread, and StopService adds a log line when
 * the base class reports a clean shutdown.
 */
using Obnevio.Forms.Routing.Lookup;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Service.FormsServiceHosts
{
    internal sealed class LookupServiceHost : FormsServiceHostBase
    {
        private void CreateLookupService()
        {
            try
            {
                // The current directory is process-wide, so every host sets it to the same base
                // directory and the order in which their threads run does not matter here.
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                servicehost = CreateServiceHost(typeof(RoutingLookupService));
                servicehost.Open();
                WCFServiceRegistry.Lookup = WCFServiceStatus.Available;

            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start LookupService", nameof(LookupServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(LookupServiceHost));
            }
        }

        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateLookupService)
                {
                    Name = "LookupService"
                };
                thread.Start();
                FormsLoggingService.Current.LogInfo("Lookup WCF service started successfully",
                    "Routing engine onStart evt");
            }));

            return true;
        }

        public override bool StopService()
        {
            // Nothing beyond the host was started, so stopping is just the base close-and-join.
            var b = base.StopService();
            if (b)
            {
                FormsLoggingService.Current.LogInfo("Lookup WCF service stopped successfully", "Routing engine onStop evt");
            }

            return b;
        }
    }
}
