/*
 * Entry point. With a /console or -console argument, in any letter case, it hosts the routing
 * engine service in the console until Enter is pressed; otherwise it runs FormsService under the
 * Windows service control manager.
 */
using System.ServiceModel;
using System.ServiceProcess;

namespace Obnevio.Forms.Service
{
    static class Program
    {
        static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                if (string.Compare(arg, "/console", true) == 0 || string.Compare(arg, "-console", true) == 0)
                {
                    // This host is created directly, so it lacks the RoutingEngineServiceBehavior
                    // that FormsServiceHostBase.CreateServiceHost adds.
                    ServiceHost serviceHost = new ServiceHost(typeof(Routing.RoutingEngineService));
                    serviceHost.Open();

                    System.Console.WriteLine("CymeTixRoutingService is up and running...");

                    // Keep service running unless user press ENTER
                    System.Console.ReadLine();

                    // Close the ServiceHost.
                    serviceHost.Close();
                    return;
                }
            }

            // Routing Engine is a Windows Service
            ServiceBase[] ServicesToRun = {new FormsService()};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
