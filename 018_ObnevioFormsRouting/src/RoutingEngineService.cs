using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using FormsDataObjects.SaveToObnevio;
using FormsModel.SharedContracts;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.CommonUtils.Util;
using Obnevio.Forms.DataObjects;
using SharedServices.DataContracts;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The routing service's operations for the configuration site, the web application and the user sync console:
    /// each hands the request to the background service that does the work (user and participant sync, e-mail
    /// approval, aggregated e-mail, auto retry, static and scheduled reports, data retention, attachment migration,
    /// submission recovery), or checks and creates folders on this machine.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RoutingEngineService : IRoutingEngineService
    {
        public void SyncUsersIgnoreStatus(SyncUserType syncUserType) => UserSyncer.Current.StartSync(syncUserType, false);

        public void SyncUsersCheckStatus(SyncUserType syncUserType) => UserSyncer.Current.StartSync(syncUserType, true);

        public SyncStatus GetSyncStatus() => UserSyncer.Current.Status;

        public UserSyncReport GetSyncReport() => UserSyncer.Current.Report;

        /// <summary>The Forms database keeps no group membership: the members' user rows are brought up to date by a user sync.</summary>
        public void SyncGroupMembers(string[] groupSid) => UserSyncer.Current.StartSync(SyncUserType.Auto, false);

        public void SetEmailApproval() => EmailApproval.Current.SetEmailApproval();

        public Task TestEmailApproval(EmailParam param) => EmailApproval.Current.TestEmailApproval(param);

        public Task TestEmailNotification(EmailParam param, int smtpClientTimeout, string destination)
        {
            return Task.Run(() =>
            {
                var message = EmailParam.GetEmailMessage(EmailParam.Serialize(param));
                message.EmailRecipients = new[] { destination };
                message.EmailTitle = FormsResource.Properties.Resources.STR_TEST_EMAIL_SETTING;
                message.EmailContent = FormsResource.Properties.Resources.STR_CONFIG_EMAIL_TEST_SUCCESS;
                message.SMTPClientTimeout = smtpClientTimeout;
                EmailDeliverFactory.Current.DeliverEmailSync(null, message);
            });
        }

        public LFDSUserSyncReport GetLFDSSyncReport() => LFDSParticipantSyncer.Current.Report;

        public LFDSFailedToSyncList GetFailedUsers() => LFDSParticipantSyncer.Current.FailedUsers;

        public void LFDSParticipantSync(string user, string password, string groupSid) => LFDSParticipantSyncer.Current.Sync(user, password, groupSid);

        public void LFDSResetSyncStatus() => LFDSParticipantSyncer.Current.ResetStatus();

        public void LFDSSyncSetStatusInProgress() => LFDSParticipantSyncer.Current.SetStatusInProgress();

        public FormsErrorCode? verifyLFDSCredential(string user, string password, string groupSID) => LFDSParticipantSyncer.Current.VerifyCredential(user, password, groupSID);

        public void AggregatedEmailNotificationUpdateConfig() => AggregatedEmailNotificationService.Current.UpdateConfig();

        /// <summary>The schedules that use a global repository profile are the scheduled reports that save to the repository with it.</summary>
        public void ResetGlobalProfile(int profileId) => EmailScheduledReportTrigger.RespawnEmailTriggers(profileId);

        public void ResetAutoRetry(int bpId) => RoutingAutoRetry.Current.ResetAutoRetry(bpId);

        public void GenerateStaticReport(ObnevioIdentity currentUser, int viewId, int subViewId, int srId, ChartConfig fecc, string culture, ScheduledEmailTaskParameters scheduledEmailTaskParameters = null)
        {
            StaticReportGenerator.Enqueue(new SrGenerationTask
            {
                currentUser = currentUser,
                viewId = viewId,
                subViewId = subViewId,
                srId = srId,
                fecc = fecc,
                culture = culture,
                scheduledEmailTaskParameters = scheduledEmailTaskParameters
            });
        }

        public void DeleteScheduledEmailTrigger(int schedulingId) => EmailScheduledReportTrigger.RemoveScheduledEmailTrigger(schedulingId);

        public void RegisterScheduledEmailTrigger(ReportSchedulingParameters emailSchedulingItem, ReportEmailParameters emailContentItem, STLConf saveToObnevioConfiguration, int subViewId, int schedulingId)
        {
            EmailScheduledReportTrigger.RegisterScheduledEmailTrigger(emailSchedulingItem, emailContentItem, saveToObnevioConfiguration, subViewId, schedulingId);
        }

        public void UpdateScheduledEmailTriggerSubViewId(int oldSubViewId, int newSubViewId) => EmailScheduledReportTrigger.UpdateScheduledEmailTriggerSubViewId(oldSubViewId, newSubViewId);

        public void ResetDataRetentionTimer() => DataRetentionService.Current.ResetTimer();

        /// <summary>
        /// None when the path is a full path of an existing folder in which this service can create and delete a file;
        /// else NotFullPath, FolderNotExist or NotAllowed.
        /// </summary>
        public FolderValidationStatus TestVolumeAccess(string path)
        {
            if (!FileHelper.CheckFolderAbsolute(path))
            {
                return FolderValidationStatus.NotFullPath;
            }
            if (!FileHelper.CheckFolderExist(path))
            {
                return FolderValidationStatus.FolderNotExist;
            }
            try
            {
                FileHelper.CheckFolderPermission(path, true);
                return FolderValidationStatus.None;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                return FolderValidationStatus.NotAllowed;
            }
        }

        public void EnqueueMigration(string bpName, int migrationId) => AttachmentMigration.Current.EnqueueMigration(bpName, migrationId);

        public void AddProcessedSubmission(string uniqueId, bool waitForLater) => SubmissionRecovery.Current.AddToRoutingProcessedSubmissions(uniqueId, waitForLater);

        public Dictionary<string, WCFServiceStatus> GetWCFServiceStatus() => new LicensingServiceLib.LicensingService().GetWCFServiceStatus();

        /// <summary>Reads the log configuration again (NLog's targets and their folders).</summary>
        public void ResetLoggingSettings()
        {
            NLog.LogManager.Configuration = NLog.LogManager.Configuration?.Reload();
        }

        public void RestartRATracing()
        {
            RepositoryTracingService.StopTrace();
            RepositoryTracingService.StartTrace();
        }

        /// <summary>The audit switch (option IsFormsAuditingEnabled) is read from the database at each event: nothing is kept to reload.</summary>
        public Task LoadAuditConfigurationAsync() => Task.CompletedTask;

        public FolderValidationStatus ValidateAuditTempLogPathAccess(string path) => TestVolumeAccess(path);

        /// <summary>Audit events go to the Forms log (see FormsAuditingService): no temp log folder holds any to move.</summary>
        public void MigrateAuditTempLogs()
        {
            FormsLoggingService.Current.LogInfo("No audit temp logs to migrate: audit events are written to the Forms log.", nameof(MigrateAuditTempLogs));
        }

        public DirectoryInfo CreateTempFolder(string folderPath) => Directory.CreateDirectory(folderPath);

        public void DeleteTempFolder(string folderPath)
        {
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }
        }
    }
}
