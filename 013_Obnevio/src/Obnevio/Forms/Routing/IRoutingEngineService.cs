using Obnevio.Forms.Api.DataContract;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using FormsDataObjects.SaveToObnevio;
using global::FormsModel.SharedContracts;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Obnevio.Forms.Routing
{
    [ServiceContract]
    public interface IRoutingEngineService : IServiceContract
    {
        #region Manual Sync Methods
        [OperationContract]
        void SyncUsersIgnoreStatus(SyncUserType syncUserType);

        [OperationContract]
        void SyncUsersCheckStatus(SyncUserType syncUserType);

        [OperationContract]
        SyncStatus GetSyncStatus();

        [OperationContract]
        UserSyncReport GetSyncReport();
        #endregion

        #region GroupSyncMethod
        /// <summary>
        /// add updated user into group.
        /// </summary>
        [OperationContract]
        void SyncGroupMembers(string[] groupSid);
        #endregion

        [OperationContract]
        void SetEmailApproval();
        /// <summary>
        /// send test email approval
        /// </summary>
        /// <param name="param">a parameter object including email approval object details like host,name,password,port and address.</param>
        [OperationContract]
        Task TestEmailApproval(EmailParam param);

        /// <summary>
        /// send test email notification
        /// </summary>
        /// <param name="param">a parameter object including email notification object details like host,name,password,port and address.</param>
        [OperationContract]
        Task TestEmailNotification(EmailParam param, int smtpClientTimeout, string destination);

        #region LFDSProfileMethod
        [OperationContract]
        LFDSUserSyncReport GetLFDSSyncReport();
        [OperationContract]
        LFDSFailedToSyncList GetFailedUsers();

        [OperationContract(IsOneWay = true)]
        void LFDSParticipantSync(string user, string password, string groupSid);

        [OperationContract]
        void LFDSResetSyncStatus();

        /// <summary>
        /// Immediately changes LFDS sysnc status to In progress
        /// </summary>
        [OperationContract]
        void LFDSSyncSetStatusInProgress();
        /// <summary>
        /// Verify that the specified username and password are valid LFDS credentials on a best-effort basis. A null response does not necessarily
        /// mean the credential is valid.
        /// </summary>
        /// <param name="user">The username to verify.</param>
        /// <param name="password">The password to verify</param>
        /// <param name="groupSID">The group to try importing users from.</param>
        [OperationContract]
        FormsErrorCode? verifyLFDSCredential(string user, string password, string groupSID);
        #endregion

        /// <summary>
        /// This methods check all processes and update user selections for the aggregated email notification
        /// </summary>
        [OperationContract]
        void AggregatedEmailNotificationUpdateConfig();

        /// <summary>
        /// Immediately reset the schedule for global profiles with the matching id. This will reset the schedule even if the schedule tasks have already
        /// started. It is the responsibility of the caller to perform any checks to ensure resetting a schedule is safe.
        /// </summary>
        /// <param name="profileId">The numeric id of the profile to reset the schedule for.</param>
        [OperationContract]
        void ResetGlobalProfile(int profileId);

        /// <summary>
        /// Immediately resets the schedule for the specified process, and checks for any submission that has BP_POSITION in cf_bp_main_instances set to bpId.
        /// For each submission found they will start routing even if the submission has already tried the maximum amount of times.
        /// </summary>
        /// <param name="bpId">The numeric id of the process to reset and check for submissions.</param>
        [OperationContract]
        void ResetAutoRetry(int bpId);

        /// <summary>
        /// Process userRequestemail and scheduled email tasks and upload files with Requested User identity or email owner identity
        /// </summary>
        /// <param name="currentUser"> 
        /// current user who send request or the uid for historical report.
        /// It would be owner of scheduled email when uid equals to -1 
        /// </param>
        /// <param name="viewId">View ID</param>
        /// <param name="subViewId">Sub view ID</param>
        /// <param name="srId">Static report ID</param>
        /// <param name="fecc">Chart options</param>
        /// <param name="culture">Language culture name of current user</param>
        /// <param name="scheduledEmailTaskParameters">Task parameters if it's a scheduled email task</param>
        [OperationContract]
        void GenerateStaticReport(ObnevioIdentity currentUser, int viewId, int subViewId, int srId, ChartConfig fecc, string culture, ScheduledEmailTaskParameters scheduledEmailTaskParameters = null);

        /// <summary>
        /// Unregister the trigger for scheduled email task
        /// </summary>
        /// <param name="schedulingId">ID of the email scheudler saved in forms database</param>
        [OperationContract]
        void DeleteScheduledEmailTrigger(int schedulingId);

        /// <summary>
        /// Schedule generate email and send email task in routing engine
        /// </summary>
        /// <param name="emailSchedulingItem">Schedule of an email</param>
        /// <param name="emailContentItem">Content of an email</param>
        /// <param name="saveToObnevioConfiguration">Save to repository settings</param>
        /// <param name="subViewId">Full view ID</param>
        /// <param name="schedulingId">Schedule ID</param>
        [OperationContract]
        void RegisterScheduledEmailTrigger(ReportSchedulingParameters emailSchedulingItem, ReportEmailParameters emailContentItem, STLConf saveToObnevioConfiguration, int subViewId, int schedulingId);

        /// <summary>
        /// Update subview ID in scheduled email task list after user modify a report on GUI
        /// </summary>
        /// <param name="oldSubViewId">old subview ID</param>
        /// <param name="newSubViewId">new subview ID</param>
        [OperationContract]
        void UpdateScheduledEmailTriggerSubViewId(int oldSubViewId, int newSubViewId);

        /// <summary>
        /// This methods aims to reset the Data Retention timer
        /// </summary>
        [OperationContract]
        void ResetDataRetentionTimer();
        /// <summary>
        /// Validate whether a UNC path is accessible
        /// </summary>
        /// <param name="path">A UNC folder path</param>
        /// <returns>If there are issues with the folder, return the issue. Otherwise, return null. </returns>
        [OperationContract]
        FolderValidationStatus TestVolumeAccess(string path);

        /// <summary>
        /// This method is used to request the restart of the timer for the specified bp and migrationId.
        /// </summary>
        /// <param name="bpName"></param>
        /// <param name="migrationId"></param>
        [OperationContract]
        void EnqueueMigration(string bpName, int migrationId);

        /// <summary>
        /// Add the unique Id of the submission that has been processed and being processed in routing engine.
        /// </summary>
        /// <param name="uniqueId">unique Id of submissions</param>
        /// <param name="waitForLater">the submission is processed on another CymeTix node, so wait to see if the other can finish updating BP_STATUS before initiating routing these submissions</param>
        [OperationContract]
        void AddProcessedSubmission(string uniqueId, bool waitForLater);

        /// <summary>
        /// Get all WCF services running status in RoutingEngine / Web Console
        /// </summary>
        [OperationContract]
        Dictionary<string, WCFServiceStatus> GetWCFServiceStatus();

        /// <summary>
        /// Updates global variable RootPath for logger to the latest.
        /// </summary>
        [OperationContract]
        void ResetLoggingSettings();

        /// <summary>
        /// Stops and restarts tracing for the repository access assembly using the latest values for Log level and the log path.
        /// Also call LoggerAide.BeginRATracing to apply the latest value for SegregatedLogging.
        /// </summary>
        [OperationContract]
        void RestartRATracing();

        /// <summary>
        /// Fetch and replace CymeTix audit configuration with the latest values from the database.
        /// </summary>
        [OperationContract]
        Task LoadAuditConfigurationAsync();

        /// <summary>
        /// Validate whether the local file path configured for audit temp logs is accessible for the "Network Service" account.
        /// </summary>
        /// <param name="path">A local folder path</param>
        /// <returns>If there are issues with the folder, return the issue. Otherwise, return null. </returns>
        [OperationContract]
        FolderValidationStatus ValidateAuditTempLogPathAccess(string path);

        /// <summary>
        /// Migrate audit temp logs from the previous configured temp folder path to the latest one.
        /// </summary>
        [OperationContract]
        void MigrateAuditTempLogs();

        /// <summary>
        /// Create a temp folder in the specified path. It will also make sure all CymeTix users can read/write the temp folder.
        /// </summary>
        /// <param name="folderPath">the folder Path to test access.</param>
        /// <returns>The physical folder path in the local machine of the CymeTix Server.</returns>
        [OperationContract]
        DirectoryInfo CreateTempFolder(string folderPath);

        /// <summary>
        /// Delete the temp folder in the CymeTix server machine..
        /// </summary>
        /// <param name="folderPath">the physical folder path to delete.</param>
        [OperationContract]
        void DeleteTempFolder(string folderPath);
    }
}
