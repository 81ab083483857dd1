/*
 * The contract of OptionRepository (008), as its callers use it.
 */
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IOptionRepository : IEntityRepository<cf_options>
    {
        /// <summary>
        /// Get option by key
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="AddIfNull">Whether or not to set add the value, if not found</param>
        /// <param name="DefaultValue">The default value to set and return, if not found</param>
        /// <returns></returns>
        string GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null, int? tenantID = null);

        /// <summary>
        /// Get option by key with Memoization
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="AddIfNull">Whether or not to set add the value, if not found</param>
        /// <param name="DefaultValue">The default value to set and return, if not found</param>
        /// <returns></returns>
        string GetFormsOptionsMemoize(OptionKeys option, bool AddIfNull = false, string DefaultValue = null, int? tenantID = null);

        /// <summary>
        /// Set an option by key
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="value">The value</param>
        void SetFormsOptions(OptionKeys option, string value, bool commitChange = true,int? tenantID=null);

        LogPolicy GetLogPolicyThreshold();

        bool GetRATracing();

        string GetRATracingPath();

        bool GetWFServerSSL();

        bool GetFormsServerSSL();

        bool GetRedirectAllToSSL();

        bool GetNoCacheRedirectAllToSSL();

        void SetRedirectAllToSSL(bool val);

        bool GetIgnoreSSLGenPDF();

        bool GetNoCacheIgnoreSSLGenPDF();

        void SetIgnoreSSLGenPDF(bool val);

        bool GetIsLfdsSSL();

        bool GetLFDSGroupAuthAllowAll();

        DateTime GetLastSyncAccountTimeUTC();

        string GetFormsOptionsFromCache(OptionKeys option);

        bool GetWFServerSSLFromCache();

        int GetCacheRefreshInterval();

        bool IsDashboardCacheEnabled();

        int GetMinInstancesToCacheDashboard();

        void SetAttachmentCounterAndCommit(long counterValue);

        long GetAttachmentCounter();

        void SetEFormsHostName(string hostName);

        void SetEFormsUseSSL(bool useSSL);

        void SetIsLfdsSSL(bool IsLfdsSSL);

        void SetLFDSGroupAuthOption(bool groupAuthAllowAll);

        void SetLogPolicyThreshold(LogPolicy logPolicy);

        void SetRATracing(bool RATracingEnabled);

        void SetRATracingPath(string RATracingPath);

        void SetLastSyncAccountTime();

        void SetWFHost(string wfHost);

        void SetWFUseSSL(bool useSSL);

        void SetUpgradeStep(int upgradeStep);

        string GetFullFormsServerUrl();

        string GetAnswersServerURL();

        void SetAnswersServerURL(string ASURL);

        bool GetAnswersSSL();

        void SetAnswersSSL(bool SSL);

        string GetLFDSUserName();

        void SetLFDSUserName(string username);

        string GetLFDSServer();

        void SetLFDSServer(string server);

        string GetLFDSDb();

        void SetLFDSDb(string db);

        bool IsLFDSOneTimeEnabled();

        void SetLFDSOneTimeEnabled();

        bool IsLFDSMigrationAttempted();

        void SetLFDSMigrationAttempted();

        string GetLFDSAdminSid();

        void SetLFDSAdminSid(string sid);

        string GetAnonymousSessionTimeout();

        string GetInactivitySessionTimeout();

        /// <summary>
        /// This method signifies whether of not the application is in LFDS choice mode
        /// In choice mode the user can chose between DB or LFDS authentication during login
        /// </summary>
        /// <returns></returns>
        bool IsLFDSChoice();

        /// <summary>
        /// Sets the boolean value as to whether to use a prediction server
        /// </summary>
        void SetUsePredictionServer(bool usePredictionServer);

        /// <summary>
        /// Gets the boolean value as to whether to use a prediction server
        /// </summary>
        /// <returns></returns>
        string GetUsePredictionServer();

        bool ArePredictionsEnabled();

        int GetPredictionRefreshInterval();

        ///<summary>
        /// Sets the value of DateTimePrecision
        /// </summary>
        void SetDateTimePrecision(DateTimePrecision dateTimePrecision);

        /// <summary>
        /// Hold the precision value of the DateTimeRule
        /// </summary>
        DateTimePrecision GetDateTimePrecision();

        /// <summary>
        /// Hold the precision value of the monitor datetime
        /// </summary>
        DateTimePrecision GetMonitorDateTimePrecision();

        /// <summary>
        /// Remove the answers server URL
        /// </summary>
        void UnsetAnswersServerURL();

        /// <summary>
        /// Get the number of concurrent asynchronous threads that are currently allowed
        /// </summary>
        /// <returns>
        /// If DB value never stored, 50 (which is then stored). If the stored value cannot be parsed to an int, 0.
        /// Otherwise, the integer returned from DB.
        /// </returns>
        int GetAllowedAsyncThreads();

        int GetThrottleInterval();

        int GetThrottleThreshold();

        int GetThrottleMaxCount();

        bool IsEmailPriorityFollowingUsertaskPriority(int? tenantId = null);

        /// <summary>
        /// Gets the aggregate notification settings
        /// Accepts an int tenantId as optional parameter
        /// </summary>
        /// <returns></returns>
        AggregateMailNotificationConfig GetAggregateNotificationSettings(int? tenantId = null);

        /// <summary>
        /// Sets the aggregate notification settings
        /// Accepts the AggregateMailNotificationConfig as config and optional parameter tenantId
        /// </summary>
        void SetAggregateNotificationSettings(AggregateMailNotificationConfig config, int? tenantId = null);

        /// <summary>
        /// Updates the settings of an existing payment gateway.
        /// </summary>
        void SetPaymentGateway(int id, string name, string merchantId, string privateKey, string publicKey, string apiLoginKey, string transactionKey, PaymentCurrency currency, short isSandbox, short optCardCode, short optZipCode, short optFullName, short optBillingCompany, short optBillingAddress, short optBillingCity, short optBillingState, short optBillingCountry, short optBillingPhone, short optBillingFax, short optBillingEmail, short optBillingCustomerId, int? tenantId = null);

        void CreatePaymentGateway(payment_gateway newPaymentGateway, string name, PaymentGateway paymentGatewayType, string merchantId, string privateKey, string publicKey, string apiLoginKey, string transactionKey, PaymentCurrency currency, short isSandbox, short optCardCode, short optZipCode, short optFullName, short optBillingCompany, short optBillingAddress, short optBillingCity, short optBillingState, short optBillingCountry, short optBillingPhone, short optBillingFax, short optBillingEmail, short optBillingCustomerId, int? tenantId = null);

        payment_gateway GetPaymentGateway( int id , int? tenantId = null);

        IEnumerable<payment_gateway> GetPaymentGateways(int? tenantId = null);

        void DeletePaymentGateway(int id, int? tenantId = null);

        cf_templates GetTerminationNotificationTemplate();

        cf_templates GetSuspendNotificationTemplate();

        int GetProcessLoopThreshold();

        bool GetAsyncSessionStorageCache();

        string GetFormsServerTimeZone(string formsServDefTz);

        string GetFormsServerForEmail();

        bool GetAutoRetryExcludeWorkFlow();

        bool GetLogNotifErrors();

        bool validateNonReadonlyDropdown();

        /***** Retention *****/ public bool GetInstanceDataRetentionEnabled();

        int GetInstanceDataRetentionDays();

        bool GetInstanceStatsRetentionEnabled();

        int GetInstanceStatsRetentionDays();

        TimeSpan GetDataRetentionScheduledTime();

        /// <summary>
        /// Gets the end to the period which the data retention should run.
        /// </summary>
        /// <returns></returns>
        TimeSpan GetDataRetentionScheduledEndTime();

        /// <summary>
        /// Gets whether there should be an end to the time period to which the data retention should run.
        /// </summary>
        bool GetDataRetentionScheduledEndTimeEnabled();

        bool GetAttachmentRetentionEnabled();

        int GetAttachmentRetentionDays();

        int GetAttachmentRetentionLimits();

        void SetTimeoutInMinutes(int time);

        int GetTimeoutInMinutes(bool SaveDefault = false);

        int GetRemainingTimeoutInSeconds(DateTime lastActivity);

        DateTime GetSessionExpiredStampedTime(DateTime lastActivity);

        void SetTimeoutWarningInMinutes(int time);

        int GetTimeoutWarningInMinutes();

        void SetTimeoutAutoSaveDraft(bool timeOutAutoDraft);

        bool GetTimeoutAutoSaveDraft();

        int GetInstanceRetentionLimits();

        string GetUniqueDatabaseId();

        bool GetGlobalInstanceStatsRetentionLocked();

        bool GetGlobalInstanceDataRetentionLocked();

        bool GetGlobalFileRetentionLocked();

        /***** LDAP Migration *****/ public LdapMigrationStatus GetLdapMigrationStatus();

        void SetLdapMigrationStatus(LdapMigrationStatus status);

        bool GetRetainADSids();

        void SetRetainADSids(bool retainADSids);

        /***** Anonymous Draft Lockout *****/ public bool GetDraftLockoutEnabled();

        void SetDraftLockoutEnabled(bool value);

        int GetDraftMaxFailureAttempt();

        void SetDraftMaxFailureAttempt(int value);

        int GetDraftLockedInSecond();

        void SetDraftLockedInSecond(int value);

        bool GetDisableInboxExpensiveSearch();

        void SetDisableInboxExpensiveSearch(bool value);

        bool GetDisableMonitorExpensiveSearch();

        void SetDisableMonitorExpensiveSearch(bool value);

        bool GetDisableMonitorReportVariableSearch();

        /// <summary>
        /// The Forms host that email links use instead of FormsHost; empty when none is set.
        /// </summary>
        string GetFormsHostEmailOverride();

        int GetActionHistoryLimitInEmail();

        bool GetDatabaseQueryLoggingEnabled();

        int GetDatabaseQueryLoggingThreshold();

        bool GetLegacyRoutingErrorCleared();

        void SetLegacyRoutingErrorCleared(bool value);

        int GetPublicUserDownloadTimeoutInMinutes();

        bool GetPublicUserDownloadEnabled();

        bool GetFileExtensionBlockingEnabled();

        void SetFileExtensionBlockingEnabled(bool value);

        string GetFileExtensionBlockingValue();

        void SetFileExtensionBlockingValue(string value);

        string GetFileExtensionAllowingValue();

        void SetFileExtensionAllowingValue(string value);

        string GetFileExtensionBlockingList();

        string GetFileExtensionAllowingList();

        bool GetUnreferencedFileRetentionEnabled();

        int GetUnreferencedFileRetentionDays();

        int GetUnreferencedAttachmentRetentionLimits();

        int GetReferencedFileRetentionTotalLimit();

        int GetInstanceRetentionTotalLimit();

        int GetTimerThrottleMaxCount();

        int GetTimerThrottleDelayMin();

        int GetTimerThrottleDelayMax();

        int GetTimerThrottleDelayMaxFactor();

        int GetTimerThrottleTriggerLimitPerFiveSecond();

        bool GetAnonymousDraftsRetentionEnabled();

        int GetAnonymousDraftsRetentionDays();

        bool GetAuthenticatedDraftsRetentionEnabled();

        int GetAuthenticatedDraftsRetentionDays();

        int GetWorkflowCallbackThrottleMaxCount();

        int GetFileMaxSize();

        void SetFileMaxSize(int value);

        int GetSMTPClientMaxAttachmentSizePerMail();

        string GetPuppeteerExecutablePathValue();

        bool GetEnableAntiForgery();

        void SetEnableAntiForgery(bool value);

        bool GetEmailApprovalEnabled();

        EmailApprovalSetting GetEmailApprovalSetting();

        void SetFormsAuditingEnabled(bool FormsAuditingEnabled);

        bool GetFormsAuditingEnabled();

        void SetAuditTrailURL(string auditTrailURL);

        string GetAuditTrailURL();

        void SetEventTypeSettings(EventTypeSettings eventTypeSettings);

        EventTypeSettings GetEventTypeSettings(string settingStr);

        void SetAuditZeroMQConfig(string zeroMQConfig);

        string GetAuditZeroMQConfig();

        int GetSearchBoxDebounceTime();

        void SetSameSiteCookie(string sameSite);

        string GetSameSiteCookie();

        void SetXFrameOptions(string options);

        string GetSecurityXFrameOptions();

        string GetSecruityStrictTransportSecurity();

        void SetSecruityStrictTransportSecurity(string value);

        string GetSecurityContentSecurityPolicy();

        void SetSecurityContentSecurityPolicy(string value);

        string GetSecurityXXSSProtection();

        void SetSecurityXXSSProtection(string value);

        string GetSecurityXContentTypeOptions();

        void SetSecurityXContentTypeOptions(string value);
    }
}
