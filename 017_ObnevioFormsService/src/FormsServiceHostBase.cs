/*
 * Base for the service hosts. A subclass's StartService starts a thread that assigns servicehost,
 * and StopService here closes that host and joins the thread. The two fields are therefore shared
 * between the starting thread and whoever calls StopService.
 */
using System;
using Obnevio.Forms.CommonUtils;
using System.ServiceModel;
using System.Threading;

namespace Obnevio.Forms.Service
{
    internal abstract class FormsServiceHostBase
    {
        protected ServiceHost servicehost;
        protected Thread thread;

        public abstract bool StartService();

        public ServiceHost CreateServiceHost(Type serviceType)
        {
            var host = new ServiceHost(serviceType);
            host.Description.Behaviors.Add(new Routing.RoutingEngineServiceBehavior());
            return host;
        }

        public virtual bool StopService()
        {
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                if (servicehost != null)
                {
                    servicehost.Close();
                    servicehost = null;
                }
            }));
            // Wait for the thread to be terminated
            CommonHelper.IgnoreExceptions(new Action(() =>
            {
                if (thread != null)
                {
                    thread.Join();
                    thread = null;
                }
                // Checked again after Join because the startup thread may have assigned
                // servicehost after the first check, for example when Stop is called while Open is
                // still running.
                if (servicehost != null)
                {
                    servicehost.Close();
                    servicehost = null;
                }
            }));
            return true;
        }
    }
}
