/*
 * Runs a once-a-day maintenance pass that purges finished process instances, soft-deletes
 * attachments of old finished submissions, removes attachments no data row points to, and deletes
 * old anonymous and authenticated drafts. A one-shot timer calls DataRetention, which reloads the
 * options and runs DoDataRetention only when it fires within a minute of the scheduled UTC time.
 * It then re-arms the timer for the next trigger. Instance fields carry the limits, the per-run
 * counters and an optional end time, which every batch loop checks before each batch. Work is done
 * in batches on fresh contexts, and a batch size is halved after a failure, up to five times.
 */
using FormsModel.SharedContracts.Base;
using EntityModels = Obnevio.Forms.EntityModels;
using DataContracts = Obnevio.Forms.SharedServices.DataContracts;
using SharedServices = Obnevio.Forms.SharedServices;
using CommonUtils = Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Routing
{
    using Forms.CommonUtils;
    using global::Forms.Persistence.EntityFramework.Repositories;
    using global::Forms.Persistence.EntityFramework.Repositories.Variables;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Obnevio.Forms.CommonUtils.Attachments;
    using Obnevio.Forms.EntityModels;
    using EntityModels.QueryObjects;
    using Obnevio.Forms.SharedServices.DataContracts;
    using System.Linq.Expressions;
    using System.Data.SqlClient;

    /// <summary>
    /// Data retention and maintenance timer
    /// </summary>
    public sealed class DataRetentionService : ISelfManagedService
    {
        /// <summary>
        /// Lazily created single instance, reached only through Current because the constructor is
        /// private.
        /// </summary>
        private static readonly Lazy<DataRetentionService> Instance = new Lazy<DataRetentionService>(() => { return new DataRetentionService(); });
        /// <summary>
        /// When global clearing runs and the whole main-instance table holds at most this many
        /// rows, DoInstanceClearing loads every matching instance id in one query instead of paging
        /// process by process.
        /// </summary>
        private static readonly int LARGE_INSTANCE_LIMIT = 100000;
        /// <summary>
        /// One-shot timer (period -1). Nothing fires again unless DataRetention, ResetTimer or
        /// ServiceStart arms it.
        /// </summary>
        private Timer timer;
        private AutoResetEvent timerEventSignal;
        /// <summary>
        /// Next UTC trigger: today's date plus scheduledTime, moved forward one day at a time until
        /// it lies in the future.
        /// </summary>
        private DateTime nextTriggerredTime;
        private TimeSpan scheduledTime;

        /// <summary>
        /// End time of day from the options. It is turned into stoppedDatetime only for a run that
        /// actually starts.
        /// </summary>
        private TimeSpan stoppedTime;
        /// <summary>
        /// Absolute UTC cutoff for the current run, or null when no end time is enabled. Each batch
        /// loop compares UtcNow with it before starting a batch and stops once it has passed,
        /// leaving the rest for a later run.
        /// </summary>
        private DateTime? stoppedDatetime;

        /// <summary>
        /// Starting page size for the bp_data query in DoAttachementClearing. A local copy is
        /// halved there after failures, but this field keeps its value.
        /// </summary>
        private int referencedFileRetentionLimit; //number of file for each round
        /// <summary>
        /// Compared against fileHasBeenDeleted, which is shared by the global and the per-variable
        /// attachment passes, so both passes draw on one quota.
        /// </summary>
        private int referencedFileRetentionTotalLimit; //total limit number of files for each run
        /// <summary>
        /// Used as the buffer size when collecting instance ids per process, and as the starting
        /// delete batch size. Only a local copy is halved on failures.
        /// </summary>
        private int instRetentionLimit;//number of instance for each round
        private int instRetentionTotalLimit;//total limit number of instances for each run

        /// <summary>
        /// Value of TOP in GetUnreferencedFileQuery, so one run removes at most this many
        /// unreferenced attachments.
        /// </summary>
        private int unreferencedFileRetiontionLimit;

        /// <summary>
        /// Per-run counters, reset at the start of every DataRetention call. The file counter adds
        /// soft-deleted counts; the instance counter adds the sizes of successful instance batches.
        /// </summary>
        private int fileHasBeenDeleted;
        private int instanceHasBeenDeleted;

        private readonly int MaxAttachmentsToDeleteOneTime = 1000; // Max number of attachments to delete one time.

        private readonly int MaxDraftsToDeleteOneTime = 1000; // Max number of drafts to delete one time.

        /// <summary>
        /// Placeholders: {0} is the dataset attribute id, {1} the page size and {2} the last
        /// bp_data_id already seen. Rows come in ascending id order, so keyset paging moves forward
        /// from the previous page's last id. A bp_data row with several live attachments can appear
        /// more than once.
        /// </summary>
        private string GetAttachmentNotDeleted = @"select top {1} DT.bp_data_id as 'id' from dbo.cf_bp_data DT inner join dbo.cf_bp_data_attachment_mapping MP on MP.bp_data_id = DT.bp_data_id inner join dbo.cf_bp_attachment_data AD on AD.attachment_id = MP.attachment_id where attribute_id = {0} and AD.is_deleted = 0 and DT.bp_data_id > {2} order by id";

        /// <summary>
        /// Placeholders: {0} is the row cap and {1} the cutoff as an ISO 8601 string. It selects
        /// attachments uploaded before the cutoff that have no row in the mapping table.
        /// </summary>
        private string GetUnreferencedFileQuery = @"select top({0}) attachment_id, file_name, storage_type, file_unique_id, volume_id from dbo.cf_bp_attachment_data where uploaded_time < '{1}' and attachment_id not in (select distinct attachment_id from cf_bp_data_attachment_mapping)";

        private string GetAttachmentByBPDataIdQuery = @"select cbad.attachment_id, cbad.file_name, cbad.storage_type, cbad.file_unique_id, cbad.volume_id 
            from dbo.cf_bp_attachment_data cbad 
            inner join cf_bp_data_attachment_mapping cbdam
            on cbad.attachment_id = cbdam.attachment_id 
            inner join @bpDataIds AS bdi 
            on cbdam.bp_data_id = bdi.id 
            where cbad.is_deleted = 0";

        // Anonymous drafts have a password set in the drafts. Both the save draft and the save action represent a draft submission.
        private string GetAnoymousDraftsQuery = @"SELECT cs.submission_id
            FROM [dbo].[cf_submissions] cs
            inner join [dbo].[cf_form_submissions] fs
            on cs.submission_id = fs.submission_id
            where fs.draft_pwd is not null and (cs.action = '{0}' or cs.action = '{1}')
            and date_created < DATEADD(day, {2}, GETUTCDATE())";

        // Authenticated drafts have no drafts password, so they are matched by a null password.
        private string GetAuthenticatedDraftsQuery = @"SELECT cs.submission_id
            FROM [dbo].[cf_submissions] cs
            inner join [dbo].[cf_form_submissions] fs
            on cs.submission_id = fs.submission_id
            where fs.draft_pwd is null and cs.status = '{0}'
            and date_created < DATEADD(day, {1}, GETUTCDATE())";

        private string GetAttachmentsBySubIdQuery = @"(SELECT cbad.attachment_id, cbad.file_name, cbad.storage_type, cbad.file_unique_id, cbad.volume_id
            FROM dbo.cf_bp_attachment_data cbad
            inner join dbo.cf_bp_data_attachment_mapping cbadm
            on cbad.attachment_id = cbadm.attachment_id
            inner join dbo.cf_bp_data cbd
            on cbadm.bp_data_id = cbd.bp_data_id
            inner join @subToDelete std
            on cbd.submission_id = std.id
            where cbad.attachment_id in (
				select cbadm2.attachment_id from dbo.cf_bp_data_attachment_mapping cbadm2
				group by cbadm2.attachment_id
				having count(*) = 1
			))
          Union
          (SELECT cbad.attachment_id, cbad.file_name, cbad.storage_type, cbad.file_unique_id, cbad.volume_id
          FROM dbo.cf_bp_attachment_data cbad
          inner join @subToDelete std
          on cbad.deleted_on = std.id)";

        private DataRetentionService()
        {
        }

        /// <summary>
        /// Single shared instance. All state lives in its fields, so start, stop and the timer
        /// callback all act on the same schedule and counters.
        /// </summary>
        public static DataRetentionService Current => Instance.Value;

        /// <summary>
        /// Timer callback. It resets the counters, loads every limit and the schedule from the
        /// options, and runs DoDataRetention only when now is within one minute of today's trigger.
        /// For example, with a schedule of 02:00 and a callback at 02:00:40, the gap is about 0.67
        /// minutes, so the pass runs. Because ServiceStart fires immediately, the first call
        /// usually only computes and arms the next trigger.
        /// </summary>
        private async void DataRetention(object parameter)
        {
            fileHasBeenDeleted = 0;
            instanceHasBeenDeleted = 0;
            using (CymeTixEntities entity = new CymeTixEntities())
            using (var routingContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    using (var optionRepository = new OptionRepository(routingContext))
                    {
                        scheduledTime = optionRepository.GetDataRetentionScheduledTime();
                        stoppedTime = optionRepository.GetDataRetentionScheduledEndTime();
                        referencedFileRetentionLimit = optionRepository.GetAttachmentRetentionLimits();
                        referencedFileRetentionTotalLimit = optionRepository.GetReferencedFileRetentionTotalLimit();
                        instRetentionLimit = optionRepository.GetInstanceRetentionLimits();
                        instRetentionTotalLimit = optionRepository.GetInstanceRetentionTotalLimit();
                        unreferencedFileRetiontionLimit = optionRepository.GetUnreferencedAttachmentRetentionLimits();
                        nextTriggerredTime = DateTime.UtcNow.Date.Add(scheduledTime);

                        // Math.Abs accepts a callback that fires slightly before or slightly after
                        // the scheduled minute.
                        if (Math.Abs((DateTime.UtcNow - nextTriggerredTime).TotalMinutes) < 1)
                        {
                            if (optionRepository.GetDataRetentionScheduledEndTimeEnabled())
                            {
                                stoppedTime = optionRepository.GetDataRetentionScheduledEndTime();
                                stoppedDatetime = DateTime.UtcNow.Date.Add(stoppedTime);
                                // An end time earlier than the start time means the window crosses
                                // midnight. With a start of 22:00 and an end of 02:00,
                                // stoppedDatetime becomes tomorrow at 02:00.
                                if (stoppedTime.CompareTo(scheduledTime) < 0)
                                {
                                    stoppedDatetime = stoppedDatetime.Value.AddDays(1);
                                }
                            }
                            else
                            {
                                stoppedDatetime = null;
                            }

                            await DoDataRetention(routingContext, optionRepository).ConfigureAwait(false);
                            // After a run, today's trigger is used up, so the next target moves to
                            // the same time tomorrow.
                            nextTriggerredTime = nextTriggerredTime.AddDays(1);
                        }

                        // Catches up when the scheduled time has already passed. With a schedule
                        // of 02:00 and a callback at 09:15, today's 02:00 is in the past, so the
                        // target becomes tomorrow at 02:00.
                        while (nextTriggerredTime.CompareTo(DateTime.UtcNow) < 0)
                        {
                            nextTriggerredTime = nextTriggerredTime.AddDays(1);
                        }
                        var interval = 0;
                        try
                        {
                            // Convert.ToInt32 throws OverflowException when the milliseconds do
                            // not fit in an Int32 (about 24.8 days). The catch below then re-arms
                            // one day ahead instead.
                            interval = Convert.ToInt32((nextTriggerredTime - DateTime.UtcNow).TotalMilliseconds);
                            timer.Change(interval, -1);
                        }
                        catch (OverflowException)
                        {
                            timer.Change(Convert.ToInt32(TimeSpan.FromDays(1).TotalMilliseconds), -1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the timer is re-armed for one day later so the schedule keeps
                    // going. The null-conditional call covers a timer already cleared by
                    // ServiceStop, and an ObjectDisposedException from a disposed timer is ignored
                    // before the error is logged.
                    try
                    {
                        timer?.Change(Convert.ToInt32(TimeSpan.FromDays(1).TotalMilliseconds), -1);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    FormsLoggingService.Current.HandleError(routingContext, ex);
                }
            }
        }

        /// <summary>
        /// Runs raw SQL through the ObjectContext's ExecuteStoreQuery on its own short-lived
        /// context and maps each result row to T. DoAttachementClearing projects and lists the
        /// result right after the call.
        /// </summary>
        public static IQueryable<T> GetDataFromDB<T>(string query)
        {
            using (CymeTixEntities context = new CymeTixEntities())
            {
                return context.ConvertToObjectContext().ExecuteStoreQuery<T>(query).AsQueryable();
            }
        }

        /// <summary>
        /// Replaces the timer with one due at once. DataRetention then runs immediately and
        /// recomputes the trigger from the current options.
        /// </summary>
        public void ResetTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
            }
            timer = new Timer(DataRetention, timerEventSignal, 0, -1);
        }

        /// <summary>
        /// Creates the timer due in 0 ms, so DataRetention runs at once. It then marks the service
        /// as Running in the shared registry. A failure is logged through a context opened only for
        /// that purpose.
        /// </summary>
        public void ServiceStart(object[] args)
        {
            try
            {
                timerEventSignal = new AutoResetEvent(false);
                timer = new Timer(DataRetention, timerEventSignal, 0, -1);
                global::FormsModel.SharedContracts.WCFServiceRegistry.DataRetention = global::FormsModel.SharedContracts.WCFServiceStatus.Running;
                FormsLoggingService.Current.LogInfo("Data Retention service thread started successfully.", "Routing engine onStart evt");
            }
            catch (Exception ex)
            {
                using (CymeTixEntities context = new CymeTixEntities())
                using (var errorContext = new RoutingEngineAppContext(context))
                {
                    FormsLoggingService.Current.HandleError(errorContext, ex);
                }
            }
        }

        /// <summary>
        /// Disposes the timer and always clears both fields in finally. A later callback on its
        /// error path sees a null timer and skips re-arming.
        /// </summary>
        public void ServiceStop()
        {
            try
            {
                if (timer != null)
                {
                    timer.Dispose();
                }
            }
            catch (Exception ex)
            {
                using (CymeTixEntities context = new CymeTixEntities())
                using (var errorContext = new RoutingEngineAppContext(context))
                {
                    FormsLoggingService.Current.HandleError(errorContext, ex);
                }
            }
            finally
            {
                timer = null;
                timerEventSignal = null;
            }
        }

        /// <summary>
        /// Does nothing while an attachment migration runs. Otherwise the order is: instance purges
        /// (global settings, then process settings), attachment soft-deletes (global settings, then
        /// per-variable settings only while quota remains), unreferenced attachments, then the two
        /// kinds of drafts. It finishes by logging every count.
        /// </summary>
        private async Task DoDataRetention(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            if (AttachmentMigration.IsRunning)
            {
                FormsLoggingService.Current.LogInfo("Attachment migration is running, skip current data maintenance.");
                return;
            }
            FormsLoggingService.Current.LogInfo(FormsResource.Properties.Resources.STR_DATA_MAINTENANCE_START, "Data maintenance service");
            PurgeInstanceWithGlobalSetting(routingContext, optionRepository);
            PurgeInstanceWithProcessSetting(routingContext, optionRepository);

            await PurgeAttachmentWithGlobalSetting(routingContext, optionRepository).ConfigureAwait(false);
            // Both attachment passes add to fileHasBeenDeleted. The per-variable pass runs only if
            // the global pass left part of the total quota unused.
            if (fileHasBeenDeleted < referencedFileRetentionTotalLimit)
            {
                await PurgeAttachmentWithVariableSetting(routingContext, optionRepository).ConfigureAwait(false);
            }

            // Unlike the instance and attachment counts, these three counts are returned values
            // rather than fields.
            int unreferencedDeleted = await PurgeUnreferencedAttachment(routingContext, optionRepository).ConfigureAwait(false);
            int anonynousDraftsDeleted = await PurgeAnonymousDraftsGlobal(routingContext, optionRepository).ConfigureAwait(false);
            int authenticatedDraftsDeleted = await PurgeAuthenticatedDraftsGlobal(routingContext, optionRepository).ConfigureAwait(false);

            FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_DATA_MAINTENANCE_FINISHED, fileHasBeenDeleted, instanceHasBeenDeleted, unreferencedDeleted, anonynousDraftsDeleted, authenticatedDraftsDeleted), "Data maintenance service");
        }

        /// <summary>
        /// Runs only when anonymous-draft retention is enabled with a positive day count. The day
        /// count is negated for DATEADD, so 30 days gives DATEADD(day, -30, GETUTCDATE()), a cutoff
        /// 30 days ago. Errors are logged and swallowed, and the "finish" line is logged in finally
        /// even when the purge is disabled.
        /// </summary>
        private async Task<int> PurgeAnonymousDraftsGlobal(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            int totalRemovedCount = 0;
            try
            {
                if (optionRepository.GetAnonymousDraftsRetentionEnabled() && optionRepository.GetAnonymousDraftsRetentionDays() > 0)
                {
                    FormsLoggingService.Current.LogInfo("Start to purge anonymous drafts.");
                    var draftsRetentionDays = optionRepository.GetAnonymousDraftsRetentionDays();
                    string command = string.Format(GetAnoymousDraftsQuery, FormsResource.Properties.NoTranslate.STR_XPATH_ACTION_SAVE_DRAFT, FormsResource.Properties.NoTranslate.STR_XPATH_ACTION_SAVE, (0 - draftsRetentionDays));
                    totalRemovedCount = await DeleteDraftsData(routingContext, command).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(routingContext, ex);
                FormsLoggingService.Current.LogInfo("Error occurred when purge anonymous drafts. Please check error logs.");
            }
            finally
            {
                FormsLoggingService.Current.LogInfo("Finish purging anonymous drafts.");
            }

            return totalRemovedCount;
        }

        private async Task<int> DeleteDraftsData(RoutingEngineAppContext routingContext, string command)
        {
            int totalRemovedCount = 0;
            IEnumerable<int> draftsToRemove = await routingContext.GetPersistenceContext().GetTypedDataFromDBAsync<int>(command).ConfigureAwait(false);
            // Materialising the ids means the Count, Take and Skip calls below work on the loaded
            // list instead of re-running the SQL.
            IEnumerable<int> toDeleteDraftIds = draftsToRemove.ToList();

            while (toDeleteDraftIds.Count() > 0)
            {
                // The end-time check happens only between batches, so a started batch always
                // finishes. Ids left unprocessed are selected again by the next run's query.
                if (stoppedDatetime != null)
                {
                    if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                    {
                        break;
                    }
                }

                // Take and Skip are deferred over the materialised list. With 2500 ids the batches
                // are 1000, 1000 and 500, and the loop ends when Skip leaves nothing.
                var draftIdsOneTime = toDeleteDraftIds.Take(MaxDraftsToDeleteOneTime);
                toDeleteDraftIds = toDeleteDraftIds.Skip(MaxDraftsToDeleteOneTime);

                SqlParameter arrayParameter = routingContext.GetPersistenceContext().CreateIdTableParameter("@subToDelete", draftIdsOneTime);

                var attList = (await routingContext.GetPersistenceContext().GetTypedDataFromDBAsync<AttachmentRetentionInfo>(GetAttachmentsBySubIdQuery, arrayParameter).ConfigureAwait(false))
                    .Select(item => new cf_bp_attachment_data()
                    {
                        attachment_id = item.attachment_id,
                        file_name = item.file_name,
                        storage_type = item.storage_type,
                        file_unique_id = item.file_unique_id,
                        volume_id = item.volume_id
                    })
                    .ToList();

                await AttachmentHelper.Instance.DeleteAttachmentsAsync(routingContext, attList).ConfigureAwait(false);

                routingContext.GetPersistenceContext().DeleteDraftSubmissions(draftIdsOneTime);

                // Counts the ids sent for deletion, not rows confirmed deleted by
                // DeleteDraftSubmissions.
                totalRemovedCount += draftIdsOneTime.Count();

                FormsLoggingService.Current.LogInfo(string.Format("Successfully deleted {0} drafts.", draftIdsOneTime.Count()));
            }

            return totalRemovedCount;
        }

        /// <summary>
        /// Same flow as the anonymous purge with its own setting. Authenticated drafts are matched
        /// by a null draft password and a status equal to the numeric value of
        /// SubmissionStatus.Draft, converted with Convert.ToInt16.
        /// </summary>
        private async Task<int> PurgeAuthenticatedDraftsGlobal(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            int totalRemovedCount = 0;
            try
            {
                if (optionRepository.GetAuthenticatedDraftsRetentionEnabled() && optionRepository.GetAuthenticatedDraftsRetentionDays() > 0)
                {
                    FormsLoggingService.Current.LogInfo("Start to purge authenticated user drafts.");
                    var draftsRetentionDays = optionRepository.GetAuthenticatedDraftsRetentionDays();
                    string command = string.Format(GetAuthenticatedDraftsQuery, Convert.ToInt16(EntityModels.SubmissionStatus.Draft), (0 - draftsRetentionDays));
                    totalRemovedCount = await DeleteDraftsData(routingContext, command).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(routingContext, ex);
                FormsLoggingService.Current.LogInfo("Error occurred when purge authenticated user drafts. Please check error logs.");
            }
            finally
            {
                FormsLoggingService.Current.LogInfo("Finish purging authenticated user drafts.");
            }

            return totalRemovedCount;
        }

        /// <summary>
        /// Predicate for data rows whose submission was created before limitDate and whose main
        /// instance is Completed, Stopped, Purged or CompletedWithError. DoAttachementClearing
        /// compiles it and applies it in memory to rows already loaded.
        /// </summary>
        private Expression<Func<cf_bp_data, bool>> GetAttachmentNeedToClean(DateTime limitDate)
        {
            return Utility.And<cf_bp_data>(
                          Utility.And<cf_bp_data>(item => true, item => item.cf_submissions.date_created.CompareTo(limitDate) < 0),
                          item =>
                                 item.cf_submissions.cf_bp_main_instances.status == (int)SharedServices.ProcessStatus.Completed
                                 || item.cf_submissions.cf_bp_main_instances.status == (int)SharedServices.ProcessStatus.Stopped
                                 || item.cf_submissions.cf_bp_main_instances.status == (int)SharedServices.ProcessStatus.Purged
                                 || item.cf_submissions.cf_bp_main_instances.status == (int)SharedServices.ProcessStatus.CompletedWithError);
        }

        /// <summary>
        /// One bounded pass. It loads at most unreferencedFileRetiontionLimit unreferenced
        /// attachments older than the cutoff, then splits them by storage type. Non-volume rows are
        /// deleted by id; volume rows go to DeleteAttachmentsAsync with their full file details.
        /// The returned total is the sum of both counts.
        /// </summary>
        private async Task<int> PurgeUnreferencedAttachment(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            int totalRemovedCount = 0;

            try
            {
                if (optionRepository.GetUnreferencedFileRetentionEnabled() && optionRepository.GetUnreferencedFileRetentionDays() > 0)
                {
                    FormsLoggingService.Current.LogInfo("Start to purge unreferenced attachments.");
                    var unreferencedFileRetentionDays = optionRepository.GetUnreferencedFileRetentionDays();

                    // Negating the day count puts the cutoff in the past. For example, 7 days at a
                    // UTC time of noon on the 10th gives noon on the 3rd.
                    var limitDate = DateTime.UtcNow.AddDays(unreferencedFileRetentionDays * -1);
                    var query = string.Format(GetUnreferencedFileQuery, unreferencedFileRetiontionLimit, limitDate.ToString("O"));

                    // Retrieve Limit number of unreferenced attachments 
                    var toDeleteAttsInDb = await routingContext.GetPersistenceContext().GetTypedDataFromDBAsync<AttachmentRetentionInfo>(query).ConfigureAwait(false);
                    var toDeleteAtts = toDeleteAttsInDb.Select(item => new cf_bp_attachment_data()
                    {
                        attachment_id = item.attachment_id,
                        file_name = item.file_name,
                        storage_type = item.storage_type,
                        file_unique_id = item.file_unique_id,
                        volume_id = item.volume_id
                    })
                    .ToList();

                    // Delete from Database attachments
                    var attToDeleteInDb = toDeleteAtts.Where(item => item.storage_type != (byte)AttachmentStorageType.Volume).ToList();
                    totalRemovedCount = await DoDbUnreferencedAttClearing(routingContext, attToDeleteInDb).ConfigureAwait(false);

                    // Delete from volume attachments
                    var attToDeleteInVolumes = toDeleteAtts.Where(item => item.storage_type == (byte)AttachmentStorageType.Volume).ToList();
                    totalRemovedCount += await DoVolumeUnreferencedAttClearing(routingContext, attToDeleteInVolumes).ConfigureAwait(false);

                    FormsLoggingService.Current.LogInfo(string.Format("Finish purging unreferenced attachments. {0} attachments have been removed.", totalRemovedCount));
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(routingContext, ex);
                FormsLoggingService.Current.LogInfo("Error occurred when purge unreferenced attachments. Please check error logs.");
            }

            return totalRemovedCount;
        }

        /// <summary>
        /// Deletes database-stored attachments by id in batches of up to 1000, passing distinct ids
        /// for each batch. It returns the sum of the counts reported by AttachmentHelper. An empty
        /// input logs and returns 0 before the loop.
        /// </summary>
        private async Task<int> DoDbUnreferencedAttClearing(RoutingEngineAppContext routingContext, IEnumerable<cf_bp_attachment_data> attToDelete)
        {
            int totalRemoved = 0;
            FormsLoggingService.Current.LogInfo("Start to delete unreferenced database attachments.");
            if (attToDelete.Count() == 0)
            {
                FormsLoggingService.Current.LogInfo("No unreferenced database attachments found that need to be removed.");
                return 0;
            }

            while (attToDelete.Count() > 0)
            {
                if (stoppedDatetime != null)
                {
                    if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                    {
                        break;
                    }
                }

                IEnumerable<cf_bp_attachment_data> attOneTime = attToDelete.Take(MaxAttachmentsToDeleteOneTime);
                attToDelete = attToDelete.Skip(MaxAttachmentsToDeleteOneTime);

                int deletedCount = await AttachmentHelper.Instance.DeleteDBAttachmentsByIdAsync(routingContext, attOneTime.Select(item => item.attachment_id).Distinct()).ConfigureAwait(false);
                FormsLoggingService.Current.LogInfo(string.Format("Successfully removed {0} unreferenced database attachments.", deletedCount));
                totalRemoved += deletedCount;
            }
            FormsLoggingService.Current.LogInfo(string.Format("Finish deleting unreferenced database attachments, {0} attachments have been removed.", totalRemoved));
            return totalRemoved;
        }

        /// <summary>
        /// Same batching as the database variant, but it passes whole records, including volume_id
        /// and file_unique_id, to DeleteAttachmentsAsync, and sums the counts that call reports.
        /// </summary>
        private async Task<int> DoVolumeUnreferencedAttClearing(RoutingEngineAppContext routingContext, IEnumerable<cf_bp_attachment_data> attToDelete)
        {
            int totalRemoved = 0;
            FormsLoggingService.Current.LogInfo("Start to delete unreferenced volume attachments.");
            if (attToDelete.Count() == 0)
            {
                FormsLoggingService.Current.LogInfo("No unreferenced volume attachments found that need to be removed.");
                return 0;
            }

            while (attToDelete.Count() > 0)
            {
                if (stoppedDatetime != null)
                {
                    if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                    {
                        break;
                    }
                }

                IEnumerable<cf_bp_attachment_data> attOneTime = attToDelete.Take(MaxAttachmentsToDeleteOneTime);
                attToDelete = attToDelete.Skip(MaxAttachmentsToDeleteOneTime);

                int deletedCount = await AttachmentHelper.Instance.DeleteAttachmentsAsync(routingContext, attOneTime).ConfigureAwait(false);
                FormsLoggingService.Current.LogInfo(string.Format("Successfully removed {0} unreferenced volume attachments.", deletedCount));
                totalRemoved += deletedCount;
            }
            FormsLoggingService.Current.LogInfo(string.Format("Finish deleting unreferenced volume attachments, {0} attachments have been removed.", totalRemoved));
            return totalRemoved;
        }

        private async Task<int> DoAttSoftClearing(RoutingEngineAppContext routingContext, IEnumerable<int> bpDataIDs)
        {
            var arrayParameter = routingContext.GetPersistenceContext().CreateIdTableParameter("@bpDataIds", bpDataIDs);
            var attList = (await routingContext.GetPersistenceContext().GetTypedDataFromDBAsync<AttachmentRetentionInfo>(GetAttachmentByBPDataIdQuery, arrayParameter).ConfigureAwait(false))
                .Select(item => new cf_bp_attachment_data()
                {
                    attachment_id = item.attachment_id,
                    file_name = item.file_name,
                    storage_type = item.storage_type,
                    file_unique_id = item.file_unique_id,
                    volume_id = item.volume_id
                })
                .ToList();

            // Soft delete the physical files but keep them in database. 
            return await AttachmentHelper.Instance.SoftDeleteAttachments(routingContext, attList).ConfigureAwait(false);
        }

        /// <summary>
        /// For each qualifying dataset, pages through bp_data ids that still have live attachments,
        /// keeps the rows that pass GetAttachmentNeedToClean, and soft-deletes their attachments.
        /// It stops at the shared file quota or the end time. In global mode one cutoff comes from
        /// the global days. In variable mode each dataset's own days set its cutoff.
        /// </summary>
        private async Task DoAttachementClearing(RoutingEngineAppContext routingContext, OptionRepository optionRepository, bool globalClearing)
        {
            using (DatasetRepository datasetRepository = new DatasetRepository(routingContext))
            {
                try
                {
                    int globalClearingDays = optionRepository.GetAttachmentRetentionDays();
                    DateTime limitDate = default(DateTime);
                    IQueryable<cf_bp_dataset> ds;
                    if (globalClearing)
                    {
                        // When the global file setting is locked, every "doc" dataset follows it.
                        // Otherwise datasets with their own retention enabled are left to the
                        // per-variable pass.
                        if (optionRepository.GetGlobalFileRetentionLocked())
                        {
                            ds = datasetRepository.All.Where(v => v.attribute_type == "doc");
                        }
                        else
                        {
                            ds = datasetRepository.All.Where(v => v.attribute_type == "doc" && !v.attachment_retention_enabled);
                        }

                        limitDate = DateTime.UtcNow.AddDays(globalClearingDays * -1);
                    }
                    else
                    {
                        // Per-variable mode takes every dataset with retention enabled and a
                        // positive day count, without filtering on attribute_type.
                        ds = datasetRepository.All.Where(v => v.attachment_retention_enabled && v.attachment_retention_days > 0);
                    }

                    // Page size shared by all datasets in this call. After a failure it is halved
                    // and stays halved for the rest of the call, and limitChangeCount is never
                    // reset.
                    int internalLimitPerRound = this.referencedFileRetentionLimit;
                    int limitChangeCount = 0;

                    foreach (cf_bp_dataset dataset in ds)
                    {
                        if (this.fileHasBeenDeleted >= this.referencedFileRetentionTotalLimit)
                        {
                            break;
                        }

                        if (!globalClearing)
                        {
                            // Value is read only for datasets the query limited to a positive day
                            // count. For example, 90 days gives a cutoff 90 days before now.
                            limitDate = DateTime.UtcNow.AddDays(dataset.attachment_retention_days.Value * -1);
                        }

                        Expression<Func<cf_bp_data, bool>> where = GetAttachmentNeedToClean(limitDate);
                        List<int> bpDataIdsToRemove = new List<int>();
                        List<cf_bp_data> bpDataToRemove = new List<cf_bp_data>();
                        List<int> bpData = new List<int>();
                        // Keyset position: the last bp_data_id seen. Each query asks for ids
                        // greater than it.
                        int offset = 0;
                        do
                        {
                            // Each page uses a fresh context and connection, so entities loaded
                            // for one page are not carried into the next.
                            using (CymeTixEntities internalLFEntity = new CymeTixEntities())
                            using (var internalRoutingContext = new RoutingEngineAppContext(internalLFEntity))
                            {
                                if (stoppedDatetime != null)
                                {
                                    if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                                    {
                                        // return leaves the whole method, skipping the remaining
                                        // datasets and the final RefreshUsingStoreData.
                                        return;
                                    }
                                }

                                // With a page size of 500 and offset 0, this returns up to 500 ids
                                // in ascending order. If the last one is 8123, the next page
                                // starts after 8123.
                                bpData = GetDataFromDB<BPDataDC>(string.Format(this.GetAttachmentNotDeleted, dataset.attribute_id, internalLimitPerRound, offset))
                                    .Select(d => d.Id).ToList();
                                if (bpData.Count == 0)
                                {
                                    break;
                                }

                                // Saved so a failed soft-delete can retry the same page with a
                                // smaller size.
                                var offsetBackup = offset;
                                offset = bpData.Last();

                                // Loads only rows that have both a submission and a main instance,
                                // because the predicate reads through both navigations.
                                bpDataToRemove = internalRoutingContext.GetPersistenceContext().cf_bp_data.Where(d => bpData.Contains(d.bp_data_id) && d.cf_submissions != null && d.cf_submissions.cf_bp_main_instances != null)
                                    .ToList();
                                if (bpDataToRemove.Count == 0)
                                {
                                    // In a do-while(true), continue jumps to the condition and
                                    // moves on to the next page with the offset already advanced.
                                    // GC.Collect is skipped on that path.
                                    continue;
                                }

                                try
                                {
                                    // The predicate is compiled and run on the loaded entities,
                                    // not translated into SQL.
                                    bpDataIdsToRemove = bpDataToRemove.Where(where.Compile())
                                        .Select(d => d.bp_data_id)
                                        .ToList();
                                }
                                catch (Exception ex)
                                {
                                    FormsLoggingService.Current.HandleError(internalRoutingContext, ex);
                                    continue;
                                }

                                try
                                {
                                    FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_FILE_BATCH_DELETE_STARTED, DateTime.Now.ToString()), "Data Maintenance");

                                    var result = await this.DoAttSoftClearing(internalRoutingContext, bpDataIdsToRemove).ConfigureAwait(false);

                                    FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_FILE_BATCH_DELETE_FINISHED, DateTime.Now.ToString()), "Data Maintenance");
                                    fileHasBeenDeleted += result;

                                    if (fileHasBeenDeleted >= referencedFileRetentionTotalLimit)
                                    {
                                        // Leaving the page loop here also ends the dataset loop,
                                        // because the quota check at the top of the foreach then
                                        // fails.
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Halves the page size and rewinds the offset to retry the
                                    // same page. With a size of 1000, retries use 500, 250, 125,
                                    // 62 and 31; a sixth failure rethrows to the outer catch,
                                    // which logs it and ends every remaining dataset.
                                    limitChangeCount += 1;
                                    if (limitChangeCount <= 5)
                                    {
                                        internalLimitPerRound = internalLimitPerRound / 2;
                                        FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_FILE_BATCH_LIMIT_CHANGED, internalLimitPerRound), "Data Maintenance");
                                        offset = offsetBackup;   //need to retry with this condition
                                    }
                                    else
                                    {
                                        throw ex;
                                    }
                                }
                                finally
                                {
                                    // The connection of the per-page context is disposed even when
                                    // the soft-delete throws.
                                    internalLFEntity.ConvertToObjectContext().Connection.Dispose();
                                }
                            }
                            GC.Collect();
                        }
                        while (true);
                    }
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(routingContext, ex);
                }
            }
            // Reloads the outer context from the store, because the per-page contexts changed rows
            // it may already track.
            routingContext.RefreshUsingStoreData();
        }

        /// <summary>
        /// Global attachment clearing runs only when it is enabled with a positive day count.
        /// </summary>
        private async Task PurgeAttachmentWithGlobalSetting(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            if (optionRepository.GetAttachmentRetentionEnabled() && optionRepository.GetAttachmentRetentionDays() > 0)
            {
                await DoAttachementClearing(routingContext, optionRepository, true).ConfigureAwait(false);
            }
        }

        private async Task PurgeAttachmentWithVariableSetting(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            if (!optionRepository.GetGlobalFileRetentionLocked()) //if it's not locked, means we respect variable attachment settings, and perform clearing
            {
                await DoAttachementClearing(routingContext, optionRepository, false).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Builds the instance purge filter for a list of process ids. The data pass
        /// (keepAnalyticsData) takes only instances whose submission data is still present. The
        /// stats pass (keepSubmissionData) takes only instances whose data is already removed and
        /// whose stats are not. Both passes also require a finished status, a process id in
        /// bpIdList, and an end date before limitDate.
        /// </summary>
        private Expression<Func<cf_bp_main_instances, bool>> GetInstanceNeedToPurge(DateTime limitDate, int[] bpIdList, bool keepAnalyticsData, bool keepSubmissionData)
        {
            Expression<Func<cf_bp_main_instances, bool>> where = i => true;
            if (keepAnalyticsData)
            {
                where = Utility.And(where, i => !i.submission_data_removed);
            }
            if (keepSubmissionData)
            {
                where = Utility.And(where, i => !i.stats_removed && i.submission_data_removed);
            }

            where = Utility.And(where, i => i.status == (int)SharedServices.ProcessStatus.Completed
                    || i.status == (int)SharedServices.ProcessStatus.Stopped
                    || i.status == (int)SharedServices.ProcessStatus.Purged
                    || i.status == (int)SharedServices.ProcessStatus.CompletedWithError);

            where = Utility.And(where, i => i.cf_bp_processes.bp_id != null && bpIdList.Contains((int)i.cf_bp_processes.bp_id) && i.end_date != null && i.end_date.Value.CompareTo(limitDate) < 0);
            return where;
        }

        /// <summary>
        /// Same filter as the list overload, but for one process id. It is used by the per-process
        /// paging loop.
        /// </summary>
        private Expression<Func<cf_bp_main_instances, bool>> GetInstanceNeedToPurge(DateTime limitDate, int bpId, bool keepAnalyticsData, bool keepSubmissionData)
        {
            Expression<Func<cf_bp_main_instances, bool>> where = i => true;
            if (keepAnalyticsData)
            {
                where = Utility.And(where, i => !i.submission_data_removed);
            }
            if (keepSubmissionData)
            {
                where = Utility.And(where, i => !i.stats_removed && i.submission_data_removed);
            }

            where = Utility.And(where, i => i.status == (int)SharedServices.ProcessStatus.Completed || i.status == (int)SharedServices.ProcessStatus.Stopped ||
                i.status == (int)SharedServices.ProcessStatus.Purged || i.status == (int)SharedServices.ProcessStatus.CompletedWithError);

            where = Utility.And(where, i => i.cf_bp_processes.bp_id == bpId && i.end_date != null && i.end_date.Value.CompareTo(limitDate) < 0);
            return where;
        }

        /// <summary>
        /// Collects the ids of instances to purge into shouldDelete and deletes them in batches.
        /// For global clearing on a small table, one query collects every id at once. Otherwise
        /// each process fills a buffer of up to instRetentionLimit ids, which is flushed whenever
        /// it reaches the current batch size. A final loop drains whatever remains. The flags
        /// select a data pass (true, false) or a stats pass (false, true).
        /// </summary>
        private void DoInstanceClearing(RoutingEngineAppContext routingContext, OptionRepository optionRepository, bool keepAnalyticsData, bool keepSubmissionData, bool globalClearing)
        {
            // The instance quota is shared by all four calls in a run, so later passes may do
            // nothing.
            if (instanceHasBeenDeleted >= instRetentionTotalLimit)
            {
                return;
            }

            using (var processRepository = new BusinessProcessRepository(routingContext))
            {
                try
                {
                    int globalClearingDataDays = optionRepository.GetInstanceDataRetentionDays();
                    int globalClearingStatsDays = optionRepository.GetInstanceStatsRetentionDays();
                    DateTime limitDate = default(DateTime);

                    List<int> shouldDelete = new List<int>();
                    IQueryable<cf_business_processes> bps;
                    if (globalClearing)
                    {
                        // In the data pass, a locked global setting covers every process.
                        // Otherwise processes with their own data retention are skipped, because
                        // the process-setting pass handles them.
                        if (keepAnalyticsData)
                        {
                            if (optionRepository.GetGlobalInstanceDataRetentionLocked())
                            {
                                bps = processRepository.All;
                            }
                            else
                            {
                                bps = processRepository.All.Where(bp => !bp.instance_data_retention_enabled);
                            }

                            // All processes share one cutoff. For example, 365 data days means end
                            // dates more than 365 days before now.
                            limitDate = DateTime.UtcNow.AddDays(globalClearingDataDays * -1);
                        }
                        else
                        {
                            // Get the list of processes which need to be deleted for stats.
                            if (optionRepository.GetGlobalInstanceStatsRetentionLocked())
                            {
                                bps = processRepository.All;
                            }
                            else
                            {
                                bps = processRepository.All.Where(bp => !bp.instance_stats_retention_enabled);
                            }

                            limitDate = DateTime.UtcNow.AddDays(globalClearingStatsDays * -1);
                        }
                    }
                    else
                    {
                        // Delete instance with process setting under some situations
                        if (keepAnalyticsData)
                        {
                            // Process-setting mode picks processes with their own retention
                            // enabled and a positive day count, and sets each process's cutoff
                            // inside the loop.
                            bps = processRepository.All.Where(bp => bp.instance_data_retention_enabled && bp.instance_data_retention_days > 0);
                        }
                        else
                        {
                            bps = processRepository.All.Where(bp => bp.instance_stats_retention_enabled && bp.instance_stats_retention_days > 0);
                        }
                    }

                    // Local delete batch size. DeleteMainInstance halves it through ref, and the
                    // smaller size is kept for the rest of this call.
                    int internaInstRetentionLimit = instRetentionLimit;
                    int limitChangeCount = 0;

                    // Retrieve all matching instances at once when the total number of instances is small
                    if (globalClearing && new MainInstanceRepository(routingContext).All.Count() <= LARGE_INSTANCE_LIMIT)
                    {
                        using (CymeTixEntities internalLFEntity = new CymeTixEntities())
                        using (var internalRoutingContext = new RoutingEngineAppContext(internalLFEntity))
                        using (var instanceRepository = new MainInstanceRepository(internalRoutingContext))
                        {
                            int[] bpIdList = bps.Select(item => item.bp_id).ToArray();
                            Expression<Func<cf_bp_main_instances, bool>> where = GetInstanceNeedToPurge(limitDate, bpIdList, keepAnalyticsData, keepSubmissionData);
                            shouldDelete = instanceRepository.AllIncludingProcess.Where(where).Select(i => i.bp_instance_id).ToList();
                        }
                    }
                    else
                    {
                        foreach (var item in bps)
                        {
                            if (instanceHasBeenDeleted >= instRetentionTotalLimit)
                            {
                                break;
                            }

                            if (!globalClearing)
                            {
                                if (!keepAnalyticsData)
                                {
                                    limitDate = DateTime.UtcNow.AddDays(item.instance_stats_retention_days.Value * -1);
                                }
                                else
                                {
                                    limitDate = DateTime.UtcNow.AddDays(item.instance_data_retention_days.Value * -1);
                                }
                            }

                            Expression<Func<cf_bp_main_instances, bool>> where = GetInstanceNeedToPurge(limitDate, item.bp_id, keepAnalyticsData, keepSubmissionData);

                            List<int> instToDelete = new List<int>();
                            do
                            {
                                using (CymeTixEntities internalLFEntity = new CymeTixEntities())
                                using (var internalRoutingContext = new RoutingEngineAppContext(internalLFEntity))
                                using (var instanceRepository = new MainInstanceRepository(internalRoutingContext))
                                {
                                    if (stoppedDatetime != null)
                                    {
                                        if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                                        {
                                            return;
                                        }
                                    }

                                    // Avoid retrieving instances after updating existing instances
                                    int shouldGetInstCount = instRetentionLimit - shouldDelete.Count();
                                    if (shouldGetInstCount > 0)
                                    {
                                        instToDelete = instanceRepository.AllIncludingProcess.Where(where).Where(i => !shouldDelete.Contains(i.bp_instance_id)).Take(shouldGetInstCount).Select(i => i.bp_instance_id).ToList();
                                        shouldDelete.AddRange(instToDelete);
                                        // An empty fetch means this process has nothing more to
                                        // purge. Buffered ids carry over to the next process or to
                                        // the final drain.
                                        if (instToDelete.Count == 0)
                                        {
                                            // there is no more instance which need to be deleted
                                            break;
                                        }
                                    }
                                    // Deletes one batch at the current size. After a failed batch
                                    // nothing is removed from the buffer, so the next round skips
                                    // fetching (the buffer is already full) and retries with the
                                    // halved size.
                                    if (shouldDelete.Count() >= internaInstRetentionLimit)
                                    {
                                        List<int> instancesOneTime = shouldDelete.Take(internaInstRetentionLimit).ToList();
                                        bool isDeleted = false;
                                        try
                                        {
                                            isDeleted = DeleteMainInstance(instancesOneTime, keepAnalyticsData, keepSubmissionData, instanceRepository, ref internaInstRetentionLimit, ref limitChangeCount);
                                        }
                                        finally
                                        {
                                            internalLFEntity.ConvertToObjectContext().Connection.Dispose();
                                        }
                                        if (isDeleted)
                                        {
                                            instanceHasBeenDeleted += instancesOneTime.Count;
                                            // Successful batches are taken from the head of the
                                            // buffer, so only those ids are removed.
                                            shouldDelete = shouldDelete.Skip(instancesOneTime.Count).ToList();
                                        }
                                        if (instanceHasBeenDeleted >= instRetentionTotalLimit)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Fewer ids than one batch means this process is
                                        // exhausted. The remainder waits for the next process or
                                        // the drain loop.
                                        break;
                                    }
                                }
                                GC.Collect();
                            }
                            while (true);
                        }
                    }
                    // Deletes whatever is left, whether from the single-query path or left over
                    // from paging, at the current batch size. A failed batch stays in the list and
                    // is retried smaller, until DeleteMainInstance rethrows on the sixth failure.
                    while (shouldDelete.Count > 0)
                    {
                        using (CymeTixEntities internalLFEntity = new CymeTixEntities())
                        using (var internalRoutingContext = new RoutingEngineAppContext(internalLFEntity))
                        using (var routingInstanceRepository = new MainInstanceRepository(internalRoutingContext))
                        {
                            if (stoppedDatetime != null)
                            {
                                if (DateTime.UtcNow.CompareTo(stoppedDatetime) > 0)
                                {
                                    return;
                                }
                            }

                            List<int> instancesOneTime = shouldDelete.Take(internaInstRetentionLimit).ToList();
                            bool isDeleted = false;
                            try
                            {
                                isDeleted = DeleteMainInstance(instancesOneTime, keepAnalyticsData, keepSubmissionData, routingInstanceRepository, ref internaInstRetentionLimit, ref limitChangeCount);
                            }
                            finally
                            {
                                internalLFEntity.ConvertToObjectContext().Connection.Dispose();
                            }
                            if (isDeleted)
                            {
                                instanceHasBeenDeleted += instancesOneTime.Count;
                                shouldDelete = shouldDelete.Skip(instancesOneTime.Count).ToList();
                            }
                        }

                        GC.Collect();

                        if (instanceHasBeenDeleted >= instRetentionTotalLimit)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(routingContext, ex);
                }
                // Reloads the outer context after the inner contexts have deleted or changed
                // instance rows.
                routingContext.RefreshUsingStoreData();
            }
        }

        /// <summary>
        /// Deletes one batch and reports success. In the data pass (keepSubmissionData false),
        /// attachments of the instances are removed first on a separate context, then the instance
        /// rows. On failure it bumps the shared counter and halves the caller's batch size through
        /// ref, returning false for up to five failures. With a size of 1000 that gives 500, 250,
        /// 125, 62 and 31, and the sixth failure rethrows.
        /// </summary>
        private bool DeleteMainInstance(List<int> instancesToDelete, bool keepAnalyticsData, bool keepSubmissionData, MainInstanceRepository instanceRepository, ref int instRetentionLimit, ref int limitChangeCount)
        {
            try
            {
                FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_INSTACNE_BATCH_DELETE_STARTED, DateTime.Now.ToString()), "Data Maintenance");
                if (!keepSubmissionData)
                {
                    using (CymeTixEntities internalLFEntity = new CymeTixEntities())
                    using (var internalRoutingContext = new RoutingEngineAppContext(internalLFEntity))
                    {
                        AttachmentHelper.Instance.DeleteAttachmentForInstances(internalRoutingContext, instancesToDelete);
                    }
                }

                instanceRepository.DeleteMainInstances(instancesToDelete.ToArray(), keepAnalyticsData, keepSubmissionData);
                FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_INSTACNE_BATCH_DELETE_FINISHED, DateTime.Now.ToString()), "Data Maintenance");
                return true;
            }
            catch (Exception ex)
            {
                limitChangeCount += 1;
                if (limitChangeCount <= 5)
                {
                    instRetentionLimit = instRetentionLimit / 2;
                    FormsLoggingService.Current.LogInfo(string.Format(FormsResource.Properties.Resources.STR_INSTANCE_BATCH_LIMIT_CHANGED, instRetentionLimit), "Data Maintenance");
                }
                else
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the global data pass before the global stats pass. Each runs only when its setting
        /// is enabled with a positive day count.
        /// </summary>
        private void PurgeInstanceWithGlobalSetting(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            if (optionRepository.GetInstanceDataRetentionEnabled() && optionRepository.GetInstanceDataRetentionDays() > 0)
            {
                DoInstanceClearing(routingContext, optionRepository, true, false, true);
            }

            if (optionRepository.GetInstanceStatsRetentionEnabled() && optionRepository.GetInstanceStatsRetentionDays() > 0)
            {
                DoInstanceClearing(routingContext, optionRepository, false, true, true);
            }
        }

        /// <summary>
        /// Each per-process pass runs only when the matching global setting is unlocked. A locked
        /// global setting already covered every process in the global pass.
        /// </summary>
        private void PurgeInstanceWithProcessSetting(RoutingEngineAppContext routingContext, OptionRepository optionRepository)
        {
            if (!optionRepository.GetGlobalInstanceDataRetentionLocked())
            {
                DoInstanceClearing(routingContext, optionRepository, true, false, false);
            }
            if (!optionRepository.GetGlobalInstanceStatsRetentionLocked())
            {
                DoInstanceClearing(routingContext, optionRepository, false, true, false);
            }
        }
    }
}
