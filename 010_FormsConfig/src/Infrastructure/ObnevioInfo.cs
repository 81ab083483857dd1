/*
 * Holds the Forms settings that are edited together: the Answers server, the workflow server list,
 * the save-to-repository connection and credentials, and the push notification master address.
 * ReloadCache loads them from the Forms database (options, workflow_server rows and the first
 * cf_lfdb row) and from an endpoint address in the Forms Web.config. Current serves one lazily
 * loaded instance as the baseline. CommitChanges on an edited instance compares against that
 * baseline, writes the notification address to config files, stages the database changes, commits
 * them once and reloads the cache. Warnings come back as ConfigChangeCommitStatus flags combined
 * with |=.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Forms.Persistence;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using FormsConfig.Models;
using FormsResource.Properties;
using System.Net;
using System.Xml.Serialization;

namespace FormsConfig.Infrastructure
{
    public class ObnevioInfo
    {
        /// <summary>
        /// Creates and loads the shared instance on first access under _InitLock; every later
        /// access returns that same object without reloading it.
        /// </summary>
        internal static ObnevioInfo Current
        {
            get
            {
                lock (_InitLock)
                {
                    if(_CacheInfo == null)
                    {
                        _CacheInfo = new ObnevioInfo();
                        _CacheInfo.ReloadCache();
                    }
                    return _CacheInfo;
                }
            }
        }

        public string LFNotificationMasterServer { get; set; }
        public string AnswersServer { get; set; }
        public bool IsAnswersSSL { get; set; }
        public List<WorkflowSetting> WorkflowSettings { get; set; }

        public string LFServerName { get; set; }
        public bool IsServerUseSSL { get; set; }
        public string LFRepos { get; set; }
        public string SaveToLFUserName { get; set; }
        /// <summary>
        /// JavaScriptSerializer skips this property, so a serialized copy has no password. When
        /// SaveToLFCredentialChanged is false, SetSTLInfo falls back to the cached value.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        public string SaveToLFPassword { get; set; }
        public string SaveToLFFolder { get; set; }
        public bool SaveToLFCredentialChanged { get; set; }
        public bool IsSTLConfiguredBefore { get; set; }

        public bool LockLFServer { get; set; }

        private static string _FormsConfigFile = Path.Combine(Obnevio.Forms.CommonUtils.InstallProperty.Path, "Forms", "Web.config");

        /// <summary>
        /// Full path to configuration file that contains routing engine service host settings.
        /// This configuration controls the address of the master notification service.
        /// </summary>
        private static string RoutingConfigFile = Path.Combine(Obnevio.Forms.CommonUtils.InstallProperty.Path, "Forms", "bin", "RoutingEngineServiceHost.exe.config");

        private static ObnevioInfo _CacheInfo = null;
        private static readonly object _InitLock = new object();

        /// <summary>
        /// When DatabaseInfo has no entity connection string, nothing is touched and every property
        /// keeps its previous value.
        /// </summary>
        public void ReloadCache()
        {
            string connString = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(connString))
            {
                var _AppContext = new FormsConfigContext(connString);

                var _OptionRepository = new OptionRepository(_AppContext);

                AnswersServer = _OptionRepository.GetFormsOptions(Obnevio.Forms.EntityModels.OptionKeys.ANSWERS_WEBSERVER_PATH, false);
                AnswersServer = string.IsNullOrEmpty(AnswersServer) ? string.Empty : AnswersServer;
                // The stored option is compared with "1", so any other value means no SSL.
                IsAnswersSSL = _OptionRepository.GetFormsOptions(Obnevio.Forms.EntityModels.OptionKeys.ANSWERS_USE_SSL, true, "0") == "1";

                // read workflow setting
                var workflowServices = _AppContext.GetPersistenceContext().workflow_server.ToList();
                // Soft-deleted rows are left out. Each remaining row keeps its database id as
                // WorkflowId, and SetWorkflowInfo uses that id to tell saved servers from new
                // ones, which carry -1.
                WorkflowSettings = workflowServices.Where(wf => wf.is_deleted == false).Select(wf => new WorkflowSetting
                {
                    IsWorkflowSSL = wf.useSSL,
                    WorkflowServer = wf.workflow_host,
                    WorkflowId = wf.id,
                    isDeleted = false
                }).ToList();

                LockLFServer = UserAuthInfo.Current.authType == UserAuthType.FormsAuthentication;
                IsSTLConfiguredBefore = false;
                //get savetoLF properties
                cf_lfdb dbConfig = cf_lfdb.GetFirstLfDb(_AppContext);
                if (dbConfig != null)
                {
                    LFServerName = string.IsNullOrEmpty(dbConfig.lf_server) ? string.Empty : dbConfig.lf_server;
                    // lf_ssl is nullable, and only a stored 1 counts as SSL.
                    IsServerUseSSL = dbConfig.lf_ssl.GetValueOrDefault() == 1 && dbConfig.lf_ssl !=null;
                    LFRepos = string.IsNullOrEmpty(dbConfig.lf_repo) ? string.Empty : dbConfig.lf_repo;
                    // The account and password are stored encrypted and are decrypted for the
                    // cache; an empty column gives an empty string. IsSTLConfiguredBefore depends
                    // only on whether an account is stored.
                    SaveToLFUserName = string.IsNullOrEmpty(dbConfig.savetolf_account) ? string.Empty : LFEncryptionProvider.Decrypt(dbConfig.savetolf_account);
                    SaveToLFPassword = string.IsNullOrEmpty(dbConfig.savetolf_password) ? string.Empty : LFEncryptionProvider.Decrypt(dbConfig.savetolf_password);
                    SaveToLFFolder = string.IsNullOrEmpty(dbConfig.root_folder) ? Resources.STR_DEFAULTROOTFOLDER : dbConfig.root_folder;
                    IsSTLConfiguredBefore = !string.IsNullOrEmpty(dbConfig.savetolf_account);
                }
                else
                {
                    LFServerName = string.Empty;
                    LFRepos = string.Empty;
                    SaveToLFUserName = string.Empty;
                    SaveToLFPassword = string.Empty;
                    SaveToLFFolder = Resources.STR_DEFAULTROOTFOLDER;
                }
                // Reset before parsing. A missing endpoint or empty address leaves an empty
                // string, while an address not in the expected form gives null.
                LFNotificationMasterServer = string.Empty;
                // load notification master
                XmlDocument _Document = new XmlDocument() { XmlResolver = null };
                _Document.Load(_FormsConfigFile);
                var navigator = _Document.CreateNavigator();
                XPathNodeIterator iterator = navigator.Select("//endpoint[contains(@contract, 'Obnevio.PushNotificationService.SharedContracts.IPushNotificationService')]");
                if (iterator.MoveNext())
                {
                    string address = iterator.Current.Clone().GetAttribute("address", "");
                    if (!string.IsNullOrEmpty(address))
                    {
                        try
                        {
                            int indexStart = address.IndexOf("net.tcp://");
                            int indexEnd = address.LastIndexOf("/lfpushnotification");

                            if (indexStart == -1 || indexEnd == -1)
                            {
                                LFNotificationMasterServer = null;
                            }
                            else
                            {
                                LFNotificationMasterServer = address.Substring("net.tcp://".Length, indexEnd - "net.tcp://".Length);
                            }
                        }
                        catch (Exception)
                        {
                            LFNotificationMasterServer = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of the parse in ReloadCache: the endpoint address is rebuilt from
        /// LFNotificationMasterServer, or set to empty when that is blank. A file without the
        /// endpoint is saved unchanged.
        /// </summary>
        private void saveMasterServerToConfig(string file)
        {
            XmlDocument _Document = new XmlDocument() { XmlResolver = null };
            _Document.Load(file);

            XmlNode node = _Document.DocumentElement.SelectSingleNode("//endpoint[contains(@contract, 'Obnevio.PushNotificationService.SharedContracts.IPushNotificationService')]");
            if (node != null)
            {
                if (! string.IsNullOrWhiteSpace(LFNotificationMasterServer))
                {
                    ((XmlElement)node).SetAttribute("address", "net.tcp://" + LFNotificationMasterServer + "/lfpushnotification");
                }
                else
                {
                    ((XmlElement)node).SetAttribute("address", "");
                }
            }
            _Document.SaveWithRetries(file, 3, 1000);
        }

        /// <summary>
        /// A false result is turned into RoutingEngineNeedRestart by SetNotificationService.
        /// </summary>
        private bool RestartRoutingEngine()
        {
            var sc = new Util.ServerController("Obnevio Forms Routing Service", string.Empty, string.Empty, string.Empty, 20000);
            return sc.Restart();
        }

        /// <summary>
        /// Locking the cached instance keeps commits one at a time. The notification address lives
        /// in config files, so it is handled first and is written even when there is no database
        /// connection. The three database steps only stage changes for the single Commit that
        /// follows. An exception from any of them skips Commit and the reload, while config file
        /// edits already made stay in place. The reload at the end makes Current match what was
        /// saved.
        /// </summary>
        public ConfigChangeCommitStatus CommitChanges()
        {
            ConfigChangeCommitStatus commitChangesStatus = ConfigChangeCommitStatus.NoWarning;
            lock (Current)
            {
                commitChangesStatus |= SetNotificationService();
                OptionRepository _OptionRepository = null;
                FormsConfigContext _AppContext = null;

                string connString = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connString))
                {
                    _AppContext = new FormsConfigContext(connString);

                    _OptionRepository = new OptionRepository(_AppContext);

                    SetAnswersInfo(_OptionRepository);
                    commitChangesStatus |= SetWorkflowInfo(_AppContext);
                    SetSTLInfo(_AppContext);

                    _AppContext.Commit();
                    ObnevioInfo.Current.ReloadCache();
                }
            }
            return commitChangesStatus;
        }

        private void SetSTLInfo(FormsConfigContext appContext)
        {
            // Runs only when this instance is flagged as configured before. When the credentials
            // are unchanged, the cached decrypted password from Current is used, because an edited
            // copy carries none. Any failure of the credential check is rethrown as a plain
            // Exception with a localized message.
            if (IsSTLConfiguredBefore)
            {
                try
                {
                    string password = SaveToLFCredentialChanged ? SaveToLFPassword : ObnevioInfo.Current.SaveToLFPassword;
                    //Check lf user login info
                    if (!string.IsNullOrEmpty(SaveToLFUserName))
                    {
                        LFAuthService.CheckSaveToLFUser(LFServerName, LFRepos, SaveToLFUserName, password, IsServerUseSSL, true);
                    }
                }
                catch (Exception sve)
                {
                    throw new Exception(string.Format(Resources.ERR_SAFELF_CREDIENTIALS, sve.Message));
                }
                
                cf_lfdb dbConfig = cf_lfdb.GetFirstLfDb(appContext);
                if (dbConfig != null)
                {
                    dbConfig.lf_server = LFServerName;
                    dbConfig.lf_repo = LFRepos;
                    dbConfig.lf_ssl = IsServerUseSSL ? 1 : 0;
                    dbConfig.root_folder = SaveToLFFolder;
                    // The stored credentials are replaced only when they are marked as changed;
                    // otherwise the encrypted columns keep their values.
                    if (SaveToLFCredentialChanged)
                    {
                        dbConfig.savetolf_account = LFEncryptionProvider.Encrypt(SaveToLFUserName);
                        dbConfig.savetolf_password = LFEncryptionProvider.Encrypt(SaveToLFPassword);
                    }
                }
                else
                {
                    cf_lfdb newDbconfig = new cf_lfdb()
                    {
                        lf_server = LFServerName,
                        lf_repo = LFRepos,
                        lf_ssl = IsServerUseSSL ? 1 : 0,
                    };
                    newDbconfig.root_folder = SaveToLFFolder;
                    // A new row gets credentials only when they were changed; otherwise the
                    // account and password stay unset.
                    if (SaveToLFCredentialChanged)
                    {
                        newDbconfig.savetolf_account = LFEncryptionProvider.Encrypt(SaveToLFUserName);
                        newDbconfig.savetolf_password = LFEncryptionProvider.Encrypt(SaveToLFPassword);
                    }
                    newDbconfig.Add(appContext);
                };
            }
        }

        /// <summary>
        /// A WorkflowId of -1 marks an entry that has not been saved yet. Such entries that are
        /// already marked deleted are dropped, because there is nothing to delete. newSettings is a
        /// deferred query over the filtered list and is evaluated each time it is used below.
        /// </summary>
        private ConfigChangeCommitStatus SetWorkflowInfo(FormsConfigContext appContext)
        {
            ConfigChangeCommitStatus commitChangesStatus = ConfigChangeCommitStatus.NoWarning;
            if (WorkflowSettings != null)
            {
                // remove new wf which is deleted on client side
                WorkflowSettings = WorkflowSettings.Where(wf => wf.isDeleted == false || (wf.isDeleted == true && wf.WorkflowId != -1)).ToList();
                var wfServices = appContext.GetPersistenceContext().workflow_server;

                var newSettings = WorkflowSettings.Where(wf => wf.WorkflowId == -1);
                var modifiedsettings = WorkflowSettings.Where(wf => wf.WorkflowId != -1).ToArray();
                
                for (int i = 0; i < modifiedsettings.Length; i++)
                {
                    int workflowServerId = modifiedsettings[i].WorkflowId;
                    var wf = wfServices.FirstOrDefault(wf2 => wf2.id == workflowServerId);
                    if (wf != null)
                    {
                        // A deletion is undone when any mapping on a non-deleted step still uses
                        // the server. The entry then stays active, a warning is logged, and
                        // DeleteWorkflowServerFailed is added to the result.
                        bool isUsedInMapping = wf.cf_bp_step_workflow_mapping.Where(m => m.cf_bp_steps.IsDeleted == false).Count() > 0;
                        if (modifiedsettings[i].isDeleted && isUsedInMapping)
                        {
                            modifiedsettings[i].isDeleted = false;
                            FormsLoggingService.Current.LogWarning(string.Format(Resources.STR_DELETE_WFSERVER_FAILED, wf.workflow_host), "SetWorkflowInfo");
                            commitChangesStatus |= ConfigChangeCommitStatus.DeleteWorkflowServerFailed;
                        }
                    }
                }

                // A new host that matches an existing non-deleted server throws, unless an entry
                // with that host is being deleted in this same commit. Example: saved server 5 at
                // host A is marked deleted and a new entry adds A, so no throw. If server 5 is
                // still mapped, the loop above has already undone its deletion, so this check
                // throws CONFIG_WORKFLOW_SERVER_EXISTS.
                WorkflowSetting dupWorkflow = newSettings.FirstOrDefault(newwf => wfServices.Any(wf => wf.workflow_host == newwf.WorkflowServer && wf.is_deleted == false));
                if (dupWorkflow != null && modifiedsettings.FirstOrDefault(wf => wf.WorkflowServer == dupWorkflow.WorkflowServer && wf.isDeleted) == null) //user may deleted it and add again in same setting page with same name
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CONFIG_WORKFLOW_SERVER_EXISTS, dupWorkflow.WorkflowServer);
                }
                // add new worflow server
                wfServices.AddRange(newSettings.Select(wf => new workflow_server()
                {
                    workflow_host = wf.WorkflowServer,
                    useSSL = wf.IsWorkflowSSL
                }));

                //modified existing workflow
                foreach (var workflow in modifiedsettings)
                {
                    // The host, SSL flag and deleted flag are copied for each saved entry; ids not
                    // found in the table are skipped.
                    var target = wfServices.FirstOrDefault(wf => wf.id == workflow.WorkflowId);
                    if (target != null)
                    {
                        target.workflow_host = workflow.WorkflowServer;
                        target.useSSL = workflow.IsWorkflowSSL;
                        target.is_deleted = workflow.isDeleted;
                    }
                }
            }
            return commitChangesStatus;

        }

        private void SetAnswersInfo(OptionRepository _OptionRepository)
        {
            try
            {
                if (!string.IsNullOrEmpty(AnswersServer))
                {
                    var httpWebRequest =
                        WebRequest.CreateHttp((IsAnswersSSL ? "https:" : "http:") + AnswersServer + @"/api/v1/embed/GroupSuggestion?query=");
                    httpWebRequest.ContentType = "application/json; charset=utf-8";
                    using (var streamReader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream()))
                    {
                        streamReader.ReadToEnd();
                    }

                    if (_OptionRepository != null)
                    {
                        _OptionRepository.SetAnswersServerURL(AnswersServer);
                        _OptionRepository.SetAnswersSSL(IsAnswersSSL);
                    }
                }
                else if (_OptionRepository != null)
                {
                    // An empty server clears the stored URL but still saves the SSL flag.
                    _OptionRepository.UnsetAnswersServerURL();
                    _OptionRepository.SetAnswersSSL(IsAnswersSSL);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a failed options write, becomes
                // CONFIG_ANSWERS_NOTACCESIBLE with the original message on a new line.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CONFIG_ANSWERS_NOTACCESIBLE, "\n" + e.Message);
            }
        }

        private ConfigChangeCommitStatus SetNotificationService()
        {
            ConfigChangeCommitStatus commitChangesStatus = ConfigChangeCommitStatus.NoWarning;
            // Nothing is written and nothing is restarted unless the address differs from the
            // cached one. The Forms Web.config and the routing service config both get the same
            // endpoint. A failed restart only adds a warning flag. The reload makes the cache
            // reflect the files just written.
            if (ObnevioInfo.Current.LFNotificationMasterServer != LFNotificationMasterServer)
            {
                saveMasterServerToConfig(_FormsConfigFile);
                saveMasterServerToConfig(RoutingConfigFile);

                if (!RestartRoutingEngine())
                {
                    commitChangesStatus |= ConfigChangeCommitStatus.RoutingEngineNeedRestart;
                }
                ObnevioInfo.Current.ReloadCache();
            }
            return commitChangesStatus;
        }

        public FolderNode[] GetReposListDirectories(string LFServerName, string LFRepos, string SaveToLFUserName, string SaveToLFPassword, string SaveToLFFolderbool, bool IsServerUseSSL)
        {
            // "******" is treated as a masked, unchanged password, so the stored password from the
            // first cf_lfdb row is decrypted and used instead. If there is no connection string or
            // no row, the placeholder itself is passed on.
            if (SaveToLFPassword == "******")
            {
                var connString = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connString))
                {
                    using (var _AppContext = new FormsConfigContext(connString))
                    {
                        var dbConfig = cf_lfdb.GetFirstLfDb(_AppContext);
                        if (dbConfig != null)
                        {
                            SaveToLFPassword = LFEncryptionProvider.Decrypt(dbConfig.savetolf_password);
                        }
                    }
                }
            }

            // SaveToLFFolderbool is passed as the folder whose directories are listed. The service
            // is disposed once the array is built.
            using (var repoFolderService = new LFRepoFolderService(LFServerName, LFRepos, SaveToLFUserName, SaveToLFPassword, IsServerUseSSL, true))
            {
                return repoFolderService.GetReposListDirectories(SaveToLFFolderbool, LFRepos).ToArray();
            }
        }
    }
}
