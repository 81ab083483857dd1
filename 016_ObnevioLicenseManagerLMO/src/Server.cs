using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A License Manager server, reached by its host name. Each service call opens its own client
    /// through LicenseManagerWCFHelper and closes it when done, so the server object holds no
    /// connection of its own.
    /// </summary>
    public class Server : IDisposable
    {
        private string m_Fqdn;
        private bool m_UseSsl;
        private bool m_UseAltBinding;

        private Server(string fqdn, bool useSsl, bool useAltBinding)
        {
            m_Fqdn = fqdn;
            m_UseSsl = useSsl;
            m_UseAltBinding = useAltBinding;
        }

        /// <summary>
        /// Connects to the server on a host.
        /// </summary>
        /// <param name="fqdn">The server's host name, with ":port" when it is not on port 5048.</param>
        /// <param name="useSsl">Whether the services are reached over https.</param>
        /// <param name="useAltBinding">Whether the alternative services (client certificate) are used.</param>
        public static Server Connect(string fqdn, bool useSsl, bool useAltBinding)
        {
            return new Server(fqdn, useSsl, useAltBinding);
        }

        /// <summary>
        /// Gets the host name this server was connected with.
        /// </summary>
        public string Fqdn
        {
            get { return m_Fqdn; }
        }

        /// <summary>
        /// Opens the license database with the given realm name; log in to it before other calls.
        /// </summary>
        public Database GetDatabaseByRealmName(string realmName)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = GetServiceInterface())
                {
                    Database result = new Database();
                    result.Server = this;
                    result.LicenseDatabase = wrapper.Client.GetLicenseDatabaseByRealmName(realmName);
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        internal LicenseManagerClientWrapper GetServiceInterface()
        {
            return new LicenseManagerClientWrapper(LicenseManagerWCFHelper.GetLicenseManager(m_Fqdn, m_UseSsl, m_UseAltBinding));
        }

        internal LicenseManager2ClientWrapper GetServiceInterface2()
        {
            return new LicenseManager2ClientWrapper(LicenseManagerWCFHelper.GetLicenseManager2(m_Fqdn, m_UseSsl, m_UseAltBinding));
        }

        internal LFSecurityTokenServiceClientWrapper GetStsInterface()
        {
            return new LFSecurityTokenServiceClientWrapper(LicenseManagerWCFHelper.GetLicenseManagerSts(m_Fqdn, m_UseSsl, m_UseAltBinding));
        }

        public void Dispose()
        {
        }
    }
}
