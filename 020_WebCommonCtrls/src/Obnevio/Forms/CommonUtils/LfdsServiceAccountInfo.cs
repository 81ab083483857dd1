using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The directory server (option LFDSServer: host[:port]; without it, the host of the program's LicenseManagerService
    /// client endpoint, which the endpoint utility sets) and the service account Forms signs in to it with
    /// (appSettings LfdsServiceOrganization, LfdsServiceUserName, LfdsServicePassword of the program's config).
    /// </summary>
    public class LfdsServiceAccountInfo
    {
        public string LicenseServer { get; private set; }

        public string Organization { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public LfdsServiceAccountInfo(IOptionRepository repo)
        {
            LicenseServer = repo.GetLFDSServer();
            if (string.IsNullOrEmpty(LicenseServer))
            {
                var clients = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
                LicenseServer = clients?.Endpoints.Cast<ChannelEndpointElement>().FirstOrDefault(e => e.Name == "LicenseManagerService")?.Address?.Authority ?? string.Empty;
            }
            Organization = ConfigurationManager.AppSettings["LfdsServiceOrganization"] ?? string.Empty;
            Username = ConfigurationManager.AppSettings["LfdsServiceUserName"] ?? string.Empty;
            Password = ConfigurationManager.AppSettings["LfdsServicePassword"] ?? string.Empty;
        }
    }
}
