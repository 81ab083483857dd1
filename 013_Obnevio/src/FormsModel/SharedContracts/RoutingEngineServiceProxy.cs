using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.Routing;
using System;
using System.Threading.Tasks;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the routing engine services proxy
    /// </summary>
    public class RoutingEngineServiceProxy : ServiceProxyBase<IRoutingEngineService>, IRoutingEngineServiceProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RoutingEngineServiceProxy() { }

        /// <summary>
        /// Returns <see cref="IRoutingEngineService"/> proxy
        /// </summary>
        /// <returns>an implementation of <see cref="IRoutingEngineService"/></returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        protected override IRoutingEngineService GetProxy()
        {
            try
            {
                IRoutingEngineService proxy = base.GetProxy();

                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FailedToGetProxy, "routing service");
                }

                return proxy;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.CommWithRoutingEngineFailed);
            }
        }

        /// <summary>
        /// Test connection to the routing engine.
        /// </summary>
        /// <returns>True if it can connect to the routing engine, else false.</returns>
        public bool IsRoutingEngineRunning()
        {
            try
            {
                Proxy = GetProxy();
                return true;
            }
            catch { }
            finally
            {
                CloseClientChannel();
            }
            return false;
        }

        /// <summary>
        /// Manually sync users from LFDS, ignoring the status of the users.
        /// </summary>
        /// <param name="syncUserType">Type of the sync user</param>
        public void ManualSyncUsersIgnoreStatus(SyncUserType syncUserType)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.SyncUsersIgnoreStatus(syncUserType);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Manually sync users from LFDS, checking the status of the users.
        /// </summary>
        /// <param name="syncUserType">Type of the sync user</param>
        public void ManualSyncUsersCheckStatus(SyncUserType syncUserType)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.SyncUsersCheckStatus(syncUserType);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Get the current user sync status.
        /// </summary>
        /// <returns>Returns the current sync status.</returns>
        public SyncStatus GetSyncStatus()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetSyncStatus();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Gets the user sync report.
        /// </summary>
        /// <returns>Returns the user sync report.</returns>
        public UserSyncReport GetSyncReport()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetSyncReport();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Manually sync the group users.
        /// </summary>
        /// <param name="groupSids">List of group SIDs.</param>
        public void SyncGroupMembers(string[] groupSids)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.SyncGroupMembers(groupSids);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /////////////////////// Email Approval /////////////////////
        /// <summary>
        /// Sets the email approval.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void SetEmailApproval()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.SetEmailApproval();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Tests the email approval.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns>Task.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public async Task TestEmailApproval(EmailParam param)
        {
            try
            {
                Proxy = GetProxy();
                await Proxy.TestEmailApproval(param).ConfigureAwait(false);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Tests the email notification.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="smtpClientTimeout">The SMTP client timeout.</param>
        /// <param name="destination">The destination.</param>
        /// <returns>Task.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public async Task TestEmailNotification(EmailParam param, int smtpClientTimeout, string destination)
        {
            try
            {
                Proxy = GetProxy();
                await Proxy.TestEmailNotification(param, smtpClientTimeout, destination).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.FailedToSendTestEmail, ex.Message);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Gets the lfds sync report.
        /// </summary>
        /// <returns>LFDSUserSyncReport.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public LFDSUserSyncReport GetLFDSSyncReport()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetLFDSSyncReport();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Gets the failed users.
        /// </summary>
        /// <returns>LFDSFailedToSyncList.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public LFDSFailedToSyncList GetFailedUsers()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetFailedUsers();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Manually sync LDS participants sync
        /// </summary>
        /// <param name="user">User name</param>
        /// <param name="password">Password</param>
        /// <param name="groupSid">Group SIDs</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void LFDSParticipantSync(string user, string password, string groupSid)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.LFDSParticipantSync(user, password, groupSid);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Resets the lfds participant sync status.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void LFDSResetSyncStatus()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.LFDSResetSyncStatus();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Sets the lfds participant sync status to in progress.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void LFDSSyncSetStatusInProgress()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.LFDSSyncSetStatusInProgress();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Verifies the LFDS credential.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <param name="groupSID">The group SID.</param>
        /// <returns>FormsErrorCode.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public FormsErrorCode? verifyLFDSCredential(string user, string password, string groupSID)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.verifyLFDSCredential(user, password, groupSID);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Aggregateds the email notification update configuration.
        /// </summary>
        public void AggregatedEmailNotificationUpdateConfig()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.AggregatedEmailNotificationUpdateConfig();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Resets the global profile.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void ResetGlobalProfile(int profileId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.ResetGlobalProfile(profileId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Resets the AutoRetry.
        /// </summary>
        /// <param name="bpId">The bp identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void ResetAutoRetry(int bpId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.ResetAutoRetry(bpId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Generates the static report.
        /// </summary>
        /// <param name="currentUser">The current user.</param>
        /// <param name="viewId">The view identifier.</param>
        /// <param name="subViewId">The sub view identifier.</param>
        /// <param name="srId">The sr identifier.</param>
        /// <param name="fecc">The fecc.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="scheduledEmailTaskParameters">The scheduled email task parameters.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void GenerateStaticReport(ObnevioIdentity currentUser, int viewId, int subViewId, int srId, Obnevio.Forms.Api.DataContract.ChartConfig fecc, string culture, Obnevio.Forms.CommonUtils.SharedDataContract.ScheduledEmailTaskParameters scheduledEmailTaskParameters = null)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.GenerateStaticReport(currentUser, viewId, subViewId, srId, fecc, culture, scheduledEmailTaskParameters);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Deletes the scheduled email trigger.
        /// </summary>
        /// <param name="schedulingId">The scheduling identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void DeleteScheduledEmailTrigger(int schedulingId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.DeleteScheduledEmailTrigger(schedulingId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Registers the scheduled email trigger.
        /// </summary>
        /// <param name="emailSchedulingItem">The email scheduling item.</param>
        /// <param name="emailContentItem">The email content item.</param>
        /// <param name="saveToObnevioConfiguration">The save to obnevio configuration.</param>
        /// <param name="subViewId">The sub view identifier.</param>
        /// <param name="schedulingId">The scheduling identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void RegisterScheduledEmailTrigger(ReportSchedulingParameters emailSchedulingItem, Obnevio.Forms.CommonUtils.SharedDataContract.ReportEmailParameters emailContentItem, FormsDataObjects.SaveToObnevio.STLConf saveToObnevioConfiguration, int subViewId, int schedulingId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.RegisterScheduledEmailTrigger(emailSchedulingItem, emailContentItem, saveToObnevioConfiguration, subViewId, schedulingId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Updates the scheduled email trigger sub view identifier.
        /// </summary>
        /// <param name="oldSubViewId">The old sub view identifier.</param>
        /// <param name="newSubViewId">The new sub view identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void UpdateScheduledEmailTriggerSubViewId(int oldSubViewId, int newSubViewId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.UpdateScheduledEmailTriggerSubViewId(oldSubViewId, newSubViewId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Resets the data retention timer.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void ResetDataRetentionTimer()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.ResetDataRetentionTimer();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Tests the volume access.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>FolderValidationStatus.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public Obnevio.Forms.CommonUtils.Attachments.FolderValidationStatus TestVolumeAccess(string path)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.TestVolumeAccess(path);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Enqueues the migration.
        /// </summary>
        /// <param name="bpName">Name of the bp.</param>
        /// <param name="migrationId">The migration identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void EnqueueMigration(string bpName, int migrationId)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.EnqueueMigration(bpName, migrationId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Adds the processed submission.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="waitForLater">The wait for later.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void AddProcessedSubmission(string uniqueId, bool waitForLater)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.AddProcessedSubmission(uniqueId, waitForLater);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Retrieves status break down for services in the routing engine
        /// </summary>
        /// <returns>A dictionary, where keys are service names, and values are service status </returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public System.Collections.Generic.Dictionary<string, WCFServiceStatus> GetWCFServiceStatus()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetWCFServiceStatus();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Resets the logging settings.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void ResetLoggingSettings()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.ResetLoggingSettings();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Restarts the RA tracing.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void RestartRATracing()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.RestartRATracing();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Loads the audit configuration asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public async Task LoadAuditConfigurationAsync()
        {
            try
            {
                Proxy = GetProxy();
                await Proxy.LoadAuditConfigurationAsync().ConfigureAwait(false);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Validates the audit temporary log path access.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>FolderValidationStatus.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public Obnevio.Forms.CommonUtils.Attachments.FolderValidationStatus ValidateAuditTempLogPathAccess(string path)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.ValidateAuditTempLogPathAccess(path);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Migrates the audit temporary logs.
        /// </summary>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void MigrateAuditTempLogs()
        {
            try
            {
                Proxy = GetProxy();
                Proxy.MigrateAuditTempLogs();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Creates the temporary folder.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>DirectoryInfo.</returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public System.IO.DirectoryInfo CreateTempFolder(string path)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.CreateTempFolder(path);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Deletes the temporary folder.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public void DeleteTempFolder(string path)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.DeleteTempFolder(path);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
