/*
 * Hosts the routing engine WCF service. Once the host has opened, the same worker thread starts
 * the static report generator and the scheduled email report generator and trigger. StopService
 * closes the host through the base class before stopping those three components, and returns only
 * the base result.
 */
using Obnevio.Forms.Routing;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class RoutingServiceHost : FormsServiceHostBase
    {
        private void CreateRoutingEngineService()
        {
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                this.servicehost = CreateServiceHost(typeof(RoutingEngineService));
                this.servicehost.Open();
                WCFServiceRegistry.RoutingEngineWCF = WCFServiceStatus.Available;
                    
                // Reached only after Open succeeds. If opening throws, none of the report
                // components start, yet StopService still calls their stop methods.
                StaticReportGenerator.StartSrGenerator();
                EmailScheduledReportGenerator.StartEmailScheduledReportGenerator();
                EmailScheduledReportTrigger.StartEmailScheduledReportTrigger();
            }
            catch(Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start RoutingService", nameof(RoutingServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(RoutingServiceHost));
            }
        }
        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateRoutingEngineService)
                {
                    Name = "RoutingServiceHost"
                };
                thread.Start();
                FormsLoggingService.Current.LogInfo("Routing engine WCF service started successfully.",
                    "Routing engine onStart evt");
            }));

            return true;
        }

        public override bool StopService()
        {
            // The host is closed and the worker joined first, so the report components are stopped
            // after the service stops taking requests. Their stop calls run whatever the value of
            // b.
            var b = base.StopService();
            StaticReportGenerator.StopSrGenerator();
            EmailScheduledReportGenerator.StopEmailScheduledReportGenerator();
            EmailScheduledReportTrigger.StopEmailScheduledReportTrigger();
                
            if (b)
            {
                FormsLoggingService.Current.LogInfo("Routing engine WCF service stopped successfully.", "Routing engine onStop evt");
            }
            return b;
        }
    }
}
