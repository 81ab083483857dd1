/*
 * Hosts the AutoTrigger WCF service on a worker thread, following the same start pattern as the
 * other hosts and recording its state in WCFServiceRegistry.TimerWCF. Shutdown first asks the
 * trigger service, through a new AutoTriggerServiceProxy, to release its resources. Only then does
 * it let the base class close the host and join the thread.
 */
using Obnevio.Forms.CommonUtils;
using AutoTriggerServiceLib;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class AutoTriggerServiceHost : FormsServiceHostBase
    {
        private void CreateAutoTriggerService()
        {
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                servicehost = CreateServiceHost(typeof(AutoTrigger));
                servicehost.Open();
                // Reached only if Open succeeded; any exception above skips this and is logged in
                // the catch.
                WCFServiceRegistry.TimerWCF = WCFServiceStatus.Available;
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start AutoTriggerService", nameof(AutoTriggerServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(AutoTriggerServiceHost));
            }
        }

        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateAutoTriggerService)
                {
                    Name = "AutoTriggerServiceHost"
                };
                thread.Start();
                FormsLoggingService.Current.LogInfo("Timer WCF service started successfully.", 
                    "Routing engine onStart evt");
            }));
            
            return true;
        }

        public override bool StopService()
        {
            try
            {
                // Called before base.StopService closes the host. A failure here is logged and
                // does not prevent the host from being closed.
                global::FormsModel.SharedContracts.AutoTriggerServiceProxy autoTriggerServiceProxy = new global::FormsModel.SharedContracts.AutoTriggerServiceProxy();
                autoTriggerServiceProxy.ReleaseResource();
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError(exp.ToString(), "Routing engine onStop evt");
            }

            // The return value comes from the base class alone, so a failed ReleaseResource does
            // not turn it false.
            var b = base.StopService();
            if (b)
            {
                FormsLoggingService.Current.LogInfo("Timer WCF service stopped successfully.", "Routing engine onStop evt");
            }

            return b;
        }
    }
}
