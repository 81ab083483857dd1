/*
 * Keeps one shared, lazily loaded record of this Forms server's settings and writes changes back
 * to the option repository and two Web.config files. Current creates the shared instance under
 * InitLock and fills it through ReloadCache. ReloadCache resets defaults, takes the host from the
 * current request or DatabaseInfo, overrides values from the repository, the license service and
 * the Forms Web.config, and then rewrites the API Web.config. GetFormsServerInfo reloads and
 * returns a detached copy. SaveFormsServerInfo persists an edited instance, rewrites both config
 * files and copies the saved values into the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using FormsResource;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// Represents server specific information about this Forms application
    /// </summary>
    public class FormsServerInfo
    {
        #region Private Members
        /// <summary>
        /// Shared instance returned by Current, null until Current is first read. ReloadCache and
        /// GetFormsServerInfo lock on it, so Current has to have been read before they run.
        /// </summary>
        private static FormsServerInfo CachedInfo = null;
        /// <summary>
        /// Guards only the lazy creation in Current; the later reload and save paths lock on the
        /// shared instance itself.
        /// </summary>
        private static readonly object InitLock = new object();

        /// <summary>
        /// Computed once from the install path; SaveAPIConfigFile rewrites the endpoint and binding
        /// in this file.
        /// </summary>
        private static string APIConfigFile = System.IO.Path.Combine(InstallProperty.Path, "Forms", "API", "Web.config");
        /// <summary>
        /// GetEnableAutoGetLic reads this file and UpdateFormsConfigFile rewrites it.
        /// </summary>
        private static string FormsConfigFile = System.IO.Path.Combine(InstallProperty.Path, "Forms", "Web.config");
        #endregion
        
        #region Internal Properties

        /// <summary>
        /// Represents information about the current Forms Application on this server
        /// May query configuration file for information
        /// When configurations change, this cache is refreshed.
        /// </summary>
        internal static FormsServerInfo Current
        {
            get
            {
                lock (InitLock)
                {
                    // Only the first access loads settings; later reads return the same object
                    // unchanged until a reload or save updates it.
                    if (CachedInfo == null)
                    {
                        // Assigned before ReloadCache because ReloadCache reads, writes and locks
                        // CachedInfo rather than the instance it is called on.
                        CachedInfo = new FormsServerInfo();
                        CachedInfo.ReloadCache();
                    }

                    return CachedInfo;
                }
            }
        }

        #endregion

        #region Public Properties

        public string Host { get; set; }
        public bool UseSSL { get; set; }
        public string SystemTimeZone { get; set; }
        public string PublicError { get; set; }
        public string PublicErrorLoadingForm { get; set; }
        public bool DowngradeLicenseToBasic { get; set; }
        public bool ShowDemoFeatures { get; set; }
        public bool NeedTriggerUserSync { get; private set; }
        /// <summary>
        /// Set by ReloadCache when the registered host name cannot have its protocol removed, and
        /// reset to false on each reload.
        /// </summary>
        public bool invalidURL { get; set; }
        public bool SSLRedirection { get; set; }
        public bool IgnoreSSLGenPDF { get; set; }
        /// <summary>
        /// Set only on the copy built by GetFormsServerInfo.
        /// </summary>
        public bool ShowSaved { get; set; }
        public bool EnableAutoGetLic { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Uses default values for the properties
        /// </summary>
        public FormsServerInfo()
        {
        }

        /// <summary>
        /// Construtor that copies contents of 'other'
        /// Also validates the forms url using 'forms cloud requirements'
        /// </summary>
        /// <param name="other"></param>
        public FormsServerInfo(FormsServerInfo other)
        {
            // Validation runs before any copying, so a host that fails it throws and no instance
            // is built. ShowDemoFeatures, invalidURL and ShowSaved are not copied and keep their
            // defaults.
            DnsUtil.ValidateUrl(other.Host);

            this.Host = other.Host;
            this.UseSSL = other.UseSSL;
            this.SystemTimeZone = other.SystemTimeZone;
            this.PublicError = other.PublicError;
            this.PublicErrorLoadingForm = other.PublicErrorLoadingForm;
            this.DowngradeLicenseToBasic = other.DowngradeLicenseToBasic;
            this.SSLRedirection = other.SSLRedirection;
            this.IgnoreSSLGenPDF = other.IgnoreSSLGenPDF;
            this.EnableAutoGetLic = other.EnableAutoGetLic;
        }

        #endregion

        #region Private & Internal Methods
        /// <summary>
        /// Always updates the shared CachedInfo, whichever instance it is called on. Steps run in
        /// order: defaults, request-derived host, repository and license values, then the API
        /// config rewrite. CachedInfo must already be set, which Current guarantees.
        /// </summary>
        public void ReloadCache()
        {
            lock (CachedInfo)
            {
                //Reset Cache to Default Values
                CachedInfo.UseSSL = true;
                // These defaults remain the final values when there is no connection string;
                // UseSSL starts out true on the preceding line.
                CachedInfo.SystemTimeZone = string.Empty;
                CachedInfo.PublicError = string.Empty;
                CachedInfo.PublicErrorLoadingForm = string.Empty;
                CachedInfo.invalidURL = false;
                CachedInfo.ShowDemoFeatures = false;
                CachedInfo.DowngradeLicenseToBasic = false;
                CachedInfo.EnableAutoGetLic = true;

                string FormsURL = string.Empty;

                // Outside a request HttpContext.Current is null, so reading Request throws and the
                // bare catch falls back to the host name stored in DatabaseInfo.
                try
                {
                    //Gets default based on current running app pool
                    FormsURL = DnsUtil.GetHostForceHttps(System.Web.HttpContext.Current.Request) + "/Forms";
                }
                catch
                {
                    //Errors out if there is no HttpContext 
                    FormsURL = DatabaseInfo.Current.FormsHostName;
                }
                // Host holds no protocol; SaveFormsServerInfo puts "https:" or "http:" back in
                // front when storing it.
                CachedInfo.Host = DnsUtil.RemoveProtocol(FormsURL);

                String cs = DatabaseInfo.Current.EntityConnectionString;
                // With no connection string the request-derived host and the defaults stand, but
                // the API config is still rewritten below.
                if (!String.IsNullOrEmpty(cs))
                {
                    using (var context = new FormsConfigContext(cs))
                    using (var repo = new OptionRepository(context))
                    {
                    // A null result means no host is registered, and the request-derived host is
                    // kept.
                    string FormsHostName = repo.GetFormsOptions(OptionKeys.RegisteredFormsHostName, false);
                    try
                    {
                        // If removing the protocol throws that exception type, the raw registered
                        // value is kept, invalidURL is raised and the error is logged; the reload
                        // then carries on.
                        CachedInfo.Host = FormsHostName == null ? CachedInfo.Host : DnsUtil.RemoveProtocol(FormsHostName);
                    }
                    catch (CymeTixException e)
                    {
                        CachedInfo.Host = FormsHostName;
                        CachedInfo.invalidURL = true;
                        Obnevio.Forms.CommonUtils.FormsLoggingService.Current.HandleError(null, e);
                    }

                    CachedInfo.SSLRedirection = repo.GetNoCacheRedirectAllToSSL();
                    CachedInfo.IgnoreSSLGenPDF = repo.GetNoCacheIgnoreSSLGenPDF();
                    CachedInfo.UseSSL = repo.GetFormsServerSSL();
                    CachedInfo.SystemTimeZone = repo.GetFormsOptions(OptionKeys.RegisteredSystemTimeZoneId, true, TimeZoneInfo.Local.Id.ToString());
                    // The stored option, or the supplied key when none is stored, is passed to
                    // ResourcesEx.GetString; the same happens for the loading-form message on the
                    // next line.
                    CachedInfo.PublicError = ResourcesEx.GetString(repo.GetFormsOptions(OptionKeys.DefaultPublicErrorMessage, true, "STR_DEFAULT_PUBLIC_ERROR"));
                    CachedInfo.PublicErrorLoadingForm = ResourcesEx.GetString(repo.GetFormsOptions(OptionKeys.DefaultPublicLoadingFormErrorMessage, true, "STR_DEFAULT_PUBLIC_LOADING_FORM_ERROR"));

                    bool downgradeToBasic = false;
                    // Unparsable values such as "yes" leave downgradeToBasic false, because
                    // TryParse writes false when it fails.
                    Boolean.TryParse(repo.GetFormsOptions(OptionKeys.DowngradeLicenseToBasic, true, "false"), out downgradeToBasic);
                    CachedInfo.DowngradeLicenseToBasic = downgradeToBasic;

                    LicensingServiceProxy licenseService = new LicensingServiceProxy();
                    // Demo features show only when there is no basic license but there is a demo
                    // license.
                    CachedInfo.ShowDemoFeatures = !licenseService.HasBasicLicense() && licenseService.HasDemoLicense();
                    // Read from the Forms Web.config, not the database, yet only inside the
                    // connection-string branch; without a connection string it stays true from the
                    // defaults.
                    CachedInfo.EnableAutoGetLic = GetEnableAutoGetLic();
                    }
                }

                // Need to make sure file contents are up to date on first load.
                // This is somewhat redundant to ReloadCache in FormsServerInfo.Current
                // but ran once for each application pool. Unlike Current property,
                // Global.asax is called froma  separate app pool.
                FormsServerInfo.SaveAPIConfigFile(CachedInfo.UseSSL);
            }
        }

        /// <summary>
        /// Returns false when the AutoGetLfdsLicense key is missing or its value is not "true" or
        /// "false" in any casing.
        /// </summary>
        private static bool GetEnableAutoGetLic()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched during
            // Load.
            doc.XmlResolver = null;
            doc.Load(FormsConfigFile);
            bool enableAutoGetLic = false;
            XmlNode node = doc.SelectSingleNode("//configuration/appSettings/add[@key='AutoGetLfdsLicense']");
            if (node != null)
            {
                Boolean.TryParse(node.Attributes["value"].Value, out enableAutoGetLic);
            }

            return enableAutoGetLic;
        }

        /// <summary>
        /// Update forms configuration xml file
        /// </summary>
        public void UpdateFormsConfigFile()
        {
            // The API config is rewritten before the Forms config is touched.
            SaveAPIConfigFile(this.UseSSL);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(FormsConfigFile);
            XmlNode node = doc.SelectSingleNode("//configuration/appSettings/add[@key='AutoGetLfdsLicense']");
            // A missing key is created with "false" and then overwritten right away by the current
            // EnableAutoGetLic.
            if (node == null)
            {
                // Assumes the appSettings element exists; AppendChild on a null node would throw.
                XmlNode valueNode = doc.SelectSingleNode("//configuration/appSettings");
                node = doc.CreateElement("add");
                ((XmlElement)node).SetAttribute("key", "AutoGetLfdsLicense");
                ((XmlElement)node).SetAttribute("value", "false");
                valueNode.AppendChild(node);
            }
            // bool.ToString writes "True" or "False", which TryParse in GetEnableAutoGetLic reads
            // back.
            node.Attributes["value"].Value = this.EnableAutoGetLic.ToString();
            node = doc.SelectSingleNode(@"//configuration//system.web//authentication//forms");
            if (node != null)
            {
                // With SSL on, the forms element gets cookieSameSite None and requireSSL true;
                // with SSL off both attributes are removed and their defaults apply again.
                if (this.UseSSL)
                {
                    // https seems to have stopped using cookies for some non-chrome browsers.
                    // cookieSameSite="None" sets up all cookies as follows:
                    // set-cookie: .ASPXAUTH=<kookie value>; path=/; secure=true; httponly=true;  sameSite=None
                    ((XmlElement)node).SetAttribute("cookieSameSite", "None");
                    ((XmlElement)node).SetAttribute("requireSSL", "true");
                }
                else
                {
                    ((XmlElement)node).RemoveAttribute("cookieSameSite");
                    ((XmlElement)node).RemoveAttribute("requireSSL");
                }
            }
        
            // The file is saved before the database writes, so a later database failure leaves the
            // file changes in place.
            doc.Save(FormsConfigFile);

            String cs = DatabaseInfo.Current.EntityConnectionString;

            if (!String.IsNullOrEmpty(cs))
            {
                using (var context = new FormsConfigContext(cs))
                {
                    using (var repo = new OptionRepository(context))
                    {
                        repo.SetFormsOptions(OptionKeys.DefaultPublicLoadingFormErrorMessage, this.PublicErrorLoadingForm);
                        repo.SetFormsOptions(OptionKeys.DefaultPublicErrorMessage, this.PublicError);
                        // Stored as lowercase "true" or "false", which ReloadCache parses back
                        // with TryParse.
                        repo.SetFormsOptions(OptionKeys.DowngradeLicenseToBasic, this.DowngradeLicenseToBasic ? "true" : "false");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the current Forms Server Info. 
        /// Checks configuration for most recent settings.
        /// </summary>
        /// <remarks>
        /// CachedInfo will be updated due to calls back down to FormsServerInfo.Current.ReloadCache()
        /// </remarks>
        /// <returns></returns>
        public FormsServerInfo GetFormsServerInfo()
        {
            //When we find the SSL is off in the cache when not on the intial page on from a redirect
            //The ShowSaved flag is used to tell the UI to show a successful save since it was saved on a redirect
            lock (CachedInfo)
            {
                // Captured before the reload. ShowSaved is true only when redirection was off on
                // this instance and is on after reloading, e.g. false here and true from the
                // repository gives ShowSaved true.
                bool prevSSLRedirection = this.SSLRedirection;
                // Refreshes the shared cache, not this instance, so the values below are read from
                // CachedInfo.
                this.ReloadCache();
                // Returns a new object, so the caller can edit it without changing the shared
                // cache.
                return new FormsServerInfo {
                    Host = FormsServerInfo.CachedInfo.Host,
                    UseSSL = FormsServerInfo.CachedInfo.UseSSL,
                    SystemTimeZone = FormsServerInfo.CachedInfo.SystemTimeZone,
                    PublicError = FormsServerInfo.CachedInfo.PublicError,
                    PublicErrorLoadingForm = FormsServerInfo.CachedInfo.PublicErrorLoadingForm,
                    invalidURL = FormsServerInfo.CachedInfo.invalidURL,
                    DowngradeLicenseToBasic = FormsServerInfo.CachedInfo.DowngradeLicenseToBasic,
                    ShowDemoFeatures = FormsServerInfo.CachedInfo.ShowDemoFeatures,
                    SSLRedirection = FormsServerInfo.CachedInfo.SSLRedirection,
                    ShowSaved = (!prevSSLRedirection && FormsServerInfo.CachedInfo.SSLRedirection),
                    IgnoreSSLGenPDF = FormsServerInfo.CachedInfo.IgnoreSSLGenPDF,
                    EnableAutoGetLic = FormsServerInfo.CachedInfo.EnableAutoGetLic,
                };
            }
        }

        #endregion

        /// <summary>
        /// Saves the new Forms Server Info to repository and SAM, E-Forms configuration files.
        /// </summary>
        public void SaveFormsServerInfo()
        {
            // Reading Current also creates and loads the shared instance if needed, so the lock
            // target is never null here.
            lock (FormsServerInfo.Current)
            {
                String cs = DatabaseInfo.Current.EntityConnectionString;

                if (!String.IsNullOrEmpty(cs))
                {
                    using (var context = new FormsConfigContext(cs))
                    {

                    // Clearing cached zone data lets the lookup below see zones the system has
                    // gained since the cache was filled.
                    TimeZoneInfo.ClearCachedData();
                    try
                    {
                        // An unknown or null id throws and is replaced by the local zone id, so
                        // only a resolvable id is stored.
                        TimeZoneInfo.FindSystemTimeZoneById(this.SystemTimeZone);
                    }
                    catch
                    {
                        this.SystemTimeZone = TimeZoneInfo.Local.Id;
                    }

                    // No slashes are added, so Host follows the scheme directly; UseSSL true with
                    // Host "server/Forms" gives "https:server/Forms".
                    string Domain = $"{(this.UseSSL ? "https:" : "http:")}{this.Host}";
                    var repo = new OptionRepository(context);
                    repo.SetEFormsHostName(Domain);
                    repo.SetRedirectAllToSSL(this.SSLRedirection);
                    repo.SetIgnoreSSLGenPDF(this.IgnoreSSLGenPDF);
                    repo.SetEFormsUseSSL(this.UseSSL);
                    repo.SetFormsOptions(OptionKeys.RegisteredSystemTimeZoneId, this.SystemTimeZone);
                    // One commit covers all the option setters above, and the API config is
                    // rewritten only after it.
                    context.Commit();

                    // UpdateFormsConfigFile also rewrites the API config, so with a connection
                    // string the file is written twice.
                    FormsServerInfo.SaveAPIConfigFile(this.UseSSL);
                    }
                }

                // Runs whether or not there is a connection string, and also stores the error
                // messages and the downgrade flag.
                this.UpdateFormsConfigFile();

                // The cache is updated field by field instead of reloaded;
                // DowngradeLicenseToBasic, ShowDemoFeatures and invalidURL in the cache are not
                // changed here.
                CachedInfo.Host = this.Host;
                CachedInfo.UseSSL = this.UseSSL;
                CachedInfo.SSLRedirection = this.SSLRedirection;
                CachedInfo.IgnoreSSLGenPDF = this.IgnoreSSLGenPDF;
                CachedInfo.SystemTimeZone = this.SystemTimeZone;
                CachedInfo.PublicError = this.PublicError;
                CachedInfo.PublicErrorLoadingForm = this.PublicErrorLoadingForm;
                CachedInfo.EnableAutoGetLic = this.EnableAutoGetLic;
            }
        }

        /// <summary>
        /// Adjusts api/web.config service model and web http binding
        /// The key being adjusted is the security mode in order to change the protocol used
        /// </summary>
        /// <param name="IsWorkflowSSL">If true sets the security mode to Transport. Else it sets it
        /// to None.</param>
        public static void SaveAPIConfigFile(bool IsWorkflowSSL)
        {
            // Only the first service element and the first webHttpBinding element are rewritten,
            // and every endpoint or binding under them is replaced by a single new one.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(APIConfigFile);
            XPathNavigator navigator = doc.CreateNavigator();
            XPathNodeIterator nodeIterator = navigator.Select("/configuration/system.serviceModel/services/service");
            // Existing endpoints are collected first and then removed, so the iterator is not modified while enumerating
            if (nodeIterator.MoveNext())
            {
                XPathNavigator parentNode = nodeIterator.Current;
                XPathNodeIterator endPointNodes = parentNode.Select("endpoint");
                if (endPointNodes != null)
                {
                    List<XPathNavigator> nodes = new List<XPathNavigator>();
                    foreach (XPathNavigator node in endPointNodes)
                    {
                        nodes.Add(node);
                    }

                    foreach (XPathNavigator node in nodes)
                    {
                        node.DeleteSelf();
                    }
                }
                // The new endpoint is appended as the last child. Its bindingConfiguration name
                // and the binding name written below come from the same flag, so the two always
                // match.
                XmlWriter childNode = parentNode.AppendChild();

                childNode.WriteStartElement("endpoint");
                childNode.WriteAttributeString("address", "");
                childNode.WriteAttributeString("behaviorConfiguration", "Obnevio.Forms.Api.WebHttpBehavior1");
                childNode.WriteAttributeString("binding", "webHttpBinding");
                childNode.WriteAttributeString("bindingConfiguration", IsWorkflowSSL ? "streamedBindingSecure" : "streamedBinding");
                childNode.WriteAttributeString("contract", "Obnevio.Forms.Api.ICymeTixervice");
                childNode.Close();
            }
            // Every binding under webHttpBinding is removed, not only the one the endpoint uses,
            // before the single matching binding is written.
            nodeIterator = navigator.Select("/configuration/system.serviceModel/bindings/webHttpBinding");
            if (nodeIterator.MoveNext())
            {
                XPathNavigator parentNode = nodeIterator.Current;
                XPathNodeIterator webBindingNodes = parentNode.Select("binding");
                if (webBindingNodes != null)
                {
                    List<XPathNavigator> nodes = new List<XPathNavigator>();
                    foreach (XPathNavigator node in webBindingNodes)
                    {
                        nodes.Add(node);
                    }

                    foreach (XPathNavigator node in nodes)
                    {
                        node.DeleteSelf();
                    }
                }
                XmlWriter childNode = parentNode.AppendChild();

                childNode.WriteStartElement("binding");
                childNode.WriteAttributeString("name", IsWorkflowSSL ? "streamedBindingSecure" : "streamedBinding");
                childNode.WriteAttributeString("transferMode", "StreamedRequest");
                childNode.WriteAttributeString("maxReceivedMessageSize", "2147483648");
                childNode.WriteAttributeString("maxBufferSize", "1048576");
                childNode.WriteAttributeString("contentTypeMapper", "Obnevio.Forms.Api.Host.RawContentTypeMapper, E-Forms");
                childNode.WriteStartElement("security");
                // SSL selects Transport security, otherwise None, so the API protocol follows the
                // UseSSL setting.
                childNode.WriteAttributeString("mode", IsWorkflowSSL ? "Transport" : "None");
                childNode.WriteEndElement();
                childNode.WriteStartElement("readerQuotas");
                childNode.WriteAttributeString("maxArrayLength", "920397152");
                childNode.WriteAttributeString("maxStringContentLength", "2147483647");
                childNode.WriteAttributeString("maxDepth", "90973152");
                childNode.WriteEndElement();
                childNode.WriteEndElement();
                childNode.Close();
            }
            // The document is saved even when neither section was found, in which case it is
            // written back with its loaded content.
            doc.SaveWithRetries(APIConfigFile, 3, 1000);
        }
    }
}
