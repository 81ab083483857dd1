/*
 * Reads and writes the database connection and hub address shared by the push notification hub and
 * master services, which are kept in their two .exe.config files. ReloadCache resets every
 * property to a default. It then fills the connection fields from the hub file's first connection
 * string, and FormsServer and UseSSL from the master file's HubAddress setting. Current serves one
 * lazily loaded instance as the cached view. SaveNotificationInfo writes an edited instance's
 * values into both files and then reloads that cached instance so it matches the disk again.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using WebCommonCtrls;

namespace FormsConfig.Infrastructure
{
    public class NotificationServiceInfo
    {
        /// <summary>
        /// Both paths are fixed when the type initializes. A missing file is skipped when reading
        /// but raises FileNotFoundException when saving.
        /// </summary>
        private static string HubServiceConfigFile = Path.Combine(InstallProperty.NotificationRootPath, "Hub", "Obnevio.PushNotificationService.Hub.Host.exe.config");
        private static string MasterServiceConfigFile = Path.Combine(InstallProperty.NotificationRootPath, "Service", "Obnevio.PushNotificationService.Master.Host.exe.config");

        private static NotificationServiceInfo _Cache = null;
        private static readonly object _InitLock = new object();

        /// <summary>
        /// Builds and loads the shared instance on first access under _InitLock, so a concurrent
        /// first caller never sees a half-loaded cache; later callers get the same object without a
        /// reload.
        /// </summary>
        internal static NotificationServiceInfo Current
        {
            get
            {
                lock (_InitLock)
                {
                    if (_Cache == null)
                    {
                        _Cache = new NotificationServiceInfo();
                        _Cache.ReloadCache();
                    }
                    return _Cache;
                }
            }
        }

        public DBMSType DbmsType { get; set; }

        public string ServerName { get; set; }

        public DBAuthType AuthType { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// JavaScriptSerializer skips this property in both directions, so a serialized copy
        /// carries no password. When IsCredentialChanged is false, saveHubSettings takes
        /// Current.Password instead.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        public string Password { get; set; }

        public string Database { get; set; }

        public string FormsServer { get; set; }

        public bool IsCredentialChanged { get; set; }

        public bool UseSSL { get; set; }

        /// <summary>
        /// Defaults are set first so that values a missing or incomplete file doesn't supply don't
        /// linger from an earlier load.
        /// </summary>
        public void ReloadCache()
        {
            DbmsType = DBMSType.Unknown;
            ServerName = string.Empty;
            AuthType = DBAuthType.Integrated;
            UserName = string.Empty;
            Password = string.Empty;
            Database = string.Empty;
            FormsServer = string.Empty;
            IsCredentialChanged = false;
            UseSSL = false;

            reloadHubSettings();
            reloadMasterSettings();
        }

        private void reloadHubSettings()
        {
            if (File.Exists(HubServiceConfigFile))
            {
                XmlDocument _Document = new XmlDocument() { XmlResolver = null };
                _Document.Load(HubServiceConfigFile);
                var navigator = _Document.CreateNavigator();
                XPathNodeIterator iterator = navigator.Select("/configuration/connectionStrings");
                if (iterator.MoveNext())
                {
                    var node = iterator.Current.Clone();
                    if (node.HasChildren)
                    {
                        // Only the first child of connectionStrings is read.
                        node.MoveToFirstChild();
                        var connString = node.GetAttribute("connectionString", "");
                        parseConnectionString(connString);
                    }
                }
            }
        }

        /// <summary>
        /// Splits on ';' and then on the first '=' of each part, so a value that contains '=' keeps
        /// it. Parts without '=', such as the empty one after a trailing ';', are skipped. Keys
        /// must match the exact case that generateConnectionString writes. Example:
        /// "Server=db1;Database=hub;Integrated Security=True" gives ServerName db1, Database hub
        /// and Integrated auth. A missing Server or Database key throws KeyNotFoundException, and a
        /// repeated key makes Add throw ArgumentException.
        /// </summary>
        private void parseConnectionString(string info)
        {
            if (string.IsNullOrEmpty(info))
                return;

            var infos = info.Split(';');
            var dict = new System.Collections.Generic.Dictionary<string, string>();

            foreach (var str in infos)
            {
                int index = str.IndexOf("=");
                if (index < 0)
                    continue;
                dict.Add(str.Substring(0, index), str.Substring(index + 1, str.Length - index - 1));
            }

            ServerName = dict["Server"];
            Database = dict["Database"];

            // The presence of this key alone selects Integrated; its value is not examined.
            // Otherwise the stored user id and password are encrypted and are decrypted here.
            if (dict.ContainsKey("Integrated Security"))
            {
                AuthType = DBAuthType.Integrated;
            }
            else
            {
                AuthType = DBAuthType.Mixed;
                UserName = DataProtection.Decrypt(dict["user id"]);
                Password = DataProtection.Decrypt(dict["password"]);
            }
        }

        private void reloadMasterSettings()
        {
            if (File.Exists(MasterServiceConfigFile))
            {
                XmlDocument _Document = new XmlDocument() { XmlResolver = null };
                _Document.Load(MasterServiceConfigFile);
                var navigator = _Document.CreateNavigator();
                XPathNodeIterator iterator = navigator.Select("/configuration/appSettings/add[@key='HubAddress']");
                if (iterator.MoveNext())
                {
                    var node = iterator.Current.Clone();
                    FormsServer = node.GetAttribute("value", "").Replace("http:", "").Replace("https:", "");

                    UseSSL = node.GetAttribute("value", "").StartsWith("https:");
                }
            }
        }

        /// <summary>
        /// The comparison is made before anything is written, because the reload at the end
        /// overwrites the cache. saveHubSettings reads Current.Password, so the cache must still
        /// hold the old values while it runs. The method returns true only when FormsServer
        /// changed; a changed connection alone returns false.
        /// </summary>
        public bool SaveNotificationInfo()
        {
            bool notificationInfoChanged = _Cache.FormsServer != FormsServer;

            saveMasterSettings();
            saveHubSettings();

            _Cache.ReloadCache();

            return notificationInfoChanged;
        }

        private void saveHubSettings()
        {
            if (File.Exists(HubServiceConfigFile))
            {
                try
                {
                    if (!IsCredentialChanged)
                    {
                        Password = Current.Password;
                    }

                    var connString = generateConnectionString();

                    XDocument doc = XDocument.Load(HubServiceConfigFile);

                    // set connection string
                    var element = doc.Element("configuration").Element("connectionStrings");
                    if (element != null)
                    {
                        // Updates the first add entry, or creates one named
                        // PushNotificationHubContext when the section has none. If
                        // connectionStrings itself is absent, no connection string is written.
                        var current = element.Element("add");

                        if (current == null)
                        {
                            current = new XElement("add");
                            current.Add(new XAttribute("name", "PushNotificationHubContext"));
                            current.Add(new XAttribute("providerName", "System.Data.SqlClient"));
                            current.Add(new XAttribute("connectionString", connString));
                            element.Add(current);
                        }
                        else
                        {
                            current.Attribute("connectionString").Value = connString;
                        }
                    }

                    // remove encrypted flag
                    doc.Element("configuration").Element("appSettings").Elements("add").Where(x => ((string)x.Attribute("key")) == "encrypted").Remove();

                    // Every existing encrypted entry is removed first, and one is added back only
                    // for Mixed auth. The flag therefore appears at most once, and only alongside
                    // the encrypted user id and password.
                    if (AuthType == DBAuthType.Mixed)
                    {
                        var appSettingElement = doc.Element("configuration").Element("appSettings");
                        var newElement = new XElement("add");
                        newElement.Add(new XAttribute("key", "encrypted"));
                        newElement.Add(new XAttribute("value", "lf-userid-password"));
                        appSettingElement.Add(newElement);
                    }

                    CommonUtility.IgnoreExceptions(() =>
                    {
                        Uri temp = new Uri("http:" + FormsServer); // get the port number
                        var portNum = temp.Port;

                        doc.Element("configuration").Element("appSettings").Elements("add").Where(x => ((string)x.Attribute("key")) == "HubHostAddress").Remove();

                        var appSettingElement = doc.Element("configuration").Element("appSettings");
                        var newElement = new XElement("add");
                        newElement.Add(new XAttribute("key", "HubHostAddress"));
                        newElement.Add(new XAttribute("value", string.Format("{0}://*:{1}", UseSSL ? "https" : "http", portNum)));
                        appSettingElement.Add(newElement);
                    });

                    doc.Save(HubServiceConfigFile);
                }
                catch (Exception e)
                {
                    // A denied file access becomes a logged configuration error that names the
                    // file; every other exception is rethrown unchanged.
                    if (e is UnauthorizedAccessException)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CONFIG_SERVICE_UPDATE_FAILED, HubServiceConfigFile);
                    }
                    throw;
                }
            }
            else
            {
                throw new FileNotFoundException();
            }
        }

        /// <summary>
        /// Produces the format that parseConnectionString reads back. Example: db1, hub and
        /// Integrated give "Server=db1;Database=hub;persist security info=True;Integrated
        /// Security=True;multipleactiveresultsets=True;App=EntityFramework". Mixed puts the
        /// encrypted user id and password in the third slot instead.
        /// </summary>
        private string generateConnectionString()
        {
            string connectionStringTemplate = @"Server={0};Database={1};persist security info=True;{2};multipleactiveresultsets=True;App=EntityFramework";

            var userInfo = AuthType == DBAuthType.Integrated ? "Integrated Security=True" : $"user id={DataProtection.Encrypt(UserName)};password={DataProtection.Encrypt(Password)}";

            return String.Format(connectionStringTemplate, ServerName, Database, userInfo);
        }

        private void saveMasterSettings()
        {
            if ( File.Exists(MasterServiceConfigFile))
            {
                try
                {
                    XmlDocument _Document = new XmlDocument() { XmlResolver = null };
                    _Document.Load(MasterServiceConfigFile);

                    // The scheme from UseSSL is put in front of the stored "//host:port" form.
                    // When no HubAddress entry exists, the file is saved unchanged.
                    XmlNode node = _Document.DocumentElement.SelectSingleNode("/configuration/appSettings/add[@key='HubAddress']");
                    if (node != null)
                    {
                        ((XmlElement)node).SetAttribute("value", (UseSSL ? "https:" : "http:") + FormsServer);
                    }
                    _Document.Save(MasterServiceConfigFile);
                }
                catch (Exception e)
                {
                    if (e is UnauthorizedAccessException)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CONFIG_SERVICE_UPDATE_FAILED, MasterServiceConfigFile);
                    }
                    throw;
                }
            }
            else
            {
                throw new FileNotFoundException();
            }
        }
    }
}
