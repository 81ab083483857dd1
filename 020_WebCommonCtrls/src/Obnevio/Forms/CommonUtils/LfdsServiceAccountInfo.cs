using System.Configuration;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The directory server (option LFDSServer: host[:port]) and the service account Forms signs in to it with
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
            Organization = ConfigurationManager.AppSettings["LfdsServiceOrganization"] ?? string.Empty;
            Username = ConfigurationManager.AppSettings["LfdsServiceUserName"] ?? string.Empty;
            Password = ConfigurationManager.AppSettings["LfdsServicePassword"] ?? string.Empty;
        }
    }
}
