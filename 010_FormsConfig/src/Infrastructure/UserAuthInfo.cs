/*
 * Keeps the configuration site's authentication and server settings in one process-wide cached
 * instance and writes changed settings back. Current builds that instance once under a lock and
 * fills it through ReloadCache, which writes into the cached instance whichever instance it is
 * called on. The page's posted values live in a separate instance. SaveAuthenticationInfo compares
 * those values with the cache to decide whether a user sync is needed, checks the repository login
 * before storing the server, saves the shared options and reloads the cache. The two validation
 * methods copy their results into the cached instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.Forms.EntityModels.Repositories;
using Forms.Persistence.EntityFramework.Repositories;

using WebCommonCtrls;
using System.Data.Entity.Infrastructure;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Configuration;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.RepositoryAccess;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// NotDecided is the default of a new cache; ReloadCache sets only FederatedAuth or
    /// FormsAuthentication.
    /// </summary>
    public enum UserAuthType
    {
        FormsAuthentication = 0,
        FederatedAuth = 1,
        IntegratedWindows = 2,
        NotDecided = 3
    }

    public class UserAuthInfo
    {
        /// <summary>
        /// Defaults used when no sync setting is stored; ReloadCache resets to them before each
        /// read.
        /// </summary>
        const int _DEF_SYNC_INTERVAL = 24;
        const int _DEF_EXPIRY_LENGTH = 48;
        const UserAuthType _DEF_AUTH_TYPE = UserAuthType.NotDecided;
        /// <summary>
        /// A stored forms agent is used as a fallback credential only when its username equals this
        /// name.
        /// </summary>
        const string FormsAgentName = "FORMSUSER$";
        const string DummyAgentName = "_dummyAngent$";
        /// <summary>
        /// A dummy user that still bears this name means no repository account has been set; it is
        /// shown as an empty account.
        /// </summary>
        const string DummyUserName = "_dummyFirst$";

        /// <summary>
        /// Computed once when the type initializes. A posted password equal to it, like the mask,
        /// does not count as newly entered.
        /// </summary>
        static string DummyLFPassword = DataProtection.Encrypt("{E59EDBD5-B871-43C1-A45C-DBC6BDF47BCF}").Substring(0, 8);

        /// <summary>
        /// Shared by all instances and null until the first read of Current.
        /// </summary>
        static UserAuthInfo CachedInfo = null;
        static readonly object CacheLock = new object();

        internal static UserAuthInfo Current
        {
            get
            {
                lock (CacheLock)
                {
                if (CachedInfo == null)
                {
                    // Defaults are set before ReloadCache, so they remain when no connection
                    // string is configured.
                    CachedInfo = new UserAuthInfo { authType = UserAuthType.NotDecided, SyncInterval = _DEF_SYNC_INTERVAL, ExpiryLength = _DEF_EXPIRY_LENGTH, LFServerName = string.Empty, IsServerUseSSL = false, 
                        LFRepos = string.Empty, LFReposAccount = string.Empty, LFReposPassword = string.Empty, ActiveDir = string.Empty, DomainPrefix = string.Empty,
                        LMIssuer = string.Empty, LfdsDatabase = string.Empty, LfdsUserName = string.Empty, LfdsChoice = false, UseTimeOutForInactivity = false, TimeOutMinutesAfter = 10, UseTimeOutAutoSaveDraft = false};
                    // CachedInfo is assigned before this call because ReloadCache writes through
                    // CachedInfo, not through this.
                    CachedInfo.ReloadCache(false);
                }
                return CachedInfo;
                }
            }
        }

        public UserAuthType authType { get; set; }
        public int SyncInterval { get; set; }
        public int ExpiryLength { get; set; }
        public bool DraftLockoutEnabled { get; set; }
        public int DraftMaxFailureAttempt { get; set; }
        public int DraftLockedInSecond { get; set; }
        public string LFServerName { get; set; }
        public bool IsServerUseSSL { get; set; }
        public string LFRepos { get; set; }
        public string LFReposAccount { get; set; }
        /// <summary>
        /// Left out of JavaScriptSerializer output, so the decrypted password is not sent with the
        /// serialized settings.
        /// </summary>
        [ScriptIgnore]
        public string LFReposPassword { get; set; }
        public string ActiveDir { get; set; }
        public string DomainPrefix { get; set; }
        public bool IsFormsUserValid { get; set; }
        public bool LfdsChoice { get; set; }
        public bool UseTimeOutForInactivity { get; set; }
        public bool UseTimeOutAutoSaveDraft { get; set; }
        public int TimeOutMinutesAfter { get; set; }
        public string LMIssuer { get; set; }
        public string LfdsDatabase { get; set; }
        public string LfdsUserName { get; set; }
        public bool IsFormSSL { get; set; }
        public bool IsLfdsSSL { get; set; }
        public List<cf_group_whitelist> groupWhitelist { get; set; }
        public bool IsLFDSserverValid { get; set; }
        public string LfdsRealm { get; set; }

        /// <summary>
        /// Every value is written to CachedInfo. Each is reset to its default first and overwritten
        /// only when the database holds a setting, so a deleted setting falls back to the default.
        /// onSaving is passed on to the SSO reload.
        /// </summary>
        public void ReloadCache(bool onSaving)
        {
            string connectionString = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(connectionString))
            {
                PasswordUpgradeHelper helper = new PasswordUpgradeHelper(connectionString);
                // The encryption key is set before anything below decrypts a stored password.
                LFEncryptionProvider.InitEncryptionKey(helper.CheckEncryptionKey());

                FormsConfigContext context = new FormsConfigContext(connectionString);
                CachedInfo.SyncInterval = _DEF_SYNC_INTERVAL;
                CachedInfo.ExpiryLength = _DEF_EXPIRY_LENGTH;
                cf_settings syncSetting = cf_settings.GetSyncConfig(context);
                if (syncSetting != null)
                {
                    SyncParam param = SyncParam.Deserialize(syncSetting.setting);
                    CachedInfo.SyncInterval = param.SyncInterval;
                    CachedInfo.ExpiryLength = param.ExpiryLength;
                }

                CachedInfo.ActiveDir = string.Empty;
                cf_settings adDomain = cf_settings.GetActiveDirDomain(context);
                if (adDomain != null)
                {
                    CachedInfo.ActiveDir = adDomain.setting;
                }

                CachedInfo.DomainPrefix = string.Empty;
                cf_settings prefix = cf_settings.GetWindowsDomain(context);
                if (prefix != null)
                {
                    CachedInfo.DomainPrefix = prefix.setting;
                }

                CachedInfo.LFServerName = string.Empty;
                CachedInfo.IsServerUseSSL = false;
                CachedInfo.LFRepos = string.Empty;
                CachedInfo.LFReposAccount = string.Empty;
                CachedInfo.LFReposPassword = string.Empty;
                CachedInfo.IsFormsUserValid = false;
                CachedInfo.UseTimeOutForInactivity = false;
                CachedInfo.UseTimeOutAutoSaveDraft = false;
                CachedInfo.TimeOutMinutesAfter = 10;
                var helperLfds = LfdsHelper.Current;
                // The shared LfdsHelper's option repository is replaced with one bound to this
                // context, and the option reads below go through it.
                helperLfds.optionRepo = new OptionRepository(context);
                CachedInfo.LfdsChoice = helperLfds.optionRepo.IsLFDSChoice();
                cf_lfdb serverInfo = cf_lfdb.GetFirstLfDb(context);
                if (serverInfo != null)
                {
                    CachedInfo.LFServerName = serverInfo.lf_server;
                    CachedInfo.IsServerUseSSL = serverInfo.lf_ssl == 1;
                    CachedInfo.LFRepos = serverInfo.lf_repo;
                    // When a server is configured and the dummy still holds the placeholder name,
                    // it takes the first system admin's username and password, which are committed
                    // at once. With no admin, the dummy keeps the placeholder.
                    cf_users dummy = cf_users.GetSingleDummyUser(context);
                    if (string.Equals(dummy.username, DummyUserName))
                    {
                        cf_users admin = cf_users.GetFirstSysAdminUser(context);
                        if (admin != null)
                        {
                            dummy.username = admin.username;
                            dummy.password = admin.password;
                            context.Commit();
                        }
                    }
                    CachedInfo.LFReposAccount = (string.Equals(dummy.username, DummyUserName) ? string.Empty : dummy.username);
                    // An empty stored password stays empty; any other is decrypted with the key
                    // set above.
                    CachedInfo.LFReposPassword = (string.IsNullOrEmpty(dummy.password) ? string.Empty : LFEncryptionProvider.Decrypt(dummy.password));
                }
                SSOInfo.Current.ReloadCache(onSaving);
                // NotDecided and IntegratedWindows are never produced here; the type follows only
                // whether SSO is on.
                CachedInfo.authType = SSOInfo.Current.IsSSO ? UserAuthType.FederatedAuth : UserAuthType.FormsAuthentication;
                CachedInfo.LMIssuer = SSOInfo.Current.LMIssuer;
                CachedInfo.LfdsDatabase = SSOInfo.Current.LfdsDatabase;
                CachedInfo.LfdsUserName = SSOInfo.Current.LfdsUserName;
                CachedInfo.IsLfdsSSL = SSOInfo.Current.IsLfdsSSL;
                CachedInfo.IsFormSSL = FormsServerInfo.Current.UseSSL;
                CachedInfo.LfdsRealm = SSOInfo.Current.LfdsRealm;

                // Zero minutes means the inactivity timeout is off, and 10 is then shown as its
                // value. Example: a stored 30 gives on with 30, and a stored 0 gives off with 10.
                int minutes = helperLfds.optionRepo.GetTimeoutInMinutes(false);
                CachedInfo.UseTimeOutForInactivity = (minutes != 0);
                CachedInfo.TimeOutMinutesAfter = (minutes != 0 ? minutes : 10);
                CachedInfo.UseTimeOutAutoSaveDraft = helperLfds.optionRepo.GetTimeoutAutoSaveDraft();

                CachedInfo.DraftLockoutEnabled = helperLfds.optionRepo.GetDraftLockoutEnabled();
                CachedInfo.DraftMaxFailureAttempt = helperLfds.optionRepo.GetDraftMaxFailureAttempt();
                CachedInfo.DraftLockedInSecond = helperLfds.optionRepo.GetDraftLockedInSecond();

            }
        }

        public string[] GetRepositoryList()
        {
            List<string> rList = new List<string>();            
            // Uses this instance's server name and SSL flag, which may be unsaved values from the
            // page.
            rList.AddRange(LFAuthService.GetReposList(LFServerName, IsServerUseSSL));
            return rList.ToArray();
        }

        /// <summary>
        /// Saves this instance's values and answers which sync to run: MAIN when forms settings
        /// that affect users changed, SSO when federated info was stored, otherwise null. It locks
        /// the cached instance, so saves and validations run one at a time. A failed repository
        /// login throws before the server settings are stored.
        /// </summary>
        public SyncUserType? SaveAuthenticationInfo()
        {
            SyncUserType? val = null;
            lock (Current)
            {
                if (authType == UserAuthType.FormsAuthentication)
                {
                    // Server, SSL flag and repository are compared with the cached values,
                    // ignoring case; a change in any of them also counts toward resetting the
                    // agent credential below.
                    bool ssoChanged = !string.Equals(LFServerName, CachedInfo.LFServerName, StringComparison.OrdinalIgnoreCase) || IsServerUseSSL != CachedInfo.IsServerUseSSL
                        || !string.Equals(LFRepos, CachedInfo.LFRepos, StringComparison.OrdinalIgnoreCase);
                    // && binds tighter than ||, so the DisableUserPwd setting guards only the
                    // password comparison. Example: with DisableUserPwd "true" and only the
                    // password changed, val stays null; with the setting absent, val becomes MAIN.
                    if (ssoChanged || IsServerUseSSL != CachedInfo.IsServerUseSSL || !string.Equals(ActiveDir, CachedInfo.ActiveDir, StringComparison.OrdinalIgnoreCase) ||
                        !string.Equals(LFReposAccount, CachedInfo.LFReposAccount, StringComparison.OrdinalIgnoreCase)
                        || (ConfigurationManager.AppSettings["DisableUserPwd"] ?? "false") == "false"
                        && !string.Equals(LFReposPassword, CachedInfo.LFReposPassword, StringComparison.OrdinalIgnoreCase)
                        )
                    {
                        val = SyncUserType.MAIN;
                    }
                    else
                    {
                        val = null;
                    }

                    string connectionString = DatabaseInfo.Current.EntityConnectionString;
                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        FormsConfigContext context = new FormsConfigContext(connectionString);
                        cf_settings.SetActiveDirDomain(context, ActiveDir);
                        cf_settings.SetWindowsDomain(context, DomainPrefix);

                        bool needReset = false;
                        string agentName = LFReposAccount;
                        string agentPwd = LFReposPassword;
                        // A credential counts as newly entered when an account is given and the
                        // password is neither the mask nor the placeholder. Only then can the
                        // agent credential be reset, which happens when the server changed or the
                        // cached forms user failed validation.
                        if (!string.IsNullOrEmpty(LFReposAccount) && LFReposPassword != "******" && LFReposPassword != DummyLFPassword)
                        {
                            needReset = ssoChanged || !CachedInfo.IsFormsUserValid;
                        }
                        else
                        {
                            // Without a new credential, the stored forms agent's name and
                            // decrypted password are used, but only if it carries the agent name;
                            // otherwise the posted values stay.
                            cf_users formsAgent = cf_users.GetSingleFormsAgent(context);
                            if (formsAgent != null && string.Equals(formsAgent.username, FormsAgentName))
                            {
                                agentName = formsAgent.username;
                                agentPwd = LFEncryptionProvider.Decrypt(formsAgent.password);
                            }
                        }
                        try
                        {
                            string formsAgentSid;
                            string agentSid;
                            string agentTkt;
                            string agentLongName;
                            bool isDomainUser;
                            // Logs in with the chosen credential. With needReset it also returns a
                            // new agent ticket and SID, which are stored below.
                            agentTkt = LFAuthService.CheckRepoUser(LFServerName, LFRepos, agentName, agentPwd, IsServerUseSSL, needReset, true,
                                out formsAgentSid, out agentSid, out agentLongName, out isDomainUser);

                            // With a new credential, the account that logged in becomes a system
                            // admin of the default tenant, found by the SID the login returned.
                            if (!string.IsNullOrEmpty(LFReposAccount) && LFReposPassword != "******" && LFReposPassword != DummyLFPassword)
                            {
                                ITenantRepository tenantRep = new TenantRepository(context);
                                cf_tenants defaultTenant = tenantRep.GetDefaultTenant();
                                cf_roles adminRole = cf_roles.GetSystemAdminRole(context);
                                cf_users formsMaster = cf_users.GetUserBySID(context, agentSid);
                                if (formsMaster != null)
                                {
                                    formsMaster.username = agentLongName;
                                    formsMaster.is_activated = 1;

                                    formsMaster.user_type = isDomainUser ? UserType.DomainUser : UserType.RepoUser;
                                    // A user with no tenant mapping gets one. Otherwise a missing
                                    // default-tenant mapping is added, or a mapping without a role
                                    // gets the admin role; an existing role is left as it is.
                                    if (formsMaster.cf_tenant_user_mapping.Count == 0)
                                    {
                                        formsMaster.cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = defaultTenant.tenant_id, cf_roles = adminRole });
                                    }
                                    else
                                    {
                                        cf_tenant_user_mapping mapping = defaultTenant.cf_tenant_user_mapping.FirstOrDefault(m => m.user_id == formsMaster.user_id && m.tenant_id == defaultTenant.tenant_id);
                                        if (mapping == null)
                                        {
                                            formsMaster.cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = defaultTenant.tenant_id, cf_roles = adminRole });
                                        }
                                        else if (mapping.cf_roles == null)
                                        {
                                            mapping.cf_roles = adminRole;
                                        }
                                    }
                                }
                                else
                                {
                                    // A new user is created for the SID with is_lfadmin 0 and the
                                    // admin role in the default tenant.
                                    cf_users formsUser = UserFactory.Current.CreateUser(context, agentSid, agentLongName, null, null, isDomainUser ? UserType.DomainUser : UserType.RepoUser, true);

                                    formsUser.is_lfadmin = 0;
                                    formsUser.cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = defaultTenant.tenant_id, cf_roles = adminRole });
                                }
                                // save the currently-entered Obnevio login, but don't save a new Forms agent credential if we can't login with the existing one.
                                string pwd = LFEncryptionProvider.Encrypt(LFReposPassword);
                                cf_users dummy = cf_users.GetSingleDummyUser(context);
                                // The dummy stores the account name with the mask as its password,
                                // not the typed password.
                                dummy.username = LFReposAccount;
                                dummy.password = "******";

                                if (needReset)
                                {
                                    // save the newly-generated forms agent credential.
                                    cf_users formsAgent = cf_users.GetSingleFormsAgent(context);
                                    // The agent's password field holds the encrypted ticket from
                                    // the login, not a typed password.
                                    formsAgent.username = FormsAgentName;
                                    formsAgent.password = LFEncryptionProvider.Encrypt(agentTkt);
                                    formsAgent.sid = formsAgentSid;
                                }
                                context.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every failure in this block becomes an INVALID_REPO_INFO error that
                            // carries the original message.
                            CymeTixException toThrow = CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.INVALID_REPO_INFO, new object[] { ex.Message });
                            // For a repository error with code 9158, the original error's
                            // MoreDetails data is added to the new error.
                            if (ex is ObnevioRepositoryException && (ex as ObnevioRepositoryException).ErrorCode == 9158)
                            {
                                toThrow.AddDataToError(ex.Data["MoreDetails"]);
                            }
                            throw toThrow;
                        }

                        // save the server setting only if we can login first
                        cf_lfdb serverInfo = cf_lfdb.GetFirstLfDb(context);
                        // The first server row is updated, or a new row is added when none exists.
                        if (serverInfo != null)
                        {
                            serverInfo.lf_server = LFServerName;
                            serverInfo.lf_repo = LFRepos;
                            serverInfo.lf_ssl = IsServerUseSSL ? 1 : 0;
                        }
                        else
                        {
                            new cf_lfdb { lf_server = LFServerName, lf_repo = LFRepos, lf_ssl = IsServerUseSSL ? 1 : 0 }.Add(context);
                        }
                        context.Commit();
                    }
                }
                else if (authType == UserAuthType.FederatedAuth)
                {
                    DnsUtil.ValidateUrl(LfdsRealm);
                    
                    SSOInfo info = new SSOInfo { IsSSO = true, LMIssuer = LMIssuer, LfdsDatabase = LfdsDatabase, LfdsUserName = LfdsUserName, IsLfdsSSL = IsLfdsSSL, groupWhitelist = groupWhitelist, LfdsRealm = LfdsRealm, ActiveDir = ActiveDir };
                    
                    // val is SSO only when SetSSOInfo reports success.
                    if (info.SetSSOInfo(info))
                    {
                        val = SyncUserType.SSO;
                    }
                    else
                    {
                        val = null;
                    }
                }

                // These options are saved after either branch, for every auth type. A disabled
                // inactivity timeout is stored as 0, which ReloadCache reads back as off.
                string connectionString2 = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connectionString2))
                {
                    FormsConfigContext context = new FormsConfigContext(connectionString2);
                    cf_settings.SetSyncConfig(context, SyncParam.Serialize(new SyncParam { ExpiryLength = this.ExpiryLength, SyncInterval = this.SyncInterval }));
                    OptionRepository opt = new OptionRepository(context);
                    opt.SetTimeoutInMinutes(this.UseTimeOutForInactivity ? this.TimeOutMinutesAfter : 0);
                    opt.SetTimeoutAutoSaveDraft(this.UseTimeOutAutoSaveDraft);
                    opt.SetDraftLockoutEnabled(this.DraftLockoutEnabled);
                    opt.SetDraftMaxFailureAttempt(this.DraftMaxFailureAttempt);
                    opt.SetDraftLockedInSecond(this.DraftLockedInSecond);
                    context.Commit();
                }

                // The cache is refreshed while the lock is still held, so the next reader of
                // Current sees the saved values.
                ReloadCache(true);
            }
            return val;
        }

        /// <summary>
        /// Checks this instance's LFDS settings. Any exception only sets the flag to false, and the
        /// result is copied to the cached instance.
        /// </summary>
        public void validateLFDS()
        {
            lock (Current)
            {
                SSOInfo info = new SSOInfo { IsSSO = true, LMIssuer = LMIssuer, LfdsDatabase = LfdsDatabase, LfdsUserName = LfdsUserName, IsLfdsSSL = IsLfdsSSL, LfdsRealm = LfdsRealm };
                try
                {

                    info.validateLFDS(info);
                    IsLFDSserverValid = true;

                }
                catch
                {
                    IsLFDSserverValid = false;
                }
                Current.IsLFDSserverValid = IsLFDSserverValid;
            }
        }

        /// <summary>
        /// Checks the posted server, repository and account. Any exception sets IsFormsUserValid to
        /// false, and SaveAuthenticationInfo later reads that value from the cache when deciding
        /// whether to reset the agent.
        /// </summary>
        public void ValidatingLFServer()
        {
            lock (Current)
            {
                try
                {
                    LFAuthService.CheckSaveToLFUser(LFServerName, LFRepos, LFReposAccount, LFReposPassword, IsServerUseSSL, true);
                    IsFormsUserValid = true;
                }
                catch
                {
                    IsFormsUserValid = false;
                }
                Current.IsFormsUserValid = IsFormsUserValid;
            }
        }
    }

    public enum messageType
    {
        NONE,
        WHITELISTING
    }
    /// <summary>
    /// Pairs a message kind with the whitelist groups it reports as removed.
    /// </summary>
    public class warningMessage
    {
        public messageType messageType;
        public List<cf_group_whitelist> removedGroups { get; set; }
    }
}
