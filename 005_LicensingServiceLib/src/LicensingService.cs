/*
 * Answers licensing queries from a per-call service whose license state sits in static fields
 * shared by every instance and thread. Each feature query first runs ValidateLicense, which uses a
 * double-checked lock so only one thread runs CheckLicense while the cached state is invalid.
 * CheckLicense revalidates and reloads the cached feature set when needed, then marks the state
 * valid. A watcher on license files can clear that flag and force a recheck, and
 * GetWCFServiceStatus reports registry properties found by reflection.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Collections.Generic;
using System.Reflection;

using Obnevio.Forms.CommonUtils;
using FormsModel.SharedContracts;
using WebCommonCtrls;

namespace LicensingServiceLib
{
   /// <summary>
   /// PerCall creates a new instance for each call, so any state that must outlive a call is kept
   /// in static fields.
   /// </summary>
   [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
   public class LicensingService : ILicensingService
   {
      private static DateTime LicenseLastChecked = DateTime.MinValue;
      private static Boolean ValidLic = false;

      private static LicenseFeatures globalLicenseFeatures;
      private static object ValidatingLicense = new object();
      public void CheckLicense()
      {
         TimeSpan LicenseCheckDuration = new TimeSpan(24, 0, 0);

         // A recheck runs if the routing flag is unset, more than 24 hours have passed, or the
         // cached state is invalid.
         if (!License.LicenseForRoutingUpdated ||
             LicenseLastChecked + LicenseCheckDuration < DateTime.Now ||
             !ValidLic)
         {
            LFAuthService.ValidateLicense(typeof(LFAuthService), false);
            globalLicenseFeatures = License.GetLicenseFeatures(new AssemblyHelper(typeof(LFAuthService)), true);
         }

         // If either validation call above throws, these lines are skipped and ValidLic stays
         // false, so the next query tries again.
         LicenseLastChecked = DateTime.Now;
         License.LicenseForRoutingUpdated = true;
         ValidLic = true;
      }

      private void ValidateLicense()
      {
         // if code is already validated then there is no reason to valdiate it again
         if (ValidLic)
            return;

         // try again now, because another thread may have validated the license
         lock (ValidatingLicense)
         {
            // Checked again inside the lock because another thread may have finished validating
            // while this one waited.
            if (ValidLic)
               return;
            CheckLicense();
         }
      }
      private void CreateLicenseFileWatcher()
      {
         string licenseFolder = InstallProperty.LicenseFolderPath;
         FileSystemWatcher watcher = new FileSystemWatcher()
         {
            Path = licenseFolder,
            NotifyFilter = NotifyFilters.LastWrite,
            Filter = "*.licx"
         };

         watcher.Changed += new FileSystemEventHandler(OnChanged);
         watcher.Created += new FileSystemEventHandler(OnChanged);

         watcher.EnableRaisingEvents = true;
      }

      private void OnChanged(object source, FileSystemEventArgs e)
      {
         // Clearing the flag first makes the condition in CheckLicense true, so validation and the
         // feature reload always run here.
         ValidLic = false;
         CheckLicense();
      }

      public void CheckLicenseByServerName(string lfServerName, bool isSSL)
      {
         LFAuthService.ValidateServerLicense(typeof(LFAuthService), lfServerName, isSSL, false);
      }

      public string GetLFLicenseTo()
      {
         return LFHelper.Current.GetLFLicenseTo();
      }

      public bool HasDemoLicense()
      {
         ValidateLicense();
         // globalLicenseFeatures is filled by CheckLicense, which ValidateLicense has just run if
         // the state was invalid.
         return globalLicenseFeatures.IsDemo;
      }

      public bool HasLicenseFeature(LicenseFeatures.FeatureList feature)
      {
         ValidateLicense();
         return globalLicenseFeatures.HasFeature(feature);
      }

      public bool HasBasicLicense()
      {
         ValidateLicense();
         return globalLicenseFeatures.IsBasic;
      }

      public bool IsLFDSLicense()
      {
         ValidateLicense();
         return globalLicenseFeatures.IsLFDSLicense;
      }

      public bool HasExpirationDate()
      {
         ValidateLicense();
         return globalLicenseFeatures.HasExpirationDate;
      }

      public Dictionary<string, WCFServiceStatus> GetWCFServiceStatus()
      {
         Dictionary<string, WCFServiceStatus> serviceStatus = new Dictionary<string, WCFServiceStatus>();
         WCFServiceRegistry wcfReg = new WCFServiceRegistry();
         PropertyInfo[] props = typeof(WCFServiceRegistry).GetProperties();
         foreach (PropertyInfo prop in props)
         {
            // The cast throws InvalidCastException if any public property of WCFServiceRegistry is
            // not a WCFServiceStatus.
            serviceStatus.Add(prop.Name, (WCFServiceStatus)prop.GetValue(wcfReg));
         }

         return serviceStatus;
      }
   }
}
