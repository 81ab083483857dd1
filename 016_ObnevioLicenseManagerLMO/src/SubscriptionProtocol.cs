/*
 * Read-only wrapper over a service subscription protocol, giving its default port and protocol
 * type; instances come from ApplicationLimit.
 */
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
  public class SubscriptionProtocol
  {
      private Obnevio.LicenseManager.LMO.LicenseManagerService.SubscriptionProtocol m_SubscriptionProtocol;
      
      public int DefaultPort
      {
          get { return m_SubscriptionProtocol.DefaultPort; }
      }

      public SubscriptionProtocolType SubscriptionProtocolType
      {
          // The service value is cast directly to the enum, so a number with no named member
          // passes through unchanged.
          get { return (SubscriptionProtocolType)m_SubscriptionProtocol.ProtocolType; }
      }

      internal SubscriptionProtocol(Obnevio.LicenseManager.LMO.LicenseManagerService.SubscriptionProtocol protocol)
      {
          m_SubscriptionProtocol = protocol;
      }
  }
}
