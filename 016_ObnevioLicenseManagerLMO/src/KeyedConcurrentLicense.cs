/*
 * Read-only view of a keyed concurrent license returned by the license manager service. Each
 * property reads straight from the held service object. The only constructor is internal, so
 * instances are created inside this library from service results.
 */
using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
  public class KeyedConcurrentLicense
  {
      private Obnevio.LicenseManager.LMO.LicenseManagerService.KeyedConcurrentLicense m_KeyedConcurrentLicense;

      public int FullLicenseCount
      {
          get { return m_KeyedConcurrentLicense.FullLicenseCount; }
      }

      public Guid FullLicenseGuid
      {
          // Exposes the service's FullLicenseUuid field under the name FullLicenseGuid.
          // RetrievalLicenseGuid below does the same with RetrievalLicenseUuid.
          get { return m_KeyedConcurrentLicense.FullLicenseUuid; }
      }

      public string Key
      {
          get { return m_KeyedConcurrentLicense.Key; }
      }

      public string[] Restrictions
      {
          get { return m_KeyedConcurrentLicense.Restrictions; }
      }

      public int RetrievalLicenseCount
      {
          get { return m_KeyedConcurrentLicense.RetrievalLicenseCount; }
      }

      public Guid RetrievalLicenseGuid
      {
          get { return m_KeyedConcurrentLicense.RetrievalLicenseUuid; }
      }

      internal KeyedConcurrentLicense(Obnevio.LicenseManager.LMO.LicenseManagerService.KeyedConcurrentLicense license)
      {
          m_KeyedConcurrentLicense = license;
      }
  }
}
