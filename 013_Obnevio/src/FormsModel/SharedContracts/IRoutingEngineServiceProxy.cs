/*
 * Declares the proxy through which callers reach the routing engine: liveness and user-sync
 * status, manual and group sync, email tests, schedule and retry resets, static and scheduled
 * email reports, data retention, volume and audit-path checks, migrations, processed-submission
 * tracking, WCF service status, and logging and audit settings.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FormsModel.SharedContracts
{
    public interface IRoutingEngineServiceProxy
    {
        bool IsRoutingEngineRunning();
        SyncStatus GetSyncStatus();
        UserSyncReport GetSyncReport();
        /// <summary>
        /// Both manual sync calls take the same sync user type; the names separate a sync that
        /// ignores the current status from one that checks it.
        /// </summary>
        void ManualSyncUsersIgnoreStatus(SyncUserType syncUserType);
        void ManualSyncUsersCheckStatus(SyncUserType syncUserType);
        void SyncGroupMembers(string[] groupSid);
        void SetEmailApproval();
        /// <summary>
        /// The two email tests return Task, so callers can await them; the notification test also
        /// takes an SMTP client timeout and a destination.
        /// </summary>
        Task TestEmailApproval(EmailParam param);
        Task TestEmailNotification(EmailParam param, int smtpClientTimeout, string destination);
        void ResetGlobalProfile(int profileId);
        void ResetAutoRetry(int bpId);
        void GenerateStaticReport(ObnevioIdentity currentUser, int viewId, int subViewId, int srId, ChartConfig fecc, string culture, ScheduledEmailTaskParameters scheduledEmailTaskParameters = null);
        void DeleteScheduledEmailTrigger(int schedulingId);
        void RegisterScheduledEmailTrigger(ReportSchedulingParameters emailSchedulingItem, ReportEmailParameters emailContentItem, FormsDataObjects.SaveToObnevio.STLConf saveToObnevioConfiguration, int subViewId, int schedulingId);
        void UpdateScheduledEmailTriggerSubViewId(int oldSubViewId, int newSubViewId);
        void ResetDataRetentionTimer();
        FolderValidationStatus TestVolumeAccess(string path);
        void EnqueueMigration(string bpName, int migrationId);
        void AddProcessedSubmission(string uniqueId, bool waitForLater);
        Dictionary<string, WCFServiceStatus> GetWCFServiceStatus();
        void ResetLoggingSettings();
        Task LoadAuditConfigurationAsync();
        FolderValidationStatus ValidateAuditTempLogPathAccess(string path);
        void MigrateAuditTempLogs();
    }
}
