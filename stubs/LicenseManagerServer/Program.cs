/*
 * Stand-in for the License Manager / directory server that 016 (Obnevio.LicenseManager.LMO)
 * talks to: a console host of LicenseManagerService. The host address and port, the license database
 * and its first user come from App.config (appSettings); a port given as the first argument
 * takes the setting's place. It prints "ready" once it listens and runs until its input closes
 * or it is stopped.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace LicenseManagerServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            var service = new LicenseManagerService();
            service.AddDatabase(ConfigurationManager.AppSettings["Database"], ConfigurationManager.AppSettings["UserName"], ConfigurationManager.AppSettings["Password"]);
            var host = new ServiceHost(service, new Uri("http://" + ConfigurationManager.AppSettings["Host"] + ":" + port + "/LicenseManager/"));
            // ILicenseManager and ILicenseManager2 share one address; Mono's WCF listens there only
            // when both endpoints hold the same binding instance.
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                endpoint.Binding = host.Description.Endpoints.First(e => e.Address.Uri == endpoint.Address.Uri).Binding;
            host.Open();
            Console.WriteLine("ready");
            Console.In.ReadToEnd();
            host.Close();
            return 0;
        }
    }
}
