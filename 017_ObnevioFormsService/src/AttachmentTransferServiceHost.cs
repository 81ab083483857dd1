/*
 * Hosts the attachment transfer WCF service on its own thread. StartService launches a worker that
 * sets the working directory, opens a ServiceHost built by the base class, and then marks the
 * service available in WCFServiceRegistry. StopService relies on the base class to close that host
 * and join the worker.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.Routing;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class AttachmentTransferServiceHost : FormsServiceHostBase
    {
        /// <summary>
        /// Runs on the worker thread. The registry flag is set only after Open returns, so a failed
        /// open leaves it unchanged and is only logged.
        /// </summary>
        private void CreateAttachmentTransferService()
        {
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                servicehost = CreateServiceHost(typeof(AttachmentTransferService));
                servicehost.Open();
                WCFServiceRegistry.AttachmentTransfer = WCFServiceStatus.Available;
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start AttachmentTransferService", nameof(AttachmentTransferServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(AttachmentTransferServiceHost));
            }
        }


        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateAttachmentTransferService)
                {
                    Name = "AttachmentTransferServiceHost"
                };
                thread.Start();
                // This message is written as soon as the thread starts, before the host has
                // opened, and the method returns true regardless of whether the open later
                // succeeds.
                FormsLoggingService.Current.LogInfo("AttachmentTransfer WCF service started successfully",
                    "Routing engine onStart evt");
            }));

            return true;
        }

        public override bool StopService()
        {
            var b = base.StopService();
            if (b)
            {
                FormsLoggingService.Current.LogInfo("AttachmentTransfer WCF service stopped successfully", "Routing engine onStop evt");
            }

            return b;
        }
    }
}
