using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The federation metadata document the server publishes for a host.
    /// </summary>
    public class FederationMetadata
    {
        private LicenseManagerService.FederationMetadata m_Metadata;

        internal FederationMetadata(LicenseManagerService.FederationMetadata metadata)
        {
            m_Metadata = metadata;
        }

        public string Metadata
        {
            get { return m_Metadata == null ? null : m_Metadata.Metadata; }
        }
    }
}
