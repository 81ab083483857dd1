using System;
using System.Configuration;
using System.Reflection;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Where the product is installed and what schema it expects. Each value comes from the
    /// appSettings key of its name; the folders default to folders under the program's folder.
    /// </summary>
    public static class InstallProperty
    {
        public static string Path
        {
            get { return _Setting("InstallPath") ?? AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The folder for temporary files, ending with a separator.</summary>
        public static string TempFileFolderPath
        {
            get { return _Folder("TempFileFolderPath", "Temp"); }
        }

        public static string LicenseFolderPath
        {
            get { return _Folder("LicenseFolderPath", "Licenses"); }
        }

        public static string NotificationRootPath
        {
            get { return _Folder("NotificationRootPath", "Notification"); }
        }

        public static string ProgramDataRootPath
        {
            get { return (_Setting("ProgramDataRootPath") ?? System.IO.Path.Combine(Path, "ProgramData")).TrimEnd('\\', '/'); }
        }

        /// <summary>The schema step the database must have reached; 0 when unset.</summary>
        public static int SchemaUpgradeStep
        {
            get { return int.TryParse(_Setting("SchemaUpgradeStep"), out int step) ? step : 0; }
        }

        /// <summary>The data migration step the database must have reached; 0 when unset.</summary>
        public static int MigrateStep
        {
            get { return int.TryParse(_Setting("MigrateStep"), out int step) ? step : 0; }
        }

        /// <summary>The product version; by default the version of this assembly.</summary>
        public static string CurrentVersion
        {
            get { return _Setting("CurrentVersion") ?? Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        private static string _Folder(string key, string defaultFolder)
        {
            string folder = _Setting(key) ?? System.IO.Path.Combine(Path, defaultFolder);
            return folder.EndsWith("\\") || folder.EndsWith("/") ? folder : folder + System.IO.Path.DirectorySeparatorChar;
        }

        private static string _Setting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }
    }
}
