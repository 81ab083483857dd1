using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using Obnevio.Forms.CommonUtils.Exceptions;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The server's licence: the signed licence files (*.licx) in InstallProperty.LicenseFolderPath.
    /// A licence counts only when its signature verifies against the product's licence key. That
    /// key is not part of this code, so no licence file validates: every check refuses.
    /// </summary>
    public static class License
    {
        public const string LicenseFileFilter = "*.licx";

        /// <summary>The public key licences are signed with; this code holds none.</summary>
        private static readonly RSA _LicenseKey = null;

        private static FileSystemWatcher _Watcher;
        private static readonly object _WatcherLock = new object();

        /// <summary>
        /// False until the routing service has checked the current licence files; a change to
        /// them sets it back to false.
        /// </summary>
        public static bool LicenseForRoutingUpdated { get; set; }

        /// <summary>
        /// The features of the valid licence in the licence folder; throws the licence errors
        /// (LicenseFileNotFound, LicenseValidationNoSuccess) when there is none.
        /// </summary>
        public static LicenseFeatures GetLicenseFeatures(AssemblyHelper product, bool isServer)
        {
            XmlDocument licence = LoadValidLicense();
            XmlElement features = licence.DocumentElement;
            return new LicenseFeatures(
                features.SelectNodes("feature").Cast<XmlElement>()
                    .Select(f => (LicenseFeatures.FeatureList)Enum.Parse(typeof(LicenseFeatures.FeatureList), f.InnerText)),
                features.GetAttribute("demo") == "true",
                features.GetAttribute("basic") == "true",
                features.GetAttribute("lfds") == "true",
                !string.IsNullOrEmpty(features.GetAttribute("expires")));
        }

        /// <summary>
        /// The licence document whose signature verifies; throws when there is none.
        /// </summary>
        internal static XmlDocument LoadValidLicense()
        {
            string folder = InstallProperty.LicenseFolderPath;
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, LicenseFileFilter) : new string[0];
            if (files.Length == 0)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LicenseFileNotFound, folder);
            }
            foreach (string file in files)
            {
                XmlDocument licence = new XmlDocument { PreserveWhitespace = true };
                try
                {
                    licence.Load(file);
                }
                catch (XmlException)
                {
                    continue;
                }
                if (_IsSignedByLicenseKey(licence))
                {
                    return licence;
                }
            }
            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LicenseValidationNoSuccess, folder);
        }

        private static bool _IsSignedByLicenseKey(XmlDocument licence)
        {
            XmlNodeList signatures = licence.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (_LicenseKey == null || signatures.Count != 1)
            {
                return false;
            }
            var signedXml = new SignedXml(licence);
            signedXml.LoadXml((XmlElement)signatures[0]);
            return signedXml.CheckSignature(_LicenseKey);
        }

        /// <summary>
        /// Watches the licence folder: a new or changed licence file makes the routing service
        /// check the licence again.
        /// </summary>
        public static void CreateLicenseFileWatcher()
        {
            lock (_WatcherLock)
            {
                DisposeLicenseFileWatcher();
                string folder = InstallProperty.LicenseFolderPath;
                Directory.CreateDirectory(folder);
                _Watcher = new FileSystemWatcher(folder, LicenseFileFilter)
                {
                    NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName
                };
                _Watcher.Changed += (sender, e) => LicenseForRoutingUpdated = false;
                _Watcher.Created += (sender, e) => LicenseForRoutingUpdated = false;
                _Watcher.Deleted += (sender, e) => LicenseForRoutingUpdated = false;
                _Watcher.EnableRaisingEvents = true;
            }
        }

        public static void DisposeLicenseFileWatcher()
        {
            lock (_WatcherLock)
            {
                _Watcher?.Dispose();
                _Watcher = null;
            }
        }
    }
}
