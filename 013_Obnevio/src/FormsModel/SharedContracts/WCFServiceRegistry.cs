using System.Linq;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the registry of the WCF services.
    /// </summary>
    public class WCFServiceRegistry
    {
        /// <summary>
        /// Instance processing status
        /// </summary>
        public static WCFServiceStatus InstanceProcessingWCF { get; set; }

        /// <summary>
        /// Routing engine status
        /// </summary>
        public static WCFServiceStatus RoutingEngineWCF { get; set; }

        /// <summary>
        /// Status of the timer class which posts timer event
        /// </summary>
        public static WCFServiceStatus TimerWCF { get; set; }

        /// <summary>
        /// Export Status
        /// </summary>
        public static WCFServiceStatus ExportWCF { get; set; }

        /// <summary>
        /// RA Tracing Status
        /// </summary>
        public static WCFServiceStatus RATracing { get; set; }

        /// <summary>
        /// Report snapshot generation.
        /// </summary>
        public static WCFServiceStatus ReportSnapshotGenerator { get; set; }

        /// <summary>
        /// LFDS participants sync status
        /// </summary>
        public static WCFServiceStatus LFDSParticipantsSyncer { get; set; }

        /// <summary>
        /// UserSyncStatus
        /// </summary>
        public static WCFServiceStatus UserSyncer { get; set; }

        /// <summary>
        /// Aggregated Email Notification
        /// </summary>
        public static WCFServiceStatus AggregatedEmailNotification { get; set; }

        /// <summary>
        /// Prediction Status
        /// </summary>
        public static WCFServiceStatus Prediction { get; set; }

        /// <summary>
        /// AttachmentMigration Status
        /// </summary>
        public static WCFServiceStatus AttachmentMigration { get; set; }

        /// <summary>
        /// CachingStatus
        /// </summary>
        public static WCFServiceStatus Caching { get; set; }

        /// <summary>
        /// DataRetentionStatus
        /// </summary>
        public static WCFServiceStatus DataRetention { get; set; }

        /// <summary>
        /// EmailApprovalStatus
        /// </summary>
        public static WCFServiceStatus EmailApproval { get; set; }

        /// <summary>
        /// SumissionRecoveryStatus
        /// </summary>
        public static WCFServiceStatus SubmissionRecovery { get; set; }

        /// <summary>
        /// TimerStatus
        /// </summary>
        public static WCFServiceStatus Timer { get; set; }

        /// <summary>
        /// RoutingEngineRepairStatus
        /// </summary>
        public static WCFServiceStatus RoutingEngineRepair { get; set; }

        /// <summary>
        /// RoutingAutoRetryStatus
        /// </summary>
        public static WCFServiceStatus RoutingAutoRetry { get; set; }

        /// <summary>
        /// EmailScheduledReports
        /// </summary>
        public static WCFServiceStatus EmailScheduledReports { get; set; }

        /// <summary>
        /// EmailScheduledReportsTrigger
        /// </summary>
        public static WCFServiceStatus EmailScheduledReportsTrigger { get; set; }

        /// <summary>
        /// AttachmentTransfer
        /// </summary>
        public static WCFServiceStatus AttachmentTransfer { get; set; }

        /// <summary>
        /// LookupStatus
        /// </summary>
        public static WCFServiceStatus Lookup { get; set; }

        /// <summary>
        /// Licensing status
        /// </summary>
        public static WCFServiceStatus LicensingWCF { get; set; }

        /// <summary>
        /// Routing engine throttler status
        /// </summary>
        public static WCFServiceStatus RoutingEngineThrottler { get; set; }
    }
}
