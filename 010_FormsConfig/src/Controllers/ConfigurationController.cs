/*
 * Serves the forms configuration site: page actions render the shell view and one partial view per
 * settings tab, and the POST/GET actions form a string-returning JSON API behind those tabs. Most
 * settings live in shared `Current` objects (database, server, user auth, email, payment,
 * reCAPTCHA, diagnostics and others); write actions usually copy the posted model into a new
 * instance, save it, and then notify a background service through `RoutingEngineServiceProxy`.
 * That notification happens only when the `GetWCFServiceStatus` dictionary reports the service as
 * Running. Changing or upgrading the database reloads the other settings caches and restarts the
 * routing service through `ServerController`. The upgrade runs on its own thread and reports its
 * outcome through `SetCachedInfoFlags`, not through the HTTP response. License checks from
 * `LicensingServiceProxy` either set view flags or throw before any work is done.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Web.Mvc;
using FormsConfig.Infrastructure;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using Obnevio.Forms.CommonUtils.Microsoft365OAuth2;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.CommonUtils.Util;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using FormsConfig.Util;
using FormsModel.SharedContracts;
using Newtonsoft.Json;
using System.IO;
using WebCommonCtrls;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace FormsConfig.Controllers
{
    /// <summary>
    /// Controller of Forms configuration controller
    /// </summary>
    public class ConfigurationController : _BaseController
    {
        /// <summary>
        /// Configuration page.
        /// </summary>
        public ActionResult Configuration()
        {
            // `CheckLicense` runs before the model is built, so if it throws, the shell page is
            // not rendered at all.
            LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();
            licensingServiceProxy.CheckLicense();

            // The shell gets only an empty `BaseModel`; each tab loads its own partial view and
            // data through the other actions.
            return View(new Models.BaseModel());
        }

        /// <summary>
        /// user will load configuirgion container using this action
        /// </summary>
        public ActionResult ConfigurationContainer()
        {
            // Unlike `Configuration`, this action makes no `CheckLicense` call; it only reads one
            // license feature.
            Models.BaseModel baseModel = new Models.BaseModel();
            LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();

            // The container view receives the `OnlinePayment` feature flag through `ViewBag`; the
            // payment JSON actions below repeat this check themselves before acting.
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            return PartialView("_ConfigurationContainer", baseModel);
        }

        /// <summary>
        /// System configuration tab
        /// </summary>
        public ActionResult PartialSystem()
        {
            // This and the other plain tab actions return a named partial with no model or
            // `ViewBag` data; their data comes from later JSON calls.
            return PartialView("_PartialSystem");
        }

        /// <summary>
        /// User Authentication configuration tab
        /// </summary>
        public ActionResult PartialAuth()
        {
            var licensingServiceProxy = new LicensingServiceProxy();
            // `HasPortalFeature` reflects the `FormsWeb` license feature for the authentication
            // tab.
            ViewBag.HasPortalFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.FormsWeb);
                
            return PartialView("_PartialAuth");
        }

        /// <summary>
        /// Diagnostics configuration tab
        /// </summary>
        public ActionResult PartialDiagnostics()
        {
            return PartialView("_PartialDiagnostics");
        }

        /// <summary>
        /// Email configuration tab
        /// </summary>
        public ActionResult PartialEmail()
        {
            return PartialView("_PartialEmail");
        }

        /// <summary>
        /// Forms configuration tab
        /// </summary>
        public ActionResult PartialForm()
        {
            LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();
            // `ShowLFDSNoti` is true when `IsLFDSLicense` reports an LFDS license.
            ViewBag.ShowLFDSNoti = licensingServiceProxy.IsLFDSLicense();
            return PartialView("_PartialForms");
        }

        /// <summary>
        /// Obnevio server configuration tab
        /// </summary>
        public ActionResult PartialObnevio()
        {
            return PartialView("_PartialObnevio");
        }

        /// <summary>
        /// Notification configuration tab
        /// </summary>
        public ActionResult PartialNotification()
        {
            return PartialView("_PartialNotification");
        }

        /// <summary>
        /// Payment provider configuration tab
        /// </summary>
        public ActionResult PartialPayment()
        {
            return PartialView("_PartialPayment");
        }

        /// <summary>
        /// Recaptcha configuration tab
        /// </summary>
        public ActionResult PartialRecaptcha()
        {
            return PartialView("_PartialRecaptcha");
        }

        /// <summary>
        /// Template configuration tab
        /// </summary>
        public ActionResult PartialTemplates()
        {
            return PartialView("_PartialTemplates");
        }

        /// <summary>
        /// Volume configuration tab
        /// </summary>
        public ActionResult PartialVolume()
        {
            return PartialView("_PartialVolume");
        }

        /// <summary>
        /// If user is not authorized as forms administrator, will redirect to this page.
        /// </summary>
        public ActionResult AccessDenied()
        {
            // Plain view with no model.
            return View();
        }

        /// <summary>
        /// Page shown when the browser is not supported.
        /// </summary>
        public ActionResult BrowserNotSupported()
        {
            // Plain view with no model.
            return View();
        }

        /// <summary>
        /// Get the database info.
        /// </summary>
        [HttpPost]
        public string GetDatabaseInfo()
        {
            // Returns what `DatabaseInfo.Current` reports through `GetDatabaseInfo`, without
            // saving anything.
            DatabaseInfo dbInfo = DatabaseInfo.Current.GetDatabaseInfo();

            // `MaxJsonLength` is raised to `Int32.MaxValue` because `JavaScriptSerializer`
            // otherwise throws once output passes its default limit of 2,097,152 characters; every
            // serializer in this controller does the same.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(dbInfo);
        }

        /// <summary>
        /// Set the new database info.
        /// </summary>
        [HttpPost]
        public string SetDatabaseInfo(DatabaseInfo databaseInfo)
        {
            // The posted values are copied into a new `DatabaseInfo` before saving; the
            // `DBSaveType` result distinguishes creating a new database from saving settings for
            // an existing one.
            DatabaseInfo currentDBInfo = new DatabaseInfo(databaseInfo);
            DBSaveType saveType = currentDBInfo.SaveDatabaseInfo();

            // `DbCreated` is true only for `CreateNewDB`; `DbInfo` carries the `NeedUpgrade` and
            // `VersionTooHigh` flags back to the client.
            SetDBResult setResult = new SetDBResult
            {
                DbCreated = (saveType == DBSaveType.CreateNewDB),
                DbInfo = currentDBInfo
            };

            // Caches reload when a database was just created or when the schema needs neither
            // upgrade nor downgrade. For example, pointing at an existing database with
            // `NeedUpgrade` set skips the reload here; `RunDatabaseUpgrade` performs these reloads
            // itself after upgrading.
            if (setResult.DbCreated || !(currentDBInfo.NeedUpgrade || currentDBInfo.VersionTooHigh))
            {
                // `ReloadCache` runs before `UpdateFormsConfigFile`, so the config file is written
                // after the server info has been reloaded against the newly saved database
                // settings.
                FormsServerInfo.Current.ReloadCache();
                FormsServerInfo.Current.UpdateFormsConfigFile();

                // Each settings cache is reloaded because it was loaded through the previous
                // database settings; `PaymentInfo` is reloaded through a static call rather than a
                // `Current` instance.
                UserAuthInfo.Current.ReloadCache(true);
                ObnevioInfo.Current.ReloadCache();
                PaymentInfo.ReloadCache(-1);
                RecaptchaInfo.Current.ReloadCache();
                DiagnosticsInfo.Current.ReloadCache();
            }

            // Restart the service.
            if (!(currentDBInfo.NeedUpgrade || currentDBInfo.VersionTooHigh))
            {
                // The restart condition differs from the reload condition above. A newly created
                // database that still reports `NeedUpgrade` gets its caches reloaded but no
                // service restart.
                ServerController routingServiceController = new ServerController("Obnevio Forms Routing Service", String.Empty, String.Empty, String.Empty, 30000);
                // `Restart` returns false on failure, and that is reported to the caller as
                // `NeedRestartRoutingService` = true.
                setResult.NeedRestartRoutingService = !routingServiceController.Restart();
            }

            // Return the json string for the setting result.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(setResult);
        }

        /// <summary>
        /// Get the list of SQL servers available on the machine.
        /// </summary>
        [HttpPost]
        public string GetServerList(DatabaseInfo databaseInfo)
        {
            // Listing servers uses a fresh instance built from the posted values, not
            // `DatabaseInfo.Current`, so unsaved settings can be explored.
            DatabaseInfo tempDBInfo = new DatabaseInfo(databaseInfo);
            string[] serverList = tempDBInfo.GetServerList();

            // Return the json string for the server list.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(serverList);
        }

        /// <summary>
        /// Get the list of Databases available on certain SQL server
        /// </summary>
        [HttpPost]
        public string GetDataBaseList(DatabaseInfo databaseInfo)
        {
            // Same pattern as `GetServerList`: the database list for the posted server is read
            // through a temporary copy.
            DatabaseInfo tempDBInfo = new DatabaseInfo(databaseInfo);
            string[] databaseList = tempDBInfo.GetDataBaseList();

            // Return the json string for the database list.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(databaseList);
        }

        /// <summary>
        /// Get the status of the database
        /// </summary>
        [HttpPost]
        public string GetDbStatus(DatabaseInfo databaseInfo)
        {
            // Status is computed for the posted, possibly unsaved, connection settings.
            DatabaseInfo tempDBInfo = new DatabaseInfo(databaseInfo);
            DBStatus dbStatus = tempDBInfo.GetDbStatus();

            // Return the json string for the database status.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(dbStatus);
        }

        /// <summary>
        /// Upgrade the database.
        /// </summary>
        [HttpPost]
        public void UpgradeDatabase(DatabaseInfo databaseInfo)
        {
            // Get the current user identity.
            string Identity = System.Web.HttpContext.Current.User.Identity.Name;
            // The host name and the user identity are read here, on the request thread, because
            // `HttpContext.Current` is null on a thread created with `new Thread`. Forcing https
            // and appending "/Forms" gives the upgrade the site's base address.
            databaseInfo.FormsHostName = DnsUtil.GetHostForceHttps(System.Web.HttpContext.Current.Request) + "/Forms";
            // Create a new thread, the thread will call RunDatabaseUpgrade to perform the database upgrading.
            // This thread will return immediately.
            Thread backgroundThread = new Thread(() => { RunDatabaseUpgrade(databaseInfo, Identity); });
            // The action returns as soon as the thread starts; the response carries no upgrade
            // result, which is published later through `SetCachedInfoFlags`.
            backgroundThread.Start();
        }

        // <summary>
        // The background thread of UpgradeDatabase().
        // </summary>
        private void RunDatabaseUpgrade(DatabaseInfo databaseInfo, String Identity = null)
        {
            // The captured user name is stored in a named thread-local data slot, since this
            // thread has no request context from which code running here could read the identity.
            Thread.SetData(Thread.GetNamedDataSlot("HttpContext.Current.User.Identity.Name"), Identity);
            DatabaseInfo tempDBInfo = new DatabaseInfo(databaseInfo);

            try
            {
                // The returned `DBUpgradeType` is kept on the instance so that
                // `SetCachedInfoFlags` can publish it.
                tempDBInfo.UpgradeType = tempDBInfo.UpgradeDatabase();
            }
            catch (Exception ex)
            {
                // On any exception the type becomes `UpgradeFailed` and is published at once, then
                // the error is logged with a context built from the current connection string.
                // Execution then continues with the cache reloads below.
                tempDBInfo.UpgradeType = DBUpgradeType.UpgradeFailed;
                tempDBInfo.SetCachedInfoFlags();
                FormsLoggingService.Current.HandleError(new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString), ex);
            }

            // Update configurations.
            FormsServerInfo.Current.ReloadCache();
            // Same reload order as `SetDatabaseInfo`: server info first, then the config file.
            FormsServerInfo.Current.UpdateFormsConfigFile();

            UserAuthInfo.Current.ReloadCache(true);
            // Unlike `SetDatabaseInfo`, the upgrade path also calls `ValidatingLFServer` after
            // reloading user authentication.
            UserAuthInfo.Current.ValidatingLFServer();
            ObnevioInfo.Current.ReloadCache();
            PaymentInfo.ReloadCache(-1);
            RecaptchaInfo.Current.ReloadCache();

            // Restart the service.
            if (!(tempDBInfo.NeedUpgrade || tempDBInfo.VersionTooHigh))
            {
                ServerController routingServiceController = new ServerController("Obnevio Forms Routing Service", String.Empty, String.Empty, String.Empty, 30000);
                tempDBInfo.NeedRestartRoutingService = !routingServiceController.Restart();
            }

            // Final publish of the upgrade state, now including `NeedRestartRoutingService`. After
            // a failure this is the second call and overwrites the first.
            tempDBInfo.SetCachedInfoFlags();
        }

        /// <summary>
        /// Get the forms service information which stored in database.
        /// </summary>
        [HttpPost]
        public string GetFormsServerInfo()
        {
            // Reads the stored server info through `FormsServerInfo.Current`.
            FormsServerInfo formsInfo = FormsServerInfo.Current.GetFormsServerInfo();
            // Support large json string.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(formsInfo);
        }

        /// <summary>
        /// Save the given forms service information to database.
        /// </summary>
        [HttpPost]
        public void SetFormsServerInfo(FormsServerInfo formsServerInfo)
        {
            // When Host is null, this option condition is not generated from UI
            if (formsServerInfo.Host == null)
            {
                // A null `Host` gets defaults from the current request: the https base URL plus
                // "/Forms", passed through `RemoveProtocol`, with SSL and SSL redirection both
                // forced on.
                string curUrl = DnsUtil.GetHostForceHttps(System.Web.HttpContext.Current.Request) + "/Forms";
                formsServerInfo.Host = DnsUtil.RemoveProtocol(curUrl);
                formsServerInfo.UseSSL = true;
                formsServerInfo.SSLRedirection = true;
            }
            // get whether need to trigger user sync
            FormsServerInfo formsServerInfoTemp = new FormsServerInfo(formsServerInfo);
            // Saving on the copy is what sets `NeedTriggerUserSync`, so it must be read only after
            // `SaveFormsServerInfo`.
            formsServerInfoTemp.SaveFormsServerInfo();

            // Triggers manual sync user if the manual sync has been disabled before.
            Dictionary<String, WCFServiceStatus> status = new LicensingServiceProxy().GetWCFServiceStatus();
            // The service status is fetched even when no sync is needed. Indexing the dictionary
            // with "UserSyncer" throws `KeyNotFoundException` if the key is absent.
            if (formsServerInfoTemp.NeedTriggerUserSync)
            {
                if (status["UserSyncer"] == WCFServiceStatus.Running)
                {
                    // Form users are resynced only while the `UserSyncer` service reports Running.
                    new RoutingEngineServiceProxy().ManualSyncUsersIgnoreStatus(SyncUserType.Form);
                }
            }
            // `ChangeSSL` takes values from the posted object, including any defaults filled in
            // above when `Host` was null.
            SSOInfo.Current.ChangeSSL(formsServerInfo.UseSSL, formsServerInfo.Host);
        }

        /// <summary>
        /// Get the repository list from current Obnevio server.
        /// </summary>
        [HttpPost]
        public string GetReposList(UserAuthInfo userAuthInfo)
        {
            // The repository list comes from the posted auth settings, not `UserAuthInfo.Current`,
            // so servers not yet saved can be queried.
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;

            string[] reposList = userAuthInfo.GetRepositoryList();

            return serializer.Serialize(reposList);
        }

        /// <summary>
        /// Get the repository's directory list from the given options.
        /// </summary>
        [HttpPost]
        public string GetReposListDirectories(string LFServerName, string LFRepos, bool IsServerUseSSL, string SaveLFAccount, string SaveLFPassword, string SaveLFRootFolder)
        {
            LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();
            // The license is checked against the named server first; if that check throws, no
            // folders are listed.
            licensingServiceProxy.CheckLicenseByServerName(LFServerName, IsServerUseSSL);

            // Folder nodes are returned for the given server, repository, credentials and root
            // folder, and serialized as-is.
            FolderNode[] folderNodes = ObnevioInfo.Current.GetReposListDirectories(LFServerName, LFRepos, SaveLFAccount, SaveLFPassword, SaveLFRootFolder, IsServerUseSSL);
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(folderNodes);
        }

        /// <summary>
        /// Get the User Authentication configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetUserAuthConfig()
        {
            // Resetting the LFDS sync status is best effort: every exception is discarded, so
            // loading the settings still works when the routing engine call fails.
            try
            {
                RoutingEngineServiceProxy lfdsHelper = new RoutingEngineServiceProxy();
                lfdsHelper.LFDSResetSyncStatus();
            }
            catch
            {
            }

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;

            // The cache is reloaded with `false` and then `UserAuthInfo.Current` itself is
            // serialized, so the client sees freshly loaded stored values.
            UserAuthInfo.Current.ReloadCache(false);
            return serializer.Serialize(UserAuthInfo.Current);
        }

        /// <summary>
        /// validate given user login info for  User Authentication configuration
        /// </summary>
        [HttpPost]
        public string ValidateAuthenticationInfo(UserAuthInfo userAuth)
        {
            // The license check and `ValidatingLFServer` run inside
            // `CommonUtility.IgnoreExceptions`. The posted object is serialized back afterwards,
            // and the client reads the outcome from its fields.
            CommonUtility.IgnoreExceptions(() =>
            {
                LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();
                licensingServiceProxy.CheckLicenseByServerName(userAuth.LFServerName, userAuth.IsServerUseSSL);
                userAuth.ValidatingLFServer();
            });

            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(userAuth);
        }

        /// <summary>
        /// When user triggers "Validate LFDS" in UI, this function is called to check if LFDS credentials works  
        /// </summary>
        [HttpPost]
        public string ValidateLFDS(UserAuthInfo userAuth)
        {
            // `validateLFDS` works on the posted object, which is returned with whatever state
            // that validation set.
            userAuth.validateLFDS();

            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(userAuth);    
        }

        /// <summary>
        /// Set the User Authentication info to database.
        /// </summary>
        [HttpPost]
        public string SetAuthenticationInfo(UserAuthInfo userAuth)
        {
            // Serializing and then deserializing `groupWhitelist` makes an independent copy of the
            // posted list before `SaveAuthenticationInfo` runs; the removed-groups check below
            // compares against this copy.
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;
            string jsonStr = serializer.Serialize(userAuth.groupWhitelist);
            List<cf_group_whitelist> oldGroups = serializer.Deserialize<List<cf_group_whitelist>>(jsonStr);
            RoutingEngineServiceProxy lfdsHelper = new RoutingEngineServiceProxy();
            LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();

            // Forms authentication needs a license check against the chosen server, and federated
            // authentication needs valid LFDS settings. Other auth types get neither check before
            // saving.
            if (userAuth.authType == UserAuthType.FormsAuthentication)
            {
                licensingServiceProxy.CheckLicenseByServerName(userAuth.LFServerName, userAuth.IsServerUseSSL);
            }
            else if (userAuth.authType == UserAuthType.FederatedAuth)
            {
                userAuth.validateLFDS();
            }
            // A null result means no user sync is requested; otherwise it names the user type to
            // resync.
            SyncUserType? userType = userAuth.SaveAuthenticationInfo();
            if (userAuth.authType == UserAuthType.FederatedAuth)
            {
                // Switching to federated authentication disables all repository users through
                // `UserRepository`. This is skipped when no connection string is configured, and
                // the context is disposed by the using block.
                string strCon = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(strCon))
                {
                    using (FormsConfigContext appContext = new FormsConfigContext(strCon))
                    {
                        Forms.Persistence.EntityFramework.Repositories.UserRepository userRepository = new Forms.Persistence.EntityFramework.Repositories.UserRepository(appContext);
                        userRepository.DisableAllRepositoryUsers();
                    }
                }
            }
            // Triggers manual sync user if the manual sync has been disabled before.
            Dictionary<String, WCFServiceStatus> wfstatus = new LicensingServiceProxy().GetWCFServiceStatus();
            // `&&` short-circuits, so the "UserSyncer" entry is read only when a sync type was
            // returned.
            if (userType.HasValue && wfstatus["UserSyncer"] == WCFServiceStatus.Running)
            {
                lfdsHelper.ManualSyncUsersIgnoreStatus(userType.Value);
            }
            // A running LFDS participants syncer has its sync status reset after authentication
            // settings change.
            if (wfstatus["LFDSParticipantsSyncer"] == WCFServiceStatus.Running)
            {
                lfdsHelper.LFDSResetSyncStatus();
            }
            // The repository-server cache is reloaded because it may depend on the authentication
            // settings just saved.
            ObnevioInfo.Current.ReloadCache();
            // For non-federated types this stays null, and the response body is the JSON literal
            // null.
            warningMessage warningMessageObj = null;
            if (userAuth.authType == UserAuthType.FederatedAuth)
            {
                List<cf_group_whitelist> removedGroups = new List<cf_group_whitelist>();
                // Removed groups are those in the pre-save copy whose SID is absent from the list
                // after saving. For example, posted SIDs {A, B} and a saved list {A} yield
                // removedGroups = [B]. The match uses `List.Contains`, which is case-sensitive.
                List<String> sids = userAuth.groupWhitelist.Select(g => g.sid).ToList();
                foreach (cf_group_whitelist group in oldGroups)
                {
                    if (!sids.Contains(group.sid))
                    {
                        removedGroups.Add(group);
                    }
                }

                // The warning carries the `WHITELISTING` message type along with the removed
                // groups, and may carry an empty list.
                warningMessageObj = new warningMessage
                {
                    messageType = Infrastructure.messageType.WHITELISTING,
                    removedGroups = removedGroups
                };
            }
            return serializer.Serialize(warningMessageObj);
        }

        /// <summary>
        /// Fills in each whitelist entry in place from the groups LFDS can see. SIDs are compared
        /// with OrdinalIgnoreCase: a match copies the current group name, and no match sets
        /// `IsValid` to false while keeping the stored name. `Initialize` must run before
        /// `GetAllGroups`.
        /// </summary>
        private void UpdateGroupInfo(FormsConfigContext appContext, List<SharedServices.GroupWhitelistDC> whitelists)
        {
            LfdsHelper.Current.Initialize(appContext);
            List<Obnevio.Forms.CommonUtils.LfdsGroup> allViewableGroups = LfdsHelper.Current.GetAllGroups();
            foreach (SharedServices.GroupWhitelistDC wl in whitelists)
            {
                Obnevio.Forms.CommonUtils.LfdsGroup temp = allViewableGroups.FirstOrDefault(item => string.Equals(wl.Sid, item.Sid, StringComparison.OrdinalIgnoreCase));
                if (temp == null)
                {
                    wl.IsValid = false;
                }
                else
                {
                    wl.Name = temp.GroupName;
                }
            }
        }

        /// <summary>
        /// Get groups that have access right
        /// </summary>
        [HttpPost]
        public string GetGroupsWithAccessRight()
        {
            // With no connection string configured, an empty list is returned instead of reading
            // whitelisted groups.
            string strCon = DatabaseInfo.Current.EntityConnectionString;
            List<SharedServices.GroupWhitelistDC> whitelists = null;
            if (!string.IsNullOrEmpty(strCon))
            {
                FormsConfigContext appContext = new FormsConfigContext(strCon);
                // Each stored whitelist row becomes a `GroupWhitelistDC`; `ToList` materializes
                // them so `UpdateGroupInfo` can change them.
                whitelists = cf_group_whitelist.GetAllWhitelistedGroups(appContext).Select(item => new SharedServices.GroupWhitelistDC(item)).ToList();
                LicensingServiceProxy licensingServiceProxy = new LicensingServiceProxy();
                // Names and validity are refreshed from LFDS only under an LFDS license; otherwise
                // the stored values are returned unchanged.
                if (licensingServiceProxy.IsLFDSLicense())  
                {
                    UpdateGroupInfo(appContext, whitelists);
                }
            }
            else
            {
                // No repository configured.
                whitelists = new List<SharedServices.GroupWhitelistDC>();
            }

            // This response uses Json.NET rather than `JavaScriptSerializer`.
            return JsonConvert.SerializeObject(whitelists);
        }

        /// <summary>
        /// Get all viewable groups
        /// </summary>
        [HttpPost]
        public string GetAllViewableGroups(UserAuthInfo userAuth)
        {
            string strCon = DatabaseInfo.Current.EntityConnectionString;
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = int.MaxValue };

            if (!string.IsNullOrEmpty(strCon))
            {
                FormsConfigContext appContext = new FormsConfigContext(strCon);
                // `LfdsHelper.Current` is initialized with this request's context before querying;
                // the posted `LfdsDatabase` selects which LFDS database to read, and `false` is
                // the other argument.
                LfdsHelper.Current.Initialize(appContext);
                return serializer.Serialize(LfdsHelper.Current.GetAllViewableGroups(false, userAuth.LfdsDatabase));
            }
            // No repository configured.
            return serializer.Serialize(new List<Obnevio.Forms.CommonUtils.LfdsGroup>());
        }

        [HttpGet]
        public string GetLFDSSyncConfig()
        {
            RoutingEngineServiceProxy lfdsHelper = new RoutingEngineServiceProxy();
            // The sync report comes from the routing engine and is serialized with
            // `DataContractJsonSerializer`, so the data-contract member names decide the JSON
            // names.
            LFDSUserSyncReport userSyncReport = lfdsHelper.GetLFDSSyncReport();
            using (MemoryStream memoryStreamTemplate = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(LFDSUserSyncReport));
                memoryStreamTemplate.Position = 0;
                serializer.WriteObject(memoryStreamTemplate, userSyncReport);
                // `ToArray` copies the whole stream whatever its `Position`, and the bytes are
                // decoded as UTF-8, the encoding `DataContractJsonSerializer` writes by default.
                return Encoding.UTF8.GetString(memoryStreamTemplate.ToArray());
            }
        }

        [HttpGet]
        public string GetLFDSFailedUsers()
        {
            RoutingEngineServiceProxy lfdsHelper = new RoutingEngineServiceProxy();
            // Same serialization path as `GetLFDSSyncConfig`, applied to the list of users that
            // failed to sync.
            LFDSFailedToSyncList failedUsers = lfdsHelper.GetFailedUsers();
            using (MemoryStream memoryStreamTemplate = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(LFDSFailedToSyncList));
                memoryStreamTemplate.Position = 0;
                serializer.WriteObject(memoryStreamTemplate, failedUsers);
                return Encoding.UTF8.GetString(memoryStreamTemplate.ToArray());
            }
        }

        /// <summary>
        /// Get the email configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetEmailConfig()
        {
            // The display form of the email settings and the Exchange scopes travel together as an
            // anonymous object, so the client must read them as properties `a` and `b`.
            EmailInfo emailInfo = EmailInfo.Current.GetDisplayEmailInfo();
            String[] scopes = EmailInfo.Current.GetExchangeScopes();
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(new { a = emailInfo, b = scopes });
        }

        [HttpPost]
        public void TriggerLFDSParticipantMigration(string user, string password, string groupSid)
        {
            RoutingEngineServiceProxy lfdsHelper = new RoutingEngineServiceProxy();
            // A non-null error code means the credentials or group failed verification; it is
            // turned into a logged exception and no sync starts.
            FormsErrorCode? errorCode = lfdsHelper.verifyLFDSCredential(user, password, groupSid);
            if (errorCode.HasValue)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(errorCode.Value);
            }
            // The sync status is reset and marked in progress before the participant sync is
            // started with the same credentials and group.
            lfdsHelper.LFDSResetSyncStatus();
            lfdsHelper.LFDSSyncSetStatusInProgress();
            lfdsHelper.LFDSParticipantSync(user, password, groupSid);
        }

        /// <summary>
        /// Test the outgoing email.
        /// </summary>
        [HttpPost]
        public void OutgoingEmailTest(EmailInfo emailInfo, string dest)
        {
            // The outgoing test uses the parameters built from a copy of the posted settings, the
            // posted SMTP timeout, and the destination address `dest`; nothing is saved.
            EmailInfo tempEmailInfo = new EmailInfo(emailInfo);
            RoutingEngineServiceProxy reProxy = new RoutingEngineServiceProxy();
            reProxy.TestEmailNotification(tempEmailInfo.GetEmailParam(), emailInfo.SMTPClientTimeout, dest);
        }

        /// <summary>
        /// Test the incoming email.
        /// </summary>
        [HttpPost]
        public void IncomingEmailTest(EmailInfo emailInfo)
        {
            EmailInfo tempEmailInfo = new EmailInfo(emailInfo);
            // Unlike the outgoing test, the incoming test first calls `RetrieveFromDisplayInfo` to
            // rebuild stored values from the displayed ones before building parameters.
            tempEmailInfo.RetrieveFromDisplayInfo();
            RoutingEngineServiceProxy reProxy = new RoutingEngineServiceProxy();
            reProxy.TestEmailApproval(tempEmailInfo.GetEmailParam());
        }

        /// <summary>
        /// Authorize the email connection.
        /// </summary>
        [HttpPost]
        public string DoAuthorize(string clientId, string clientSecret, string tenantId, string redirectUrl, string authCode)
        {
            // The posted client secret is first passed through `GetAccurateClientClientSecret`,
            // and the token request uses the configured Exchange scopes.
            clientSecret = EmailInfo.Current.GetAccurateClientClientSecret(clientSecret);
            string[] scopes = EmailInfo.Current.GetExchangeScopes();
            Tuple<String, String> result = new OAuth2Client(clientId, clientSecret, tenantId, redirectUrl, null).AcquireTokenCacheByAuthCode(scopes, authCode);

            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonSerializer.MaxJsonLength = Int32.MaxValue;

            // `Item1` of the token result is returned as `clientSecretCache` and `Item2` as
            // `refreshToken`.
            var data = new
            {
                clientSecretCache = result.Item1,
                refreshToken = result.Item2
            };

            return jsonSerializer.Serialize(data);
        }

        /// <summary>
        /// Set the email configuration info to database.
        /// </summary>
        [HttpPost]
        public void SetEmailConfig(EmailInfo emailInfo)
        {
            EmailInfo tempEmailInfo = new EmailInfo(emailInfo);
            // `RetrieveFromDisplayInfo` must run before `SaveEmailInfo`, the same order
            // `IncomingEmailTest` uses.
            tempEmailInfo.RetrieveFromDisplayInfo();
            tempEmailInfo.SaveEmailInfo();

            // Trigger email approval check since configuration changed.
            Dictionary<String, WCFServiceStatus> status = new LicensingServiceProxy().GetWCFServiceStatus();
            // Email approval is told about the new settings only while that service reports
            // Running; the save stands either way.
            if (status["EmailApproval"] == WCFServiceStatus.Running)
            {
                RoutingEngineServiceProxy reProxy = new RoutingEngineServiceProxy();
                reProxy.SetEmailApproval();
            }
        }

        /// <summary>
        /// Get the email template configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetTemplateConfig()
        {
            EmailTemplate[] emailTemplates = EmailTemplatesInfo.Current.GetEmailTemplates();

            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(emailTemplates);
        }

        /// <summary>
        /// Set the email template configuration info to database.
        /// </summary>
        [HttpPost]
        public void SetTemplateConfig(EmailTemplate[] emailTemplates)
        {
            // Templates are saved as a whole array through a new `EmailTemplatesInfo`.
            EmailTemplatesInfo templatesInfo = new EmailTemplatesInfo(emailTemplates);
            templatesInfo.SaveEmailTemplates();

            // Trigger aggregated email check since configuration changed.
            Dictionary<String, WCFServiceStatus> status = new LicensingServiceProxy().GetWCFServiceStatus();
            // The aggregated-notification service refreshes its configuration only while it
            // reports Running.
            if (status["AggregatedEmailNotification"] == WCFServiceStatus.Running)
            {
                RoutingEngineServiceProxy reProxy = new RoutingEngineServiceProxy();
                reProxy.AggregatedEmailNotificationUpdateConfig();
            }
        }

        /// <summary>
        /// Get the Obnevio server configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetObnevioConfig()
        {
            // Serializes `ObnevioInfo.Current` directly, without reloading it first.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(ObnevioInfo.Current);
        }

        /// <summary>
        /// Set the Obnevio server configuration info to database.
        /// </summary>
        [HttpPost]
        public string SetObnevioConfig(ObnevioInfo lfInfo)
        {
            // `CommitChanges` on the posted object returns a status that `CommitStatusConvertor`
            // turns into the response string.
            return CommitStatusConvertor.ConvertStatusToString(lfInfo.CommitChanges());
        }

        /// <summary>
        /// Get the notification configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetNotificationConfig()
        {
            // The notification cache is reloaded before serializing, so stored values are
            // returned.
            NotificationServiceInfo.Current.ReloadCache();
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(NotificationServiceInfo.Current);
        }

        /// <summary>
        /// Set the notification configuration info to database.
        /// </summary>
        [HttpPost]
        public string SetNotificationConfig(NotificationServiceInfo notifInfo)
        {
            // First is to save the notification configuration, second is to restart the notification service.
            bool[] statusArr = new bool[]
            {
                true,
                true
            };

            // The service restarts only after `SaveNotificationInfo` returns true, and the restart
            // result goes into the second slot. A failed restart yields [true, false], and a false
            // save leaves [true, true].
            if (notifInfo.SaveNotificationInfo())
            {
                ServerController notificationContoller = new ServerController("ObnevioNotificationMasterService", String.Empty, String.Empty, String.Empty, 30000);
                statusArr[1] = notificationContoller.Restart();
            }

            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(statusArr);
        }

        /// <summary>
        /// Get the payment provider config info with the given provider id.
        /// </summary>
        [HttpPost]
        public string GetPaymentConfig(int id)
        {
            // Every payment action repeats the license gate, because these JSON calls can be made
            // without loading the container view.
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            };

            var licensingServiceProxy = new LicensingServiceProxy();
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            // `ViewBag` values are dynamic, so the flag is compared with both null and false. A
            // missing feature throws a logged exception with a payment-specific error code.
            if (ViewBag.HasPaymentFeature == null || ViewBag.HasPaymentFeature == false)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CommitFailedNoLicense);

            // A fresh `PaymentInfo` is used only to look up the display info for provider `id`.
            PaymentInfo result = new PaymentInfo();
            return javaScriptSerializer.Serialize(result.GetDisplayInfo(id));
        }

        /// <summary>
        /// Get all the payment provider configs.
        /// </summary>
        [HttpPost]
        public string GetAllPaymentConfig()
        {
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            };

            var licensingServiceProxy = new LicensingServiceProxy();
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            // This gate uses `GetAllPaymentConfigFailedNoLicense`, unlike the
            // `CommitFailedNoLicense` used by the other payment actions.
            if (ViewBag.HasPaymentFeature == null || ViewBag.HasPaymentFeature == false)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.GetAllPaymentConfigFailedNoLicense);

            PaymentInfo result = new PaymentInfo();
            return javaScriptSerializer.Serialize(result.GetAllDisplayInfos());
        }

        /// <summary>
        /// Set the payment provider config info to database.
        /// </summary>
        [HttpPost]
        public void SetPaymentConfig(PaymentInfo paymentInfo)
        {
            var licensingServiceProxy = new LicensingServiceProxy();
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            if (ViewBag.HasPaymentFeature == null || ViewBag.HasPaymentFeature == false)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CommitFailedNoLicense);

            // The posted settings are copied into a new `PaymentInfo` and saved through
            // `SavePaymentInfo`.
            PaymentInfo payment = new PaymentInfo(paymentInfo);
            payment.SavePaymentInfo();
        }

        /// <summary>
        /// Create new payment provider config in database.
        /// </summary>
        [HttpPost]
        public string CreatePaymentConfig(PaymentInfo paymentInfo)
        {
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            };

            var licensingServiceProxy = new LicensingServiceProxy();
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            if (ViewBag.HasPaymentFeature == null || ViewBag.HasPaymentFeature == false)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CommitFailedNoLicense);

            PaymentInfo result = new PaymentInfo(paymentInfo);
            // The value returned by `CreatePaymentInfo` is serialized as the response.
            return javaScriptSerializer.Serialize(result.CreatePaymentInfo());
        }

        /// <summary>
        /// Delete the payment provider config with given id.
        /// </summary>
        [HttpPost]
        public void DeletePaymentConfig(int id)
        {
            var licensingServiceProxy = new LicensingServiceProxy();
            ViewBag.HasPaymentFeature = licensingServiceProxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment);
            if (ViewBag.HasPaymentFeature == null || ViewBag.HasPaymentFeature == false)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CommitFailedNoLicense);

            PaymentInfo result = new PaymentInfo();
            // Deletion by provider id runs only after the license gate above.
            result.DeletePaymentInfo(id);
        }

        /// <summary>
        /// Get the recaptcha configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetRecaptchaConfig()
        {
            // Returns `RecaptchaInfo.Current` without reloading it.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(RecaptchaInfo.Current);
        }

        /// <summary>
        /// Set the recaptcha configuration info to database.
        /// </summary>
        [HttpPost]
        public void SetRecaptchaConfig(RecaptchaInfo recaptchaInfo)
        {
            // As with the other setters, the posted values are copied into a new instance before
            // saving.
            RecaptchaInfo tempRecaptchaInfo = new RecaptchaInfo(recaptchaInfo);
            tempRecaptchaInfo.SaveRecaptchaInfo();
        }

        /// <summary>
        /// Get the verify response json from google.
        /// </summary>
        [HttpPost]
        public string ValidateRecaptcha(string secretKey, string response)
        {
            string jsonResponse = "";
            using (var wc = new WebClient())
            {
                // The client-supplied secret and response are sent to the reCAPTCHA siteverify
                // endpoint. Any `WebClient` exception propagates to the caller.
                jsonResponse = wc.DownloadString(String.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", secretKey, response));
            }

            // The verification JSON is passed through untouched for the client to parse.
            return jsonResponse;
        }

        /// <summary>
        /// Get the diagnostics configuration info from database.
        /// </summary>
        [HttpPost]
        public string GetDiagnosticsConfig()
        {
            // Serializes `DiagnosticsInfo.Current` as it stands.
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(DiagnosticsInfo.Current);
        }

        /// <summary>
        /// Set the diagnostics configuration info to database.
        /// </summary>
        [HttpPost]
        public string SetDiagnosticsConfig(DiagnosticsInfo diagnosticsInfo)
        {
            // After committing the posted values, the response is `DiagnosticsInfo.Current`, not
            // the posted object.
            diagnosticsInfo.CommitChanges();
            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(DiagnosticsInfo.Current);
        }

        /// <summary>
        /// About page with license information
        /// </summary>
        public ActionResult About()
        {
            var licensingServiceProxy = new LicensingServiceProxy();
            // `ViewBag` receives the licensee name and whether a basic license is present, for the
            // About view.
            ViewBag.LicenseTo = licensingServiceProxy.GetLFLicenseTo();
            ViewBag.HasBasicLicense = licensingServiceProxy.HasBasicLicense();
            return View();
        }
        
        /// <summary>
        /// Check whether the given LFDS connections work properly
        /// </summary>
        [HttpPost]
        public string TestLFDSConnection()
        {
            // `LfdsHelper.Current` is initialized with a context for the current connection string
            // before testing the connection; the test's string result is returned unchanged.
            FormsConfigContext appContext = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString);
            LfdsHelper.Current.Initialize(appContext);
            return LfdsHelper.Current.TestLFDSConnection();
        }

        /// <summary>
        /// Check with the given notification url works.
        /// </summary>
        [HttpPost]
        public string TestNotificationConnection(string notificationUrl)
        {
            try
            {
                string serviceUrl = string.Format("net.tcp://{0}/lfpushnotification", notificationUrl);
                PushNotificationServiceProxy pnsProxy = new PushNotificationServiceProxy(true);
                pnsProxy.TestAddress(serviceUrl, Path.Combine(InstallProperty.Path, "Forms", "Web.config"));
            }
            catch (Exception e)
            {
                return e.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Check whether the workflow server connection works
        /// </summary>
        [HttpPost]
        public string TestWorkflowConnection(string workflowServer, bool useSSL = false)
        {
            // Sends a GET to the workflow API using the app pool's default credentials, with https
            // or http chosen by `useSSL`.
            var request = (HttpWebRequest)WebRequest.Create($"{(useSSL ? "https" : "http")}://{workflowServer}/Workflow/api/workflow");
            request.Method = "GET";
            request.UseDefaultCredentials = true;
            // With redirects off, a 3xx answer is returned rather than followed, and is reported
            // below through its status description.
            request.AllowAutoRedirect = false;

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // Only 200 counts as success, returned as an empty string. `GetResponse`
                    // throws `WebException` for 4xx and 5xx, so this branch sees 2xx and 3xx
                    // codes.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return string.Empty;
                    }

                    // The description is HTML-encoded before it reaches the client.
                    return HttpUtility.HtmlEncode(response.StatusDescription);
                }
            }
            catch (WebException e)
            {
                // The inner exception message is appended on a new line when present. Exceptions
                // other than `WebException` propagate.
                if (e.InnerException != null)
                {
                    return e.Message + Environment.NewLine + e.InnerException.Message;
                }
                else
                {
                    return e.Message;
                }
            }
        }

        [HttpGet]
        public string ServiceRegistryStatus()
        {
            LicensingServiceProxy licenseProxy = new LicensingServiceProxy();
            // Returns the same status dictionary the setters consult before notifying services.
            Dictionary<string, WCFServiceStatus> status = licenseProxy.GetWCFServiceStatus();

            return new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(status);
        }

        /// <summary>
        /// Get all Volumes
        /// </summary>
        [HttpGet]
        [OutputCache(Duration = 0)]
        public new ContentResult Volumes()
        {
            // `OutputCache` with a zero duration keeps responses from being cached. The action
            // hides a base member with `new` and returns `ContentResult` through `JsonContent`.
            using (FormsConfigContext appContext = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer
                {
                    MaxJsonLength = Int32.MaxValue
                };

                var volumesQuery = cf_volumes.GetVolumes(appContext);
                // Serialization happens inside the using block because the `Select` is deferred;
                // enumerating it after the context was disposed would fail.
                return JsonContent(serializer.Serialize(volumesQuery.Select(item => VolumeInfoDC.ConvertToVolumeInfoDC(item))));
            }
        }

        /// <summary>
        /// Configure individual volume
        /// </summary>
        [HttpPost]
        public new ContentResult Volume(VolumeInfoDC volumeInfo)
        {
            string strCon = DatabaseInfo.Current.EntityConnectionString;
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer
            {
                MaxJsonLength = Int32.MaxValue
            };

            using (FormsConfigContext appContext = new FormsConfigContext(strCon))
            {
                // `Vaildate` runs first, then `TestVolume`, which is called as a method and opens
                // its own context.
                volumeInfo.Vaildate();
                var validationResult = TestVolume(volumeInfo);
                if (validationResult != FolderValidationStatus.None)
                {
                    // Any status other than None returns `error` = true with the enum name as
                    // `errorString`, and nothing is saved.
                    return JsonContent(serializer.Serialize(new { error = true,  errorString = validationResult.ToString()}));
                }

                // `AddOrUpdate` stores the volume, and the saved entity is returned converted back
                // to a `VolumeInfoDC`.
                cf_volumes volume = cf_volumes.AddOrUpdate(appContext, volumeInfo.ConvertToEntity());

                return JsonContent(serializer.Serialize(new { error = false, newVolume = VolumeInfoDC.ConvertToVolumeInfoDC(volume) }));
            }
        }

        /// <summary>
        /// Delete given volume
        /// </summary>
        [HttpPost]
        public void DeleteVolume(int volumeId)
        {
            using (FormsConfigContext appContext = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                // Deletes by id within a context that is disposed after the call.
                cf_volumes.DeleteVolume(appContext, volumeId);
            }
        }

        /// <summary>
        /// Check this is a valid volume folder
        /// </summary>
        [HttpPost]
        public FolderValidationStatus TestVolume(VolumeInfoDC volume)
        {
            using (FormsConfigContext appContext = new FormsConfigContext(DatabaseInfo.Current.EntityConnectionString))
            {
                // The checks run in order and stop at the first failure: absolute path, then
                // folder exists, then permission, then overlap with other volumes, and finally
                // access from the routing engine.
                if (!FileHelper.CheckFolderAbsolute(volume.VolumePath))
                {
                    return FolderValidationStatus.NotFullPath;
                }

                if (!FileHelper.CheckFolderExist(volume.VolumePath))
                {
                    return FolderValidationStatus.FolderNotExist;
                }

                // `CheckSameFolder` runs only for an existing volume (nonzero id), comparing its
                // stored path with the new one.
                if (volume.VolumeId != 0)
                {
                    cf_volumes.CheckSameFolder(cf_volumes.GetVolume(appContext, volume.VolumeId).volume_path, volume.VolumePath);
                }

                try
                {
                    // Any exception from the permission check is logged as an info-level error
                    // with `FormsConfigServiceRightFail`, and the result becomes `NotAllowed`.
                    FileHelper.CheckFolderPermission(volume.VolumePath, true);
                }
                catch (Exception e)
                {
                    FormsLoggingService.Current.HandleInfoError(appContext, CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.FormsConfigServiceRightFail));
                    return FolderValidationStatus.NotAllowed;
                }

                // `CheckSubFolder` returning true maps to `AlreadyExist`.
                if (cf_volumes.CheckSubFolder(appContext, volume.ConvertToEntity()))
                {
                    return FolderValidationStatus.AlreadyExist;
                }
            }

            // Local checks passed, so the final status comes from the routing engine testing
            // access to the path, and None from it means the volume is valid.
            return new RoutingEngineServiceProxy().TestVolumeAccess(volume.VolumePath);
        }
    }
}
