/*
 * Keeps the state of one group sync as a report and a list of failures, which callers can read
 * while Sync runs. VerifyCredential and Sync share Connect and Login. Connect reads the server and
 * database from the options; Login opens that database and signs in with the organization from the
 * appSetting. Sync publishes a fresh report first, then creates or updates a Forms user for each
 * group member and commits each member on its own. One member's failure is counted and recorded
 * without stopping the rest. ServiceStart and ServiceStop only set the registry state and log.
 */
using FormsModel.SharedContracts.Base;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using FormsModel.SharedContracts;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.LicenseManager.LMO;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Imports the members of a directory group as Forms participants, signed in to the directory server (option
    /// LFDSServer, database LFDSDb, organization of the appSetting LfdsServiceOrganization) with the account the
    /// administrator gives: a member Forms doesn't know becomes a participant user, a known one keeps its row with
    /// the directory's names. The report counts the members, the synced and the failed ones (with why).
    /// </summary>
    public sealed class LFDSParticipantSyncer : ISelfManagedService
    {
        private static readonly Lazy<LFDSParticipantSyncer> Instance = new Lazy<LFDSParticipantSyncer>(() => new LFDSParticipantSyncer());

        public static LFDSParticipantSyncer Current => Instance.Value;

        /// <summary>
        /// ResetStatus and Sync replace the report as a whole, so a reader holding the old object
        /// keeps the old run's numbers.
        /// </summary>
        public LFDSUserSyncReport Report { get; private set; } = new LFDSUserSyncReport { Status = LFDSSyncStatus.NotStarted };

        public LFDSFailedToSyncList FailedUsers { get; private set; } = new LFDSFailedToSyncList();

        private LFDSParticipantSyncer() { }

        public void ServiceStart(object[] args)
        {
            WCFServiceRegistry.LFDSParticipantsSyncer = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("LFDS participant sync service started successfully.", "Routing engine onStart evt");
        }

        public void ServiceStop()
        {
            WCFServiceRegistry.LFDSParticipantsSyncer = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("LFDS participant sync service stopped successfully.", "Routing engine onStop evt");
        }

        public void ResetStatus()
        {
            Report = new LFDSUserSyncReport { Status = LFDSSyncStatus.NotStarted };
            FailedUsers = new LFDSFailedToSyncList();
        }

        /// <summary>
        /// Changes only the status of the current report; its counts stay as they are.
        /// </summary>
        public void SetStatusInProgress()
        {
            Report.Status = LFDSSyncStatus.InProgress;
        }

        /// <summary>Null when the account signs in and the group is found, else why not.</summary>
        public FormsErrorCode? VerifyCredential(string user, string password, string groupSid)
        {
            try
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                using (Server server = Connect(context, out string database))
                {
                    // A group that is not found gives InvalidLFDSConfig, while any exception, in
                    // connecting or signing in, gives CannotLoginLFDS after its message is logged.
                    return Login(server, database, user, password).GetGroup(groupSid) == null ? FormsErrorCode.InvalidLFDSConfig : (FormsErrorCode?)null;
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogWarning(ex.Message, nameof(LFDSParticipantSyncer));
                return FormsErrorCode.CannotLoginLFDS;
            }
        }

        public void Sync(string user, string password, string groupSid)
        {
            // The new report and failure list are published before any work starts, so a reader
            // sees InProgress with zero counts at once. The counts then grow as members are
            // handled, and the published list is the same object that failures are added to.
            var report = new LFDSUserSyncReport { Status = LFDSSyncStatus.InProgress };
            var failed = new List<Tuple<string, string>>();
            Report = report;
            FailedUsers = new LFDSFailedToSyncList { FailedToSync = failed };
            try
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                using (Server server = Connect(context, out string database))
                {
                    Database directory = Login(server, database, user, password);
                    // A failure before the loop, in connecting, signing in or reading the group,
                    // goes to the outer catch: it is logged, the status becomes Incomplete and the
                    // counts stay at zero.
                    var members = directory.GetGroup(groupSid).GetMembers();
                    report.TotalParticipants = members.Count;
                    // Each member's key is its SID, used to find both the directory user and the
                    // Forms user; its value is used only in failure records.
                    foreach (var member in members)
                    {
                        try
                        {
                            var directoryUser = directory.GetUser(member.Key);
                            var formsUser = cf_users.GetSingleUserBySid(context, member.Key);
                            if (formsUser == null) // a new user has its mapping to the default tenant, as every user
                            {
                                // The user is created with the directory's name and display name
                                // as a participant.
                                formsUser = UserFactory.Current.CreateUser(context, member.Key, directoryUser.Name, directoryUser.DisplayName, null, UserType.Participant, true);
                                formsUser.cf_tenant_user_mapping.Add(new cf_tenant_user_mapping { tenant_id = new TenantRepository(context).GetDefaultTenant().tenant_id, role_id = (int)RoleId.BUILTIN_NOROLE });
                            }
                            // New and existing users alike take the directory's names. A missing
                            // display name falls back to the user name, so Name "user1" with no
                            // display name gives displayname "user1".
                            formsUser.username = directoryUser.Name;
                            formsUser.displayname = directoryUser.DisplayName ?? directoryUser.Name;
                            formsUser.lfds_sid = member.Key;
                            // Committing per member keeps earlier members saved when a later one
                            // fails.
                            context.Commit();
                            report.SuccessfullSynced++;
                        }
                        catch (Exception ex)
                        {
                            report.Failed++;
                            // The failure is listed under the member's name, or under its SID when
                            // it has no name, together with the exception message.
                            failed.Add(Tuple.Create(member.Value ?? member.Key, ex.Message));
                        }
                    }
                }
                // Finished only when no member failed; for example, 10 members with 1 failure give
                // Incomplete with 9 synced.
                report.Status = report.Failed == 0 ? LFDSSyncStatus.Finished : LFDSSyncStatus.Incomplete;
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError(ex.ToString(), nameof(LFDSParticipantSyncer));
                report.Status = LFDSSyncStatus.Incomplete;
            }
        }

        private static Server Connect(RoutingEngineAppContext context, out string database)
        {
            var options = new OptionRepository(context);
            database = options.GetLFDSDb();
            // The database name is read from the same options as the server; callers dispose the
            // returned server through their using blocks.
            return Server.Connect(options.GetLFDSServer(), false, LfdsHelper.Current.lfdsInDmz);
        }

        private static Database Login(Server server, string database, string user, string password)
        {
            Database directory = server.GetDatabaseByRealmName(database);
            // A missing LfdsServiceOrganization setting signs in with an empty organization.
            directory.LoginObnevio(ConfigurationManager.AppSettings["LfdsServiceOrganization"] ?? string.Empty, user, password);
            return directory;
        }
    }
}
