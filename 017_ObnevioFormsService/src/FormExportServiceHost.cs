/*
 * Hosts the form export WCF service on a worker thread. The thread sets the working directory,
 * opens the host and marks ExportWCF available in WCFServiceRegistry, logging any failure instead
 * of letting it escape the thread. StopService delegates cleanup to the base class and only adds a
 * log line when it reports success.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.Routing;
using Obnevio.Forms.Export;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class FormExportServiceHost : FormsServiceHostBase
    {
        private void CreateFormExportService()
        {
            try
            {
                // We need to change work directory since export utility can not call the dlls
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // CreateServiceHost attaches the routing engine behavior before Open, so that
                // behavior applies to this host as well.
                servicehost = CreateServiceHost(typeof(FormExportService));
                servicehost.Open();
                WCFServiceRegistry.ExportWCF = WCFServiceStatus.Available;
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start FormExportService", nameof(FormExportServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(FormExportServiceHost));
            }
        }

        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateFormExportService)
                {
                    Name = "AutoTriggerServiceHost"
                };
                thread.Start();
                FormsLoggingService.Current.LogInfo("Export WCF service started successfully.",
                    "Routing engine onStart evt");
            }));
            // True is returned even if the worker later fails to open the host. Callers must check
            // WCFServiceRegistry.ExportWCF to know the real state.
            return true;
        }

        public override bool StopService()
        {
            var b = base.StopService();
            if (b)
            {
                FormsLoggingService.Current.LogInfo("Export WCF service stopped successfully.", "Routing engine onStop evt");
            }

            return b;
        }
    }
}
