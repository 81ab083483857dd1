/*
 * Keeps one shared, lock-guarded cache of single sign-on settings read from the configuration
 * database, and keeps the Forms Web.config in step with it. On first use the static constructor
 * creates the cache and runs a reload. Each reload reads the database values, reads the realm and
 * issuer from the wsFederation element, then rewrites the config to either add the federation
 * modules or restore forms authentication, and saves the file. SetSSOInfo checks submitted
 * settings against the LFDS server when SSO is on, stores them, updates the realm and then
 * reloads. ChangeSSL rewrites the realm and SSL flags and then reloads, so the cache and the file
 * both follow the database after every public change.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Xml;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// Serves both as the shared cache, reached through Current, and as a plain carrier for
    /// settings passed to SetSSOInfo and validateLFDS; only the static instance is written by
    /// ReloadCache.
    /// </summary>
    public class SSOInfo
    {
        /// <summary>
        /// The single shared instance, which is also the lock object in ReloadCache, so it must not
        /// be replaced after the static constructor assigns it.
        /// </summary>
        private static SSOInfo _CachedInfo = null;
        /// <summary>
        /// Full path of the Forms Web.config under the install directory; set once in the static
        /// constructor and used by every load and save.
        /// </summary>
        private static string _FormsConfigFile;

        /// <summary>
        /// Returns the same object every time, so callers see its fields change in place after each
        /// reload.
        /// </summary>
        internal static SSOInfo Current
        {
            get
            {
                return _CachedInfo;
            }
        }

        /// <summary>
        /// Loaded from the database's one-time enabled flag, not from the config file; during a
        /// reload it decides between enabling and disabling federation.
        /// </summary>
        public bool IsSSO { get; set; }
        // Server Network Name
        public string LMIssuer { get; set; }
        // The issuer setting in Web.config. The user can specify this value & it won't be overriden.
        public string LMIssuerInConfig { get; set; }
        // Database name.
        public string LfdsDatabase { get; set; }
        // LFDS administator login name
        public string LfdsUserName { get; set; }
        /// <summary>
        /// Chooses "https:" or "http:" when the issuer URL is built from LMIssuer.
        /// </summary>
        public bool IsLfdsSSL { get; set; }
        // Realm is FormsHostName when server was installed with SSL and use builtin LFDS (because SSL was still enabled via WS Fed) and SSL was disabled afterwards.
        public string LfdsRealm { get; set; }
        /// <summary>
        /// Whitelisted groups; SetSSOInfo compares them only by SID when deciding whether whitelist
        /// work must be redone.
        /// </summary>
        public List<cf_group_whitelist> groupWhitelist { get; set; }
        /// <summary>
        /// Active directory domain setting, held as an empty string when the database has none.
        /// </summary>
        public string ActiveDir { get; set; }

        /// <summary>
        /// Runs once, on first access to the type. A failed first reload is logged and swallowed,
        /// which leaves a default instance with empty fields instead of failing type
        /// initialisation.
        /// </summary>
        static SSOInfo()
        {
            _FormsConfigFile = Path.Combine(InstallProperty.Path, "Forms", "Web.config");
            _CachedInfo = new SSOInfo();
            try
            {
                Current.ReloadCache(false);
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(null, ex);
            }
        }

        /// <summary>
        /// Refreshes the shared instance from the database, then rewrites Web.config to match. With
        /// onSaving true the issuer already in the config is discarded, so the issuer is rebuilt
        /// from the stored server value. All work runs under the lock so that concurrent reloads
        /// don't interleave file writes. It always writes to the static instance, whichever
        /// instance it is called on.
        /// </summary>
        public void ReloadCache(bool onSaving)
        {
            lock (_CachedInfo)
            {
                // Sets up the encryption key before any database read, on every reload.
                _InitializeEncryptionKey();
                var loadResult = _LoadLfdsInfoFromDb();
                _CachedInfo.IsSSO = loadResult.isLfdsEnabled;
                // Example: server "srv01" gives "//srv01/LFDSSTS/", and no server gives an empty
                // string. The scheme is added later from IsLfdsSSL, and _PersistLFDSInfoToDb turns
                // this form back into the server authority.
                _CachedInfo.LMIssuer = (string.IsNullOrEmpty(loadResult.lfdsServer)) ? string.Empty : @"//" + loadResult.lfdsServer + @"/LFDSSTS/";
                _CachedInfo.LfdsDatabase = (string.IsNullOrEmpty(loadResult.lfdsDb)) ? string.Empty : loadResult.lfdsDb;
                _CachedInfo.LfdsUserName = (string.IsNullOrEmpty(loadResult.username)) ? string.Empty : loadResult.username;
                _CachedInfo.IsLfdsSSL = loadResult.isLfdsSSL;
                _CachedInfo.groupWhitelist = loadResult.groupWhitelist;
                _CachedInfo.ActiveDir = loadResult.ActiveDir;

                // When the config file is missing, only the database-backed fields are refreshed;
                // realm and issuer keep their previous values and nothing is written.
                if (File.Exists(_FormsConfigFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(_FormsConfigFile);
                    XmlNode wsFed = doc.DocumentElement.SelectSingleNode(
                        "/configuration/system.identityModel.services/federationConfiguration/wsFederation");
                    if (wsFed != null)
                    {
                        // Usually the Realm value should be the hostname of this Forms instance. However, when the server was installed with SSL and use builtin LFDS (because SSL was still enabled via WS Fed) and then SSL was disabled afterwards, the Realm value will be the hostname used to install Forms.
                        _CachedInfo.LfdsRealm = wsFed.Attributes["realm"]?.Value;
                        // While saving, an empty LMIssuerInConfig makes _SetIssuerAndHostUrl
                        // derive the issuer from LMIssuer; otherwise the issuer already in the
                        // file is carried over unchanged.
                        if (onSaving)
                        {
                            _CachedInfo.LMIssuerInConfig = string.Empty;
                        }
                        else
                        {
                            _CachedInfo.LMIssuerInConfig = wsFed.Attributes["issuer"].Value;
                        }
                    }
                    // Need to set LfdsRealm because LfdsRealm is not always existed in web.config.
                    if (!string.IsNullOrEmpty(_CachedInfo.LfdsRealm))
                    {
                        // A realm that cannot be stripped of its protocol is treated as missing
                        // and is rebuilt below.
                        try
                        {
                            _CachedInfo.LfdsRealm = DnsUtil.RemoveProtocol(_CachedInfo.LfdsRealm);
                        }
                        catch { _CachedInfo.LfdsRealm = string.Empty; }
                    }
                    // Fallback realm is the current request host plus "/Forms"; outside a request,
                    // or if that fails, the stored Forms host name is used instead.
                    if (string.IsNullOrEmpty(_CachedInfo.LfdsRealm))
                    {
                        string tempRealm = string.Empty;
                        try
                        {
                            tempRealm = DnsUtil.GetHostForceHttps(HttpContext.Current.Request) + @"/Forms";
                        }
                        catch { tempRealm = DatabaseInfo.Current.FormsHostName; }
                        _CachedInfo.LfdsRealm = DnsUtil.RemoveProtocol(tempRealm);
                    }

                    // Both branches rewrite the issuer, realm and cookie settings, so the file is
                    // saved even when no value changed.
                    if (_CachedInfo.IsSSO)
                        _EnableSSO(doc, _CachedInfo);
                    else
                        _DisableSSO(doc, _CachedInfo);

                    // Tries the save up to three times.
                    doc.SaveWithRetries(_FormsConfigFile, limit: 3);
                }
            }
        }

        /// <summary>
        /// Plain holder for values read from or written to the option repository; sid is used only
        /// when writing the admin credential.
        /// </summary>
        private class LfdsInfoFromDb
        {
            public bool isLfdsEnabled { get; set; }
            public string lfdsServer { get; set; }
            public string lfdsDb { get; set; }
            public string username { get; set; }
            public string sid { get; set; }
            public bool isLfdsSSL { get; set; }
            public List<cf_group_whitelist> groupWhitelist { get; set; }
            public string ActiveDir { get; set; }
        }

        /// <summary>
        /// Reads all SSO values in one context. The whitelist is materialised with ToList before
        /// the context is disposed, and a missing domain setting becomes an empty string.
        /// </summary>
        private LfdsInfoFromDb _LoadLfdsInfoFromDb()
        {
            var connStr = DatabaseInfo.Current.EntityConnectionString;
            LfdsInfoFromDb result = new LfdsInfoFromDb();
            using (var context = new FormsConfigContext(connStr))
            using (IOptionRepository repo = new OptionRepository(context))
            {
                result.isLfdsEnabled = repo.IsLFDSOneTimeEnabled();
                result.lfdsServer = repo.GetLFDSServer();
                result.lfdsDb = repo.GetLFDSDb();
                result.username = repo.GetLFDSUserName();
                result.isLfdsSSL = repo.GetIsLfdsSSL();
                result.groupWhitelist = cf_group_whitelist.GetAllWhitelistedGroups(context).ToList();
                result.ActiveDir = cf_settings.GetActiveDirDomain(context)?.setting ?? string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Writes the admin user name and SID in their own context and commit, apart from the
        /// server settings.
        /// </summary>
        private void _PersistLFDSCredentialToDb(LfdsInfoFromDb credential)
        {
            using (var context = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                using (IOptionRepository repo = new OptionRepository(context))
                {
                    repo.SetLFDSUserName(credential.username);
                    repo.SetLFDSAdminSid(credential.sid);
                }
                context.Commit();
            }
        }

        /// <summary>
        /// Stores the server, database and SSL flag. The issuer is expected in "//host:port/path"
        /// form, and prefixing "http:" lets Uri parse it, so "//srv01:5048/LFDSSTS/" stores
        /// "srv01:5048". An empty issuer stores an empty server.
        /// </summary>
        private void _PersistLFDSInfoToDb(string issuer, string db, bool IsLfdsSSL)
        {
            using (var context = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                using (IOptionRepository repo = new OptionRepository(context))
                {
                    Uri temp = string.IsNullOrEmpty(issuer) ? null : new Uri("http:" + issuer);
                    repo.SetLFDSServer(temp?.Authority ?? string.Empty);
                    repo.SetLFDSDb(db);
                    repo.SetIsLfdsSSL(IsLfdsSSL);
                    // The first call disables all existing users and groups; the flag set right
                    // after stops this from happening again. The flag is set on every call,
                    // including calls that switch SSO off.
                    if (!repo.IsLFDSOneTimeEnabled())
                    {
                        cf_users.DisableAllUsersAndGroups(context);
                    }
                    repo.SetLFDSOneTimeEnabled();
                }
                context.Commit();
            }
        }

        /// <summary>
        /// The scheme comes from the Forms server SSL setting, not from any argument, so realm URLs
        /// follow that setting.
        /// </summary>
        private string getProtocol()
        {
            return FormsServerInfo.Current.UseSSL ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
        }

        /// <summary>
        /// Returns true when the issuer, database, domain or set of whitelisted group SIDs differs
        /// from the cached values. Validation runs first, so a rejected credential throws before
        /// anything is stored. Validation can also drop unknown groups from ssoInfo.groupWhitelist,
        /// so the filtered list is the one that is compared and saved.
        /// </summary>
        public bool SetSSOInfo(SSOInfo ssoInfo)
        {
            bool jobNeedsReset = false;
            String sid = "";
            if (ssoInfo.IsSSO)
            {
                _ValidateCredential(ssoInfo, ref sid);
            }
            _PersistLFDSInfoToDb(ssoInfo.LMIssuer, ssoInfo.LfdsDatabase, ssoInfo.IsLfdsSSL);
            LfdsInfoFromDb credential = new LfdsInfoFromDb();
            credential.username = ssoInfo.LfdsUserName;
            credential.sid = sid;
            // The SID stays empty when SSO is off, because validation is skipped.
            _PersistLFDSCredentialToDb(credential);

            // Compare with the cached values to determine whether we need to redo Group Whitelisting
            if (_CachedInfo.LMIssuer != ssoInfo.LMIssuer || _CachedInfo.LfdsDatabase != ssoInfo.LfdsDatabase
                || _CachedInfo.ActiveDir != ssoInfo.ActiveDir
                || !new HashSet<string>(_CachedInfo.groupWhitelist.Select(g => g.sid)).SetEquals(ssoInfo.groupWhitelist.Select(g => g.sid)))
            {
                // The set comparison ignores order and duplicates. The cache still holds the
                // values from before the save here, because ReloadCache runs only at the end.
                jobNeedsReset = true;
            }

            // Whitelist and domain are committed together in one context, and both are skipped
            // when no connection string is configured.
            var connStr = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(connStr))
            {
                using (FormsConfigContext context = new FormsConfigContext(connStr))
                {
                    cf_group_whitelist.UpdateGroupWhitelist(context, ssoInfo.groupWhitelist);
                    cf_settings.SetActiveDirDomain(context, ssoInfo.ActiveDir);
                    context.Commit();
                }
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(_FormsConfigFile);
            XmlNode node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.identityModel.services/federationConfiguration/wsFederation");
            // A config without the wsFederation element is rejected after the database has already
            // been updated.
            if (node == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                    FormsErrorCode.InvalidFormsConfigurationFileError);
            }

            // An empty realm falls back to the request host plus "/Forms". Unlike ReloadCache
            // there is no fallback to the stored host name, so this path needs a live request.
            string realm = ssoInfo.LfdsRealm;
            if (string.IsNullOrEmpty(realm))
                realm = DnsUtil.RemoveProtocol(DnsUtil.GetHostForceHttps(HttpContext.Current.Request) + @"/Forms");
            // Scheme "https" and realm R give "https:R", and reply is set to the same value.
            realm = string.Format("{0}:{1}", getProtocol(), realm);
            (node as XmlElement).SetAttribute("realm", realm);
            (node as XmlElement).SetAttribute("reply", realm);

            doc.SaveWithRetries(_FormsConfigFile, limit: 3);
            // onSaving true makes the reload rebuild the issuer from the newly stored server
            // instead of keeping the old issuer attribute, and then applies enable or disable to
            // the file.
            Current.ReloadCache(true);
            return jobNeedsReset;
        }

        /// <summary>
        /// Checks against the LFDS server that the service account can log in and that the named
        /// user exists, is enabled, has a full license and belongs to at least one whitelisted
        /// group. It then grants that user the system admin role. On success sid receives the
        /// user's SID, and connection and library errors are turned into Forms error codes.
        /// </summary>
        private void _ValidateCredential(SSOInfo ssoInfo, ref String sid)
        {
            try
            {
                using (var context = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
                using (IOptionRepository repo = new OptionRepository(context))
                {
                    var accountInfo = new LfdsServiceAccountInfo(repo);
                    if (accountInfo != null)
                    {
                        // Connects with the stored license server and the helper's DMZ flag; the
                        // connection is disposed when validation ends.
                        using (var server = Obnevio.LicenseManager.LMO.Server.Connect(accountInfo.LicenseServer, false, LfdsHelper.Current.lfdsInDmz))
                        {
                            var db = server.GetDatabaseByRealmName(ssoInfo.LfdsDatabase);
                            db.LoginObnevio(
                                accountInfo.Organization,
                                accountInfo.Username,
                                accountInfo.Password);

                            // Validate the user has read rights on all containers (checks the 'containers.v' view)
                            var allContainers = db.GetAllContainers();
                            // An empty container list is taken to mean that the service account
                            // lacks read rights.
                            if (allContainers.Count == 0)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                                    FormsErrorCode.UserMustHaveReadRightsToAllReposFolders);
                            }

                            // This check uses both the 'containers.v' view (through GetUser), and the 'users_listing()' function (through GetUserList)
                            var user = _TryGetUserFromContainers(ssoInfo.LfdsUserName, allContainers, db);
                            // Disabled users are rejected before the license check.
                            if (!user.Enabled)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                                    FormsErrorCode.UserMustBeEnabledToSignInWith);
                            }
                            sid = user.SIDString;
                            bool hasFullLicense;
                            try
                            {
                                // This check uses the 'users_listing()' function
                                var listParams = new Obnevio.LicenseManager.LMO.UserListingParameters()
                                {
                                    Licenses = new[] { Obnevio.LicenseManager.LMO.WellKnownLicenseType.Full }
                                };
                                // Looks for the user's SID among full-licensed users. If the
                                // listing call fails for any reason, the license list on the user
                                // object decides instead.
                                hasFullLicense = db.GetAllUsersListing(listParams).Any(u => u.SIDString == user.SIDString);
                            }
                            catch
                            {
                                // Previous version: This check uses the 'users.v' view (used as a fallback)
                                hasFullLicense = user.Licenses.Contains(Obnevio.LicenseManager.LMO.WellKnownLicenseType.Full);
                            }
                            if (!hasFullLicense)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                                    FormsErrorCode.UserMustHaveFullLicenseToSignInWith);
                            }

                            // Whitelisted SIDs that are not among the server's groups are removed
                            // from the caller's list in place. The loop walks a copy of the SIDs,
                            // so the removals do not disturb it. Single expects exactly one entry
                            // for each SID.
                            var serverGroupsSid = new List<string>(db.GetAllGroups().Select(g => g.SIDString));
                            List<string> group_whitelist_sids = new List<string>();
                            group_whitelist_sids = ssoInfo.groupWhitelist.Select(g => g.sid).ToList();
                            // Remove invalid group sids
                            foreach (string groupSid in group_whitelist_sids)
                            {
                                if (!serverGroupsSid.Contains(groupSid))
                                    ssoInfo.groupWhitelist.Remove(ssoInfo.groupWhitelist.Single(g => g.sid == groupSid));
                            }
                            // Rebuilt after filtering, so only groups that exist on the server can
                            // match. An empty list makes the check below always fail.
                            group_whitelist_sids = ssoInfo.groupWhitelist.Select(g => g.sid).ToList();
                            bool group_verify_result = false;
                            XmlDocument document = new XmlDocument();
                            // Asks the server for an unsigned token for the user and reads the
                            // group claim values from it.
                            document.LoadXml(db.GetUnsignedTokenEx(sid, null));
                            var claims = document.SelectNodes(string.Format("//*[local-name()='Attribute'][@Name='{0}']/*[local-name()='AttributeValue']", "http://obnevio.com/identity/claims/groups"));
                            foreach (XmlNode node in claims)
                            {
                                // Only the part of each claim value before the first ';' is
                                // compared, so "S-1-5-21-1;Admins" compares "S-1-5-21-1". One
                                // match is enough.
                                if (group_whitelist_sids.Contains(node.InnerText.Split(new char[] { ';' })[0]))
                                {
                                    group_verify_result = true;
                                    break;
                                }
                            }
                            if (!group_verify_result)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                                        FormsErrorCode.User_not_in_group_whitelist);
                            }
                            // Runs only after every check has passed, inside the same connection
                            // scope.
                            _AssignAdminRoleInDb(user);
                        }
                    }
                    else
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                            FormsErrorCode.CannotLoginLFDS);
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                    FormsErrorCode.CannotConnectToObnevioServer);
            }
            catch (Obnevio.LicenseManager.LMO.LMOException ex)
            {
                // Error code 2 maps to CannotRetrieveUserInRepository. Any other library error is
                // wrapped as InvalidLFDSConfig with the original exception kept. Other exception
                // types, including the Forms errors thrown above, pass through unchanged.
                if (ex.ErrorCode == 2)
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                        FormsErrorCode.CannotRetrieveUserInRepository);
                else
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                        ex, FormsErrorCode.InvalidLFDSConfig);
            }
        }

        /// <summary>
        /// Makes the validated user a system admin in the local database. An existing user gets the
        /// role on its first tenant mapping, or on a new mapping with no tenant set. A missing user
        /// is created and mapped to the default tenant, and everything is committed once at the
        /// end.
        /// </summary>
        private void _AssignAdminRoleInDb(Obnevio.LicenseManager.LMO.User user)
        {
            using (var context = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                var adminRole = cf_roles.GetSystemAdminRole(context);
                var cfUser = cf_users.GetSingleUserBySid(context, user.SIDString);
                if (cfUser != null)
                {
                    var mapping = cfUser.cf_tenant_user_mapping.FirstOrDefault();
                    if (mapping != null)
                    {
                        mapping.cf_roles = adminRole;
                    }
                    else
                    {
                        var newMapping = new cf_tenant_user_mapping();
                        newMapping.cf_roles = adminRole;
                        cfUser.cf_tenant_user_mapping.Add(newMapping);
                    }
                }
                else
                {
                    // The user type is chosen from IsObnevioUser; the null and true arguments are
                    // passed as they are.
                    var newUser = Obnevio.Forms.EntityModels.Factories.UserFactory.Current.CreateUser(
                        context,
                        user.SIDString,
                        user.Name,
                        user.DisplayName,
                        null,
                        user.IsObnevioUser ? Obnevio.Forms.EntityModels.UserType.ObnevioUserInGroup : Obnevio.Forms.EntityModels.UserType.ADUserBasedOnGroupMembership,
                        true
                        );
                    cf_tenants defaultTenant = new TenantRepository(context).GetDefaultTenant();
                    var mapping = new cf_tenant_user_mapping() { tenant_id = defaultTenant.tenant_id };
                    mapping.cf_roles = adminRole;
                    newUser.cf_tenant_user_mapping.Add(mapping);
                }
                context.Commit();
            }
        }

        /// <summary>
        /// Tries each container's namespace in order and returns the first user found; "(Root)" is
        /// queried as "ROOT". If every lookup fails, it matches the name case-insensitively against
        /// users' UPNs, and if that also finds nobody it rethrows the last container error.
        /// </summary>
        private Obnevio.LicenseManager.LMO.User _TryGetUserFromContainers(string username, IEnumerable<Obnevio.LicenseManager.LMO.Container> containers, Obnevio.LicenseManager.LMO.Database db)
        {
            Obnevio.LicenseManager.LMO.LMOException lastEx = null;
            foreach (var container in containers)
            {
                try
                {
                    return db.GetUser(username, container.Name == "(Root)" ? "ROOT" : container.EffectiveNamespace);
                }
                catch (Obnevio.LicenseManager.LMO.LMOException ex)
                {
                    lastEx = ex;
                }
            }
            // Fall back to get usernames that includes user's domain
            var user = db.GetAllUsers().Where(u => !string.IsNullOrEmpty(u.UPN) && u.UPN.Equals(username, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (user == null)
            {
                throw lastEx;
            }
            return user;
        }

        /// <summary>
        /// Checks only that the stored service account can log in to the named database, turning
        /// any login failure into ServiceAccountInvalidAndCannotSwitch. Errors from connecting or
        /// from looking up the database are not caught here.
        /// </summary>
        public void validateLFDS(SSOInfo ssoInfo)
        {
            using (var context = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            using (IOptionRepository repo = new OptionRepository(context))
            {
                var accountInfo = new LfdsServiceAccountInfo(repo);
                if (accountInfo != null)
                {
                    using (var server = Obnevio.LicenseManager.LMO.Server.Connect(accountInfo.LicenseServer, false, LfdsHelper.Current.lfdsInDmz))
                    {
                        var db = server.GetDatabaseByRealmName(ssoInfo.LfdsDatabase);
                        try
                        {
                            db.LoginObnevio(
                                accountInfo.Organization,
                                accountInfo.Username,
                                accountInfo.Password);
                        }
                        catch
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                                FormsErrorCode.ServiceAccountInvalidAndCannotSwitch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points realm and reply at formsHost, sets the SSL flags, adjusts the cookie element,
        /// saves, and then reloads. The reload reads the realm back and rewrites it through enable
        /// or disable, so the final file also reflects the cache.
        /// </summary>
        public void ChangeSSL(bool FormRequiresSSL, string formsHost)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(_FormsConfigFile);
            _SetHostUrlAndSSL(doc, FormRequiresSSL, formsHost);
            // Uses the IsSSO value cached before this call, because the reload comes after.
            _SetCookieSameDomain(doc, FormRequiresSSL);
            doc.SaveWithRetries(_FormsConfigFile, limit: 3);
            Current.ReloadCache(false);
        }

        /// <summary>
        /// Passes the helper's key check result to the encryption provider.
        /// </summary>
        private void _InitializeEncryptionKey()
        {
            PasswordUpgradeHelper helper = new PasswordUpgradeHelper(DatabaseInfo.Current.EntityConnectionString);
            LFEncryptionProvider.InitEncryptionKey(helper.CheckEncryptionKey());
        }

        /// <summary>
        /// Switches the config to federated sign-in: request validation mode, authentication mode
        /// None, forms authentication removed, session and federation modules added, then issuer,
        /// realm and cookies. Each step checks for existing nodes, so repeated runs do not
        /// duplicate elements.
        /// </summary>
        private void _EnableSSO(XmlDocument doc, SSOInfo ssoInfo)
        {
            _SetRequestValidationMode(doc);
            _SetAuthModeToNone(doc);
            _RemoveFormsAuth(doc);
            _AddSessionAuthenticationMod(doc);
            _AddFedAuthMod(doc);
            _SetIssuerAndHostUrl(doc, ssoInfo, FormsServerInfo.Current.UseSSL);
            _SetCookieSameDomain(doc, FormsServerInfo.Current.UseSSL);
        }

        /// <summary>
        /// A missing httpRuntime element is left alone.
        /// </summary>
        private void _SetRequestValidationMode(XmlDocument doc)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode("/configuration/system.web/httpRuntime");
            if (node != null)
            {
                (node as XmlElement).SetAttribute("requestValidationMode", "4.5");
            }
        }

        private void _SetAuthModeToNone(XmlDocument doc)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode("/configuration/system.web/authentication");
            if (node != null)
            {
                (node as XmlElement).SetAttribute("mode", "None");
            }
        }

        /// <summary>
        /// Adds a remove entry for FormsAuthentication under system.webServer modules when absent,
        /// which needs that modules element to exist. It then drops the first child of the
        /// authentication element, where _AddFormsAuth puts its forms element.
        /// </summary>
        private void _RemoveFormsAuth(XmlDocument doc)
        {
            var node = doc.DocumentElement.SelectSingleNode("/configuration/system.webServer/modules/remove[@name='FormsAuthentication']");
            if (node == null)
            {
                XmlElement remove = doc.CreateElement("remove");
                remove.SetAttribute("name", "FormsAuthentication");
                doc.DocumentElement.SelectSingleNode(
                    "/configuration/system.webServer/modules")
                    .AppendChild(remove);
            }

            var authNode = doc.DocumentElement.SelectSingleNode("/configuration/system.web/authentication");
            if (authNode != null && authNode.ChildNodes.Count != 0)
            {
                authNode.RemoveChild(authNode.FirstChild);
            }
        }

        /// <summary>
        /// Adds the federation module once. The lookup is by name, so an existing entry with a
        /// different type is kept.
        /// </summary>
        private void _AddFedAuthMod(XmlDocument doc)
        {
            var node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.webServer/modules/add[@name='WSFederationAuthenticationModule']");
            if (node == null)
            {
                XmlElement add = doc.CreateElement("add");
                add.SetAttribute("name", "WSFederationAuthenticationModule");
                add.SetAttribute("type", "Obnevio.IdentityModel.LFWSFederationAuthenticationModule, Obnevio.IdentityModel, Culture=neutral");
                add.SetAttribute("preCondition", "managedHandler");
                doc.DocumentElement.SelectSingleNode(
                    "/configuration/system.webServer/modules")
                    .AppendChild(add);
            }
        }

        /// <summary>
        /// Adds the session module once, found by name in the same way.
        /// </summary>
        private void _AddSessionAuthenticationMod(XmlDocument doc)
        {
            var node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.webServer/modules/add[@name='SessionAuthenticationModule']");
            if (node == null)
            {
                XmlElement add = doc.CreateElement("add");
                add.SetAttribute("name", "SessionAuthenticationModule");
                add.SetAttribute("type", "Obnevio.IdentityModel.LFDSSessionAuthenticationModule, Obnevio.IdentityModel, Culture=neutral");
                add.SetAttribute("preCondition", "managedHandler");
                doc.DocumentElement.SelectSingleNode(
                    "/configuration/system.webServer/modules")
                    .AppendChild(add);
            }
        }

        private void _SetIssuerAndHostUrl(XmlDocument doc, SSOInfo ssoInfo, bool FormRequiresSSL)
        {
            string realm = string.Format("{0}:{1}", getProtocol(), ssoInfo.LfdsRealm);
            XmlNode node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.identityModel.services/federationConfiguration/wsFederation");
            if (node != null)
            {
                if (!string.IsNullOrEmpty(ssoInfo.LMIssuerInConfig) && !string.IsNullOrWhiteSpace(ssoInfo.LMIssuerInConfig))
                {
                    (node as XmlElement).SetAttribute("issuer", ssoInfo.LMIssuerInConfig);
                }
                else if (!string.IsNullOrEmpty(ssoInfo.LMIssuer) && !string.IsNullOrWhiteSpace(ssoInfo.LMIssuer))
                {
                    string tempIssuer = string.Format("{0}{1}", ssoInfo.IsLfdsSSL ? "https:" : "http:", ssoInfo.LMIssuer);
                    (node as XmlElement).SetAttribute("issuer", tempIssuer);
                }
                else
                {
                    // Node is created in wizard.
                    string tempIssuer = ssoInfo.IsLfdsSSL ? @"https://localhost/forms/" : @"http://localhost/forms/";
                    (node as XmlElement).SetAttribute("issuer", tempIssuer);
                }
                // homeRealm is a fixed URN prefix followed by the database name. With no database
                // and SSO on this throws, which stops the reload before the file is saved.
                if (!string.IsNullOrEmpty(ssoInfo.LfdsDatabase) && !string.IsNullOrWhiteSpace(ssoInfo.LfdsDatabase))
                {
                    string lfdsDBUri = string.Format("{0}{1}", "urn:obnevio:lfdsdb:", ssoInfo.LfdsDatabase);
                    (node as XmlElement).SetAttribute("homeRealm", lfdsDBUri);
                }
                else
                {
                    if (ssoInfo.IsSSO)
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                            FormsErrorCode.CannotRetrieveUserInRepository);
                }
                (node as XmlElement).SetAttribute("realm", realm);
                (node as XmlElement).SetAttribute("reply", realm);
                (node as XmlElement).SetAttribute("requireHttps", FormRequiresSSL ? "true" : "false");
            }
            // The cookieHandler requireSsl value follows the same flag as requireHttps.
            XmlNode cookieNode = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.identityModel.services/federationConfiguration/cookieHandler");
            if (cookieNode != null)
            {
                (cookieNode as XmlElement).SetAttribute("requireSsl", FormRequiresSSL ? "true" : "false");
            }
        }

        /// <summary>
        /// The scheme comes from getProtocol, so FormRequiresSSL controls only the requireHttps and
        /// requireSsl flags, not the realm's scheme.
        /// </summary>
        private void _SetHostUrlAndSSL(XmlDocument doc, bool FormRequiresSSL, string formsHost)
        {
            string realm = string.Format("{0}:{1}", getProtocol(), formsHost);
            XmlNode node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.identityModel.services/federationConfiguration/wsFederation");
            if (node != null)
            {
                (node as XmlElement).SetAttribute("realm", realm);
                (node as XmlElement).SetAttribute("reply", realm);
                (node as XmlElement).SetAttribute("requireHttps", FormRequiresSSL ? "true" : "false");
            }
            XmlNode cookieNode = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.identityModel.services/federationConfiguration/cookieHandler");
            if (cookieNode != null)
            {
                (cookieNode as XmlElement).SetAttribute("requireSsl", FormRequiresSSL ? "true" : "false");
            }
        }

        /// <summary>
        /// httpCookies is forced to SSL-only, HTTP-only and SameSite None only when SSO is cached
        /// as on and SSL is required; in every other case the element is removed.
        /// </summary>
        private void _SetCookieSameDomain(XmlDocument doc, bool FormRequiresSSL)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.web/httpCookies");
            if (_CachedInfo.IsSSO & FormRequiresSSL)
            {
                if (node == null)
                {
                    // Appended under system.web, which must exist.
                    XmlElement httpCookies = doc.CreateElement("httpCookies");
                    httpCookies.SetAttribute("requireSSL", "true");
                    httpCookies.SetAttribute("httpOnlyCookies", "true");
                    httpCookies.SetAttribute("sameSite", "None");
                    doc.DocumentElement.SelectSingleNode(
                        "/configuration/system.web").AppendChild(httpCookies);
                }
                else
                {
                    (node as XmlElement).SetAttribute("requireSSL", "true");
                    (node as XmlElement).SetAttribute("httpOnlyCookies", "true");
                    (node as XmlElement).SetAttribute("sameSite", "None");
                }
            }
            else
            {
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);
                }
            }
        }

        /// <summary>
        /// Reverses _EnableSSO step by step but still rewrites issuer and realm. A missing database
        /// does not throw here, because the homeRealm check throws only when IsSSO is true.
        /// </summary>
        private void _DisableSSO(XmlDocument doc, SSOInfo ssoInfo)
        {
            _UnsetRequestValidationMode(doc);
            _SetAuthModeToForms(doc);
            _AddFormsAuth(doc, FormsServerInfo.Current.UseSSL);
            _RemoveFedAuthMod(doc);
            _RemoveSessionAuthMod(doc);
            _SetIssuerAndHostUrl(doc, ssoInfo, FormsServerInfo.Current.UseSSL);
            _SetCookieSameDomain(doc, FormsServerInfo.Current.UseSSL);
        }

        /// <summary>
        /// Removes the attribute that _SetRequestValidationMode sets.
        /// </summary>
        private void _UnsetRequestValidationMode(XmlDocument doc)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode("/configuration/system.web/httpRuntime");
            if (node != null)
            {
                (node as XmlElement).RemoveAttribute("requestValidationMode");
            }
        }

        private void _SetAuthModeToForms(XmlDocument doc)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode("/configuration/system.web/authentication");
            if (node != null)
            {
                (node as XmlElement).SetAttribute("mode", "Forms");
            }
        }

        /// <summary>
        /// Removes the FormsAuthentication remove entry, then adds a forms element only when the
        /// authentication element has no children, so an existing element is kept. With SSL the
        /// cookie is SameSite None and SSL-only.
        /// </summary>
        private void _AddFormsAuth(XmlDocument doc, Boolean formsUseSSL)
        {
            var node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.webServer/modules/remove[@name='FormsAuthentication']");
            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
            }
            XmlNode authNode = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.web/authentication");
            if (authNode != null && authNode.ChildNodes.Count == 0)
            {
                XmlElement forms = doc.CreateElement("forms");
                forms.SetAttribute("loginUrl", "~/Account/LogOn");
                forms.SetAttribute("timeout", "20160");
                forms.SetAttribute("name", ".CYMETIXAUTH");
                forms.SetAttribute("slidingExpiration", "false");
                if (formsUseSSL)
                {
                    forms.SetAttribute("cookieSameSite", "None");
                    forms.SetAttribute("requireSSL", "true");
                }
                authNode.AppendChild(forms);
            }
        }

        /// <summary>
        /// Removes the federation module entry if present, undoing _AddFedAuthMod.
        /// </summary>
        private void _RemoveFedAuthMod(XmlDocument doc)
        {
            var node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.webServer/modules/add[@name='WSFederationAuthenticationModule']");
            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Removes the session module entry if present, undoing _AddSessionAuthenticationMod.
        /// </summary>
        private void _RemoveSessionAuthMod(XmlDocument doc)
        {
            var node = doc.DocumentElement.SelectSingleNode(
                "/configuration/system.webServer/modules/add[@name='SessionAuthenticationModule']");
            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
            }
        }
    }
}
