/*
 * Moves business-process attachments onto a destination file-system volume, one migration record
 * at a time, and writes progress to the migration and process rows. Migration ids enter a shared
 * queue in two ways: EnqueueMigration adds them one at a time, and ServiceStart loads the waiting
 * and in-progress ones from the database. Either path then starts Trigger on a thread-pool task.
 * Trigger drains the queue and runs DoMigration for each id, which copies each attachment through
 * Migrate, rewrites its row with a store command, commits, and then deletes the old file. The
 * static isRunning flag tells EnqueueMigration whether a new drain task is needed.
 */
using FormsModel.SharedContracts.Base;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Currently this class is not thread safe.
    /// </summary>
    public sealed class AttachmentMigration: ISelfManagedService
    {
        /// <summary>
        /// Set by Trigger while it drains the queue; EnqueueMigration starts a new drain task only
        /// when this reads false.
        /// </summary>
        private static bool isRunning;
        public static AttachmentMigration Current { get { return Instance.Value; } }
        /// <summary>
        /// The constructor is private, so this Lazy, read through Current, is the only way to get
        /// an instance.
        /// </summary>
        private static Lazy<AttachmentMigration> Instance = new Lazy<AttachmentMigration>(() =>
        {
           return new AttachmentMigration();
        });
       
        public static bool IsRunning { get { return isRunning; } }
        /// <summary>
        /// Passed to CommonUtility.Execute as the retry count for each attachment save.
        /// </summary>
        const int saveRetryTimes = 3;

        /// <summary>
        /// Holds cf_volume_migration ids that are waiting to run; EnqueueMigration and ServiceStart
        /// fill it and Trigger drains it.
        /// </summary>
        private ConcurrentQueue<int> migrationQueue;
        
        private AttachmentMigration()
        {
            migrationQueue = new ConcurrentQueue<int>();
        }

        /// <summary>
        /// Copies one attachment into destVolume as a file-system attachment and returns the result
        /// of the save; errorMessage stays empty on success. A deleted attachment is not copied and
        /// returns true.
        /// </summary>
        private bool Migrate(IEntityContext appContext, cf_bp_attachment_data attachmemt, cf_volumes destVolume, out string errorMessage)
        {
            errorMessage = "";
            if (!attachmemt.is_deleted)
            {
                // An existing file_unique_id is kept; a new Guid is made only when none is set.
                if (!attachmemt.file_unique_id.HasValue)
                {
                    attachmemt.file_unique_id = Guid.NewGuid();
                }
                // The boolean from CommonUtility.Execute becomes this method's result, and its
                // message lands in errorMessage.
                return CommonUtility.Execute(() =>
                {
                    using (var attachmentStream = AttachmentHelper.Instance.GetAttachment(attachmemt))
                    {
                        // The source stream is opened before volume_id and storage_type change, so
                        // GetAttachment still reads from the attachment's old location.
                        attachmemt.volume_id = destVolume.volume_id;
                        attachmemt.storage_type = (byte)StorageType.FileSystem;
                        AttachmentHelper.Instance.SaveAttachment(appContext, attachmemt, attachmentStream);
                    }
                },saveRetryTimes,ref errorMessage);
            }
            return true;
        }

        /// <summary>
        /// Writes the new storage fields and nulls the attachment column in one SQL command,
        /// without loading the stored content; ExecuteStoreCommand sends the {0} to {3} values as
        /// parameters.
        /// </summary>
        private void UpdateAttachmentEntryAfterMigration(IFormsEntities entity, cf_bp_attachment_data attachment) 
        {
            entity.ConvertToObjectContext().ExecuteStoreCommand("update cf_bp_attachment_data set attachment = null, "
                     + "storage_type = {0}, "
                     + "volume_id = {1}, "
                     + "file_unique_id = {2} "
                     + "where attachment_id = {3}",
                     attachment.storage_type, attachment.volume_id, attachment.file_unique_id, attachment.attachment_id);
        }
        /// <summary>
        /// Drains the queue on the calling thread; an exception from one migration is logged, and
        /// the loop then takes the next id.
        /// </summary>
        public void Trigger()
        {
            isRunning = true;
            while (migrationQueue.Count != 0)
            {
                int migrationId = -1;

                // TryDequeue returns false if another drain took the item after the Count check;
                // the loop then checks Count again.
                if (migrationQueue.TryDequeue(out migrationId))
                {
                    try
                    {
                        DoMigration(migrationId);
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(RoutingEngineAppContext.Current, ex);
                    }
                }
            }
            isRunning = false;
            // Ids that were enqueued while the flag was still set started no task of their own, so
            // a fresh drain is started for them here.
            if (migrationQueue.Count != 0 && !isRunning)
            {
                Task.Run(() =>
                {
                    Trigger();
                });
            }
        }

        /// <summary>
        /// Runs one migration in its own context. If the record is missing, nothing happens. If its
        /// process is missing or deleted, the migration is marked Complete. Otherwise both rows go
        /// InProgress, each attachment is moved and committed, and the migration ends as Complete
        /// or Failed.
        /// </summary>
        private void DoMigration(int migrationId)
        {
            using (var entities = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entities))
            {
                var formsEntity = appContext.GetPersistenceContext();
                var migrationTask = formsEntity.cf_volume_migration.FirstOrDefault(m => m.migration_id == migrationId);
                if (migrationTask != null)
                {
                    var businessProcess = formsEntity.cf_business_processes.FirstOrDefault(p => p.bp_id == migrationTask.bp_id);
                    if (businessProcess == null || businessProcess.IsDeleted)
                    {
                        FormsLoggingService.Current.LogInfo($"Attachment migration for business process {businessProcess?.name} is skipped");
                        migrationTask.status = (short)AttachmentMigrationStatus.Complete;
                        migrationTask.finish_time = DateTime.UtcNow;
                        appContext.Commit();
                        return;
                    }
                   
                    FormsLoggingService.Current.LogInfo($"Attachment migration for business process {businessProcess.name} is in progress");
                    businessProcess.attachment_migration_status = (short)AttachmentMigrationStatus.InProgress;
                    migrationTask.status = (short)AttachmentMigrationStatus.InProgress;

                    bool isMigrationSuccess = true;
                    // A migration resumed by ServiceStart in the InProgress state keeps the start
                    // time of its first run.
                    if (!migrationTask.start_time.HasValue)
                    {
                        migrationTask.start_time = DateTime.UtcNow;
                    }
                    var destVolume = cf_volumes.GetVolume(appContext, migrationTask.dest_volume_id.Value);
                    var attachmentsToBeDeleted = new List<string>(); 
                    var attachmentIds = cf_bp_attachment_data.GetAttachmentIdListByMigrationId(appContext, migrationId, migrationTask.dest_volume_id);
                    try
                    {
                        foreach (var attachmentId in attachmentIds)
                        {
                            var attachment = cf_bp_attachment_data.GetAttachmentById(appContext, attachmentId);
                            //cloning it since after saving it the attachment object point to new volume location.
                            //Still the physical file will need to be there for deletion.
                            var oldAttachment = attachment?.DeepClone();
                            if (attachment != null)
                            {
                                string errorMessage = "";
                                // The flag is overwritten on every attachment, so after the loop
                                // it holds the last result: false only if the loop stopped on a
                                // failure.
                                isMigrationSuccess = Migrate(appContext, attachment, destVolume, out errorMessage);
                                if (!isMigrationSuccess)
                                {
                                    // Attaching and reloading resets the fields Migrate changed
                                    // (file id, volume, storage type) to their database values, so
                                    // later commits do not save them.
                                    formsEntity.cf_bp_attachment_data.Attach(attachment);
                                    formsEntity.Entry(attachment).Reload();

                                    if (businessProcess != null)
                                    {
                                        businessProcess.attachment_migration_status = (short)AttachmentMigrationStatus.Failed;
                                    }

                                    migrationTask.status = (short)AttachmentMigrationStatus.Failed;
                                    FormsLoggingService.Current.LogError(errorMessage);
                                    migrationTask.error_message = errorMessage;
                                    // The break skips the per-item commit below; the commit at the
                                    // end saves the Failed status and the error message.
                                    break;
                                }

                                // Deleted attachments also reach this point, because Migrate
                                // returns true for them, so they are counted as migrated.
                                migrationTask.migrated_count++;
                                
                                UpdateAttachmentEntryAfterMigration(entities, attachment);                                       
                            }
                            // Committing after each attachment stores migrated_count and status,
                            // so completed items stay saved even if a later one fails.
                            appContext.Commit();
                            // The old file is removed only after the commit, and only when the
                            // clone shows it was stored on the file system. A failed delete is
                            // only collected and does not fail the migration.
                            if (oldAttachment != null && oldAttachment.storage_type == (byte)StorageType.FileSystem)
                            {
                                var attachmentStorage = new FileSystemAttachmentStorage();
                                if (!AttachmentHelper.Instance.DeleteAttachment(oldAttachment))
                                {
                                    attachmentsToBeDeleted.Add(attachmentStorage.GetFilePath(oldAttachment));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        isMigrationSuccess = false;
                        // An exception not handled in the loop marks both rows Failed and stores
                        // the full exception text; items committed earlier are kept.
                        migrationTask.status = (short)AttachmentMigrationStatus.Failed;
                        if (businessProcess != null)
                        {
                            businessProcess.attachment_migration_status = (short)AttachmentMigrationStatus.Failed;
                        }
                        FormsLoggingService.Current.HandleError(appContext, ex);
                        migrationTask.error_message = ex.ToString();
                    }
                    if (attachmentsToBeDeleted.Count() > 0)
                    {
                        // All paths that could not be deleted are reported together in one
                        // warning.
                        var errorMessage = "Failed to delete original file of attachments in following locations:";
                        errorMessage += Environment.NewLine + String.Join(Environment.NewLine, attachmentsToBeDeleted);
                        FormsLoggingService.Current.LogWarning(errorMessage);
                    }
                    // True when no attachment failed, including when the list of attachment ids
                    // was empty.
                    if (isMigrationSuccess)
                    {
                        FormsLoggingService.Current.LogInfo($"Attachment migration for business process {businessProcess.name} is complete");
                        if (businessProcess != null)
                        {
                            businessProcess.attachment_migration_status = (short)AttachmentMigrationStatus.Complete;
                        }
                        migrationTask.status = (short)AttachmentMigrationStatus.Complete;
                        migrationTask.finish_time = DateTime.UtcNow;
                    }
                    // Saves the final status of the migration and of the process.
                    appContext.Commit();
                }
            }
        }

        /// <summary>
        /// Queues the id and starts a drain task only when none is running; a drain that is already
        /// running picks the id up from the queue.
        /// </summary>
        public void EnqueueMigration(string bpName, int migrationId)
        {
            migrationQueue.Enqueue(migrationId);
            FormsLoggingService.Current.LogInfo($"Attachment migration for business process {bpName} is in queue");

            if (!isRunning)
            {
                Task.Run(() =>
                {
                    Trigger();
                });
            }
        }

        /// <summary>
        /// Marks the service as in service, queues every migration whose status is InProgress or
        /// Waiting, ordered by descending numeric status, and starts a drain.
        /// </summary>
        public void ServiceStart(object[] args)
        {
           using (var entities = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entities))
            {
                global::FormsModel.SharedContracts.WCFServiceRegistry.AttachmentMigration = global::FormsModel.SharedContracts.WCFServiceStatus.InService;
                FormsLoggingService.Current.LogInfo("AttachmentMigration service thread started successfully.", "Routing engine onStart evt");
                appContext.GetPersistenceContext().cf_volume_migration.Where(m => m.status == (short)AttachmentMigrationStatus.InProgress || m.status == (short)AttachmentMigrationStatus.Waiting).OrderByDescending(m => m.status).Select(m=>m.migration_id).ToList().ForEach(id=> {
                    migrationQueue.Enqueue(id);
                });
             
                Task.Run(() =>
                {
                    Trigger();
                });
            }
          
        }

        /// <summary>
        /// Only writes a log entry; the queue and any running drain are left as they are.
        /// </summary>
        public void ServiceStop()
        {
            FormsLoggingService.Current.LogInfo("AttachmentMigration service thread stopped successfully.", "Routing engine onStop evt");

        }
    }
}
