using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
  /// <summary>
  /// The ApplicationLimit object is a transient object used as an abstraction between a product's
  /// Resource Descriptor Collection and the resource descriptors in the database.
  /// </summary>
  /// <remarks>
  /// The ApplicationLimit object is not part of the object group and cannot be registered in the
  /// database. </remarks>
  public class ApplicationLimit
  {
      private Database m_Database;
      private Obnevio.LicenseManager.LMO.LicenseManagerService.ApplicationLimit m_ApplicationLimit;
      SubscriptionProtocol[] m_SubscriptionProtocols;

      /// <summary>
      /// The database product identifier for licensed product.
      /// </summary>
      public int ProductID
      {
          get { return m_ApplicationLimit.ProductID; }
      }

      /// <summary>
      /// The display name of the licensed product.
      /// </summary>
      public string Name
      {
          get { return m_ApplicationLimit.Name; }
      }

      /// <summary>
      /// The GUID identifying the product(minus the version).
      /// </summary>
      public Guid Uuid
      {
          get { return m_ApplicationLimit.Uuid; }
      }

      /// <summary>
      /// The version of the licensed product. Produces a v1 license.
      /// </summary>
      public string Version
      {
          get { return m_ApplicationLimit.Version; }
      }

      /// <summary>
      /// The minimum version of the licensed product. Produces a v2 license if either
      /// MinimumVersion or MaximumVersion is set.
      /// </summary>
      public string MinimumVersion
      {
          get { return m_ApplicationLimit.MinimumVersion; }
      }

      /// <summary>
      /// The maximum version of the licensed product. Produces a v2 license if either
      /// MinimumVersion or MaximumVersion is set.
      /// </summary>
      public string MaximumVersion
      {
          get { return m_ApplicationLimit.MaximumVersion; }
      }

      /// <summary>
      /// If specified, the serial number of the database the license is locked to.
      /// </summary>
      public string Serial
      {
          get { return m_ApplicationLimit.Serial; }
      }

      /// <summary>
      /// The expiration of the product license. If unspecified, licenses have no expiration.
      /// </summary>
      public DateTime? Expiration
      {
          get { return m_ApplicationLimit.Expiration; }
      }

      /// <summary>
      /// The page limit of the license. If unspecified, licenses have no hard page limit; however,
      /// such licenses always spoof a hard page limit of 2,000,000, which is the highest attainable
      /// hard page limit currently available on any licensing scheme.
      /// </summary>
      public int? PageLimit
      {
          get { return m_ApplicationLimit.PageLimit; }
      }

      /// <summary>
      /// The instance count of the product. If unspecified, licenses have no hard instance count limits.
      /// </summary>
      public int? Instances
      {
          get { return m_ApplicationLimit.Instances; }
      }

      /// <summary>
      /// The database limit of the product. If unspecified, licenses have no hard database count limit.
      /// </summary>
      public int? Databases
      {
          get { return GetLimit(WellKnownResourceType.Databases); }
      }

      /// <summary>
      /// The fully-concurrent user limit of the product. If unspecified, the product has no user limit.
      /// </summary>
      public int? FullUsers
      {
          get { return GetLimit(WellKnownResourceType.FullConcurrentUsers); }
      }

      /// <summary>
      /// The retrieval user limit of the product. If unspecified, the product has no user limit.
      /// </summary>
      public int? RetrievalUsers
      {
          get { return GetLimit(WellKnownResourceType.RetrievalConcurrentUsers); }
      }

      /// <summary>
      /// The single-CPU Public Portal share limit of the product. If unspecified, the product cannot service Public Portal shares.
      /// </summary>
      public int? PublicPortalCpus
      {
          get { return GetLimit(WellKnownResourceType.PublicPortalCpus); }
      }

      /// <summary>
      /// The dual-CPU Public Portal share limit of the product. If unspecified, the product cannot create singularly protected Public Portals.
      /// </summary>
      public int? PublicPortalDualCpus
      {
          get { return GetLimit(WellKnownResourceType.PublicPortalDualCpus); }
      }

      /// <summary>
      /// The multi-CPU Public Portal share limit of the product. If unspecified, the product cannot create server-grid-protected Public Portals.
      /// </summary>
      public int? PublicPortalMultiCpus
      {
          get { return GetLimit(WellKnownResourceType.PublicPortalMultiCpus); }
      }

      public int? PublicPortalUsers
      {
          get { return GetLimit(WellKnownResourceType.PublicPortalUsers); }
      }

      public int? SecurityProfiles
      {
          get { return GetLimit(WellKnownResourceType.SecurityProfiles); }
      }

      public int? AgendaManagerProfiles
      {
          get { return GetLimit(WellKnownResourceType.AgendaManagerProfiles); }
      }

      public Dictionary<Guid, int> PooledResources
      {
          get { return m_ApplicationLimit.PooledResources; }
      }

      public bool RequiresConn
      {
          get { return m_ApplicationLimit.RequiresConn; }
      }

      public bool AcceptConns
      {
          get { return m_ApplicationLimit.AcceptConns; }
      }

      public bool RequiresFingerprint
      {
          get { return m_ApplicationLimit.RequiresFingerprint; }
      }

      public bool RequiresUniqueSerial
      {
          get { return m_ApplicationLimit.RequiresUniqueSerial; }
      }

      public bool NoRegistration
      {
          get { return m_ApplicationLimit.NoRegistration; }
      }

      public bool TallyFeatures
      {
          get { return m_ApplicationLimit.TallyFeatures; }
      }

      public bool NoNamedUsers
      {
          get { return m_ApplicationLimit.NoNamedUsers; }
      }

      public bool AllowSubmitterUsers
      {
          get { return m_ApplicationLimit.AllowSubmitterUsers; }
      }

      public bool AllowRepositoryNamedUsers
      {
          get { return m_ApplicationLimit.AllowRepositoryNamedUsers; }
      }

      public bool AllowMultiplePublicPortalBlocks
      {
          get { return m_ApplicationLimit.AllowMultiplePublicPortalBlocks; }
      }

      public bool AllowKeyedConcurrentLicenses
      {
          get { return m_ApplicationLimit.AllowKeyedConcurrentLicenses; }
      }

      /// <summary>
      /// Specifies whether binary .FLF licenses are preferable over .LFLIC and .LFLICX.
      /// </summary>
      public bool AllowfLfLic
      {
          get { return m_ApplicationLimit.AllowLfLic; }
      }

      public bool AllowLfLicx
      {
          get { return m_ApplicationLimit.AllowLfLicx; }
      }

      public Dictionary<string, int?> Features
      {
          get { return m_ApplicationLimit.Features; }
      }

      public Dictionary<string, string[]> Bundles
      {
          get { return m_ApplicationLimit.Bundles; }
      }

      public string[] AddOns
      {
          get { return m_ApplicationLimit.AddOns; }
      }
      
      public string[] Modules
      {
          get { return m_ApplicationLimit.Modules; }
      }
      
      public SubscriptionProtocol[] SubscriptionProtocols
      {
          get { return (m_SubscriptionProtocols); }
      }

      public Guid[] LicenseLinks
      {
          get { return m_ApplicationLimit.LicenseLinks; }
      }

      public Dictionary<int, int> PublicPortalBlocks
      {
          get { return m_ApplicationLimit.PublicPortalBlocks; }
      }

      internal ApplicationLimit(Obnevio.LicenseManager.LMO.LicenseManagerService.ApplicationLimit limit, Database database)
      {
          m_ApplicationLimit = limit;
          m_Database = database;
          m_SubscriptionProtocols = new SubscriptionProtocol[limit.SubscriptionProtocols.Length];
          for (int i = 0; i < limit.SubscriptionProtocols.Length; i++)
          {
              m_SubscriptionProtocols[i] = new SubscriptionProtocol(limit.SubscriptionProtocols[i]);
          }
      }

      /// <summary>
      /// Determines whether this licensed product can generate a license of a given version.
      /// </summary>
      /// <param name="ver">The version to inspect.</param>
      /// <returns>True if the version is licensable; otherwise false.</returns>
      public bool CanLicenseVersion(Version ver)
      {
          if (!string.IsNullOrEmpty(m_ApplicationLimit.Version))
          {
              return ver == new Version(m_ApplicationLimit.Version);
          }
          else
          {
              Version rMin = string.IsNullOrEmpty(m_ApplicationLimit.MinimumVersion) ? new Version(1, 0) : new Version(m_ApplicationLimit.MinimumVersion);
              Version rMax = string.IsNullOrEmpty(m_ApplicationLimit.MaximumVersion) ? new Version(999, 999) : new Version(m_ApplicationLimit.MaximumVersion);
              return rMin <= ver && ver <= rMax;
          }
      }

      /// <summary>
      /// Retrieves a signed license, without storing the license in the database.
      /// </summary>
      /// <param name="ver">The version of the licensed product to return.</param>
      /// <returns>An LFLIC byte array, or an null object reference.</returns>
      public byte[] GetLicense(Version ver, LicenseType licenseType)
      {
          try
          {
              Dictionary<Guid, Version> resourceDescriptors = new Dictionary<Guid, Version>();
              resourceDescriptors.Add(m_ApplicationLimit.Uuid, ver);

              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.GetLicense(m_Database.GetSessionToken(), m_Database.LicenseDatabase, null, resourceDescriptors, (int)licenseType);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int? GetLimit(Guid key)
      {
          int? limit = null;
          if (m_ApplicationLimit.PooledResources.ContainsKey(key))
          {
              limit = m_ApplicationLimit.PooledResources[key];
          }
          return limit;
      }
  }
}
