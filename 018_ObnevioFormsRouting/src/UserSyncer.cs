using FormsModel.SharedContracts.Base;
using System;
using System.Linq;
using System.Threading;
using FormsModel.SharedContracts;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Brings the users of the directory server (the License Manager's database that the options LFDSServer and
    /// LFDSDb name, read with the service account, LfdsHelper) into Forms' cf_users: a user Forms doesn't know is
    /// added, a known one whose name, display name or e-mail (the directory attribute named at the start,
    /// PrimaryEmailAddress) changed is updated. Checking the status, a disabled directory user is not added and a
    /// known one is deactivated (an enabled one activated); ignoring it, every user is added (active as the directory
    /// says) and a known one's activation stays as it is. It runs at the start's interval and when asked; one sync at a time.
    /// </summary>
    public sealed class UserSyncer : ISelfManagedService
    {
        private static readonly Lazy<UserSyncer> Instance = new Lazy<UserSyncer>(() => new UserSyncer());
        private readonly object syncLock = new object();
        private Timer timer;
        private string emailAttribute = "mail";

        public static UserSyncer Current => Instance.Value;

        public SyncStatus Status { get; private set; } = SyncStatus.Ready;

        public UserSyncReport Report { get; private set; } = new UserSyncReport();

        private UserSyncer() { }

        public void ServiceStart(object[] args)
        {
            emailAttribute = args?.ElementAtOrDefault(0) as string ?? emailAttribute;
            int interval = args?.ElementAtOrDefault(1) as int? ?? 3600000;
            timer = new Timer(_ => Sync(SyncUserType.Auto, false), null, interval, interval);
            WCFServiceRegistry.UserSyncer = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("User sync thread started successfully.", "Routing engine onStart evt");
        }

        public void ServiceStop()
        {
            timer?.Dispose();
            timer = null;
            WCFServiceRegistry.UserSyncer = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("User sync thread stopped successfully.", "Routing engine onStop evt");
        }

        /// <summary>Starts a sync in the background unless one runs.</summary>
        public void StartSync(SyncUserType syncUserType, bool checkStatus)
        {
            if (Status != SyncStatus.InProgress)
            {
                Status = SyncStatus.InProgress;
                new Thread(() => Sync(syncUserType, checkStatus)) { IsBackground = true, Name = "UserSync" }.Start();
            }
        }

        /// <summary>Syncs the directory's users of the type (LfUser: Obnevio users, LDAPUser: LDAP users, else all).</summary>
        public void Sync(SyncUserType syncUserType, bool checkStatus)
        {
            if (!Monitor.TryEnter(syncLock))
            {
                return;
            }
            try
            {
                Status = SyncStatus.InProgress;
                var report = new UserSyncReport();
                Report = report;
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    LfdsHelper.Current.Initialize(context);
                    int defaultTenantId = new TenantRepository(context).GetDefaultTenant().tenant_id; // every user has its mapping to the default tenant
                    foreach (var entry in LfdsHelper.Current.GetAllUsers(emailAttribute))
                    {
                        var user = entry.Key;
                        if ((syncUserType == SyncUserType.LfUser && !user.IsObnevioUser) || (syncUserType == SyncUserType.LDAPUser && !user.IsLdapUser))
                        {
                            continue;
                        }
                        var formsUser = cf_users.GetSingleUserBySid(context, user.SIDString);
                        if (formsUser == null)
                        {
                            if (!checkStatus || user.Enabled)
                            {
                                UserFactory.Current.CreateUser(context, user.SIDString, user.Name, user.DisplayName, entry.Value,
                                    user.IsObnevioUser ? UserType.ObnevioUserInGroup : UserType.ADUserBasedOnGroupMembership, user.Enabled)
                                    .cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = defaultTenantId, role_id = (int)RoleId.BUILTIN_NOROLE });
                                report.NmUsrsAdd++;
                            }
                            continue;
                        }
                        short activated = checkStatus ? (short)(user.Enabled ? 1 : 0) : formsUser.is_activated;
                        string displayName = user.DisplayName ?? user.Name;
                        if (formsUser.username != user.Name || formsUser.displayname != displayName || formsUser.email != entry.Value || formsUser.is_activated != activated)
                        {
                            formsUser.username = user.Name;
                            formsUser.displayname = displayName;
                            formsUser.email = entry.Value;
                            formsUser.is_activated = activated;
                            report.NmUsrsMod++;
                        }
                    }
                    context.Commit();
                }
                FormsLoggingService.Current.LogInfo($"User sync done: {report.NmUsrsAdd} added, {report.NmUsrsMod} updated.", nameof(UserSyncer));
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError(ex.ToString(), nameof(UserSyncer));
            }
            finally
            {
                Status = SyncStatus.Ready;
                Monitor.Exit(syncLock);
            }
        }
    }
}
