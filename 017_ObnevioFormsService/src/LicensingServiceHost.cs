/*
 * Hosts the licensing WCF service and a license file watcher, both set up on one worker thread.
 * The watcher is created in its own try block, so it still starts when the host fails to open.
 * StopService disposes the watcher after the base class has closed the host.
 */
using Obnevio.Forms.CommonUtils;
using FormsModel.SharedContracts;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal sealed class LicensingServiceHost : FormsServiceHostBase
    {
        private void CreateAutoLicensingService()
        {
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                servicehost = CreateServiceHost(typeof(LicensingServiceLib.LicensingService));
                servicehost.Open();
                WCFServiceRegistry.LicensingWCF = WCFServiceStatus.Available;
            }
            catch (Exception exp)
            {
                FormsLoggingService.Current.LogError("Failed to start LicensingService", nameof(LicensingServiceHost));
                FormsLoggingService.Current.LogError(exp.ToString(), nameof(LicensingServiceHost));
            }

            // Kept separate from the try above so a licensing host failure does not skip the
            // watcher. A watcher failure is logged without the exception details.
            try
            {
                License.CreateLicenseFileWatcher();
            }
            catch
            {
                FormsLoggingService.Current.LogError("Create license file watcher failed", "Application_Start_Internal");
            }
        }

        override public bool StartService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                thread = new Thread(CreateAutoLicensingService)
                {
                    Name = "LicensingServiceHost"
                };
                thread.Start();
                FormsLoggingService.Current.LogInfo("Licensing WCF service started successfully.",
                    "Routing engine onStart evt");
            }));
            
            return true;
        }

        public override bool StopService()
        {
            // Runs before the watcher is disposed, so the host is closed and the worker joined
            // whether or not the dispose later fails.
            var resultSoFar = base.StopService();

            try
            {
                License.DisposeLicenseFileWatcher();
            }
            catch
            {
                FormsLoggingService.Current.LogInfo("License Watcher failed to dispose", "Routing engine onStop evt");
                // A failed dispose makes the method return false even if the host closed cleanly,
                // and suppresses the stopped message below.
                resultSoFar = false;
            }

            if (resultSoFar)
            {
                FormsLoggingService.Current.LogInfo("Licensing WCF service stopped successfully.", "Routing engine onStop evt");
            }

            return resultSoFar;
        }
    }
}
