using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Where one License Manager service of a host is found: its base address, and the name of the
    /// client endpoint that local configuration holds for it. The host may carry a port
    /// ("host:port"); without one the server's port 5048 is used.
    /// </summary>
    internal class ServiceHostInfo
    {
        private const int DefaultPort = 5048;

        internal ServiceHostInfo(string fqdn, EndpointType endpointType, bool useSsl)
        {
            HostKey = fqdn;
            EndpointType = endpointType;
            UseSsl = useSsl;
        }

        /// <summary>
        /// The host as given; the endpoint cache is kept per host.
        /// </summary>
        internal string HostKey { get; private set; }

        internal EndpointType EndpointType { get; private set; }

        internal bool UseSsl { get; private set; }

        internal string BaseAddress
        {
            get
            {
                string host = HostKey.Contains(":") ? HostKey : HostKey + ":" + DefaultPort;
                return (UseSsl ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + "://" + host + "/LicenseManager/" + RelativePath;
            }
        }

        private string RelativePath
        {
            get
            {
                switch (EndpointType)
                {
                    case EndpointType.StsService:
                        return "sts";
                    case EndpointType.AltLicenseManagerService:
                    case EndpointType.AltLicenseManagerService2:
                        return "service2";
                    case EndpointType.AltStsService:
                        return "sts2";
                    default:
                        return "service";
                }
            }
        }

        /// <summary>
        /// The client endpoint names the endpoint utility writes into a host's configuration.
        /// </summary>
        internal string LocalEndpointConfigurationName
        {
            get
            {
                switch (EndpointType)
                {
                    case EndpointType.StsService:
                        return "LicenseManagerSTS";
                    case EndpointType.AltStsService:
                        return "AltLicenseManagerSTS";
                    default:
                        return EndpointType.ToString();
                }
            }
        }
    }
}
