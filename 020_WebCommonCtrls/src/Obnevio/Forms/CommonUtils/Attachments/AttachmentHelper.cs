using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// Keeps the bytes of attachments where their storage_type says: in the attachment column of cf_bp_attachment_data
    /// (Database) or as a file in a volume (FileSystem); removes them with their records.
    /// </summary>
    public class AttachmentHelper
    {
        public static AttachmentHelper Instance { get; } = new AttachmentHelper();

        private readonly FileSystemAttachmentStorage _FileSystemStorage = new FileSystemAttachmentStorage();

        private static bool InFileSystem(cf_bp_attachment_data attachment)
        {
            return attachment.storage_type == (int)StorageType.FileSystem;
        }

        public Stream GetAttachment(cf_bp_attachment_data attachment)
        {
            return InFileSystem(attachment) ? _FileSystemStorage.GetAttachment(attachment) : RecyclableMemoryStreamHelper.Current.GetStream(attachment.attachment);
        }

        /// <summary>
        /// Stores the data where the attachment's storage type says; a file gets a new unique id if it has none.
        /// The caller saves the record.
        /// </summary>
        public void SaveAttachment(IEntityContext appContext, cf_bp_attachment_data attachment, Stream data)
        {
            if (InFileSystem(attachment))
            {
                attachment.file_unique_id = attachment.file_unique_id ?? Guid.NewGuid();
                attachment.length = _FileSystemStorage.SaveAttachment(attachment, data);
            }
            else
            {
                using (var buffer = RecyclableMemoryStreamHelper.Current.GetStream())
                {
                    data.CopyTo(buffer);
                    attachment.attachment = buffer.ToArray();
                    attachment.length = buffer.Length;
                }
            }
        }

        /// <summary>
        /// Stores the data and adds the record, which gets its id.
        /// </summary>
        public void SaveAttachmentAndAddInDB(IEntityContext appContext, cf_bp_attachment_data attachment, Stream data)
        {
            SaveAttachment(appContext, attachment, data);
            attachment.uploaded_time = DateTime.UtcNow;
            EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data.Add(attachment);
            appContext.Commit();
        }

        /// <summary>
        /// Stores the repository entry id that the save to the repository gave the attachment in its record.
        /// </summary>
        public void UpdateAttachmentLfEntryId(IEntityContext appContext, cf_bp_attachment_data attachment)
        {
            cf_bp_attachment_data stored = cf_bp_attachment_data.GetAttachmentById(appContext, attachment.attachment_id);
            if (stored != null)
            {
                stored.lf_entry_id = attachment.lf_entry_id;
                appContext.Commit();
            }
        }

        /// <summary>
        /// Deletes the attachment's file, if it has one; false when the file can't be deleted.
        /// </summary>
        public bool DeleteAttachment(cf_bp_attachment_data attachment)
        {
            return !InFileSystem(attachment) || _FileSystemStorage.DeleteAttachment(attachment);
        }

        /// <summary>
        /// Deletes the files and the records of the attachments; answers how many records went.
        /// </summary>
        public async Task<int> DeleteAttachmentsAsync(IEntityContext appContext, IEnumerable<cf_bp_attachment_data> attachments)
        {
            var list = attachments.ToList();
            list.ForEach(a => DeleteAttachment(a));
            return await DeleteDBAttachmentsByIdAsync(appContext, list.Select(a => a.attachment_id)).ConfigureAwait(false);
        }

        public Task<int> DeleteDBAttachmentsByIdAsync(IEntityContext appContext, IEnumerable<int> attachmentIds)
        {
            return EntityModelHelper.GetEntityContext(appContext).DeleteAttachmentsByIdAsync(attachmentIds);
        }

        /// <summary>
        /// Deletes the bytes of the attachments and marks them deleted; the records stay. Answers how many were marked.
        /// </summary>
        public async Task<int> SoftDeleteAttachments(IEntityContext appContext, IEnumerable<cf_bp_attachment_data> attachments)
        {
            var stored = cf_bp_attachment_data.GetAttachmentsByIdList(appContext, attachments.Select(a => a.attachment_id).ToArray());
            foreach (var attachment in stored)
            {
                DeleteAttachment(attachment);
                attachment.attachment = null;
                attachment.is_deleted = true;
            }
            await EntityModelHelper.GetEntityContext(appContext).SaveChangesAsync().ConfigureAwait(false);
            return stored.Count;
        }

        /// <summary>
        /// Removes the attachments that the submission's form no longer holds: one that data of another submission still
        /// holds is only marked as removed by this submission (deleted_on); any other goes with its bytes.
        /// The caller commits.
        /// </summary>
        public void ProcessAttachmentToBeRemovedBySubmission(IEntityContext appContext, int[] attachmentIds, cf_submissions submission)
        {
            int submissionId = submission?.submission_id ?? 0;
            var heldElsewhere = EntityModelHelper.GetEntityContext(appContext).cf_bp_data.Where(d => d.submission_id != submissionId)
                .SelectMany(d => d.cf_bp_attachment_data).Select(a => a.attachment_id).Where(id => attachmentIds.Contains(id)).ToList();
            foreach (var attachment in cf_bp_attachment_data.GetAttachmentsByIdList(appContext, attachmentIds))
            {
                if (submission != null && heldElsewhere.Contains(attachment.attachment_id))
                {
                    attachment.deleted_on = submissionId;
                }
                else
                {
                    Remove(appContext, attachment);
                }
            }
        }

        /// <summary>
        /// Removes, and saves at once, the attachments that only submissions of these main instances hold.
        /// </summary>
        public bool DeleteAttachmentForInstances(IEntityContext appContext, IEnumerable<int> instanceIds)
        {
            var ids = instanceIds.Select(id => (int?)id).ToList();
            var links = EntityModelHelper.GetEntityContext(appContext).cf_bp_data
                .SelectMany(d => d.cf_bp_attachment_data, (d, a) => new { a.attachment_id, d.cf_submissions.bp_instance_id });
            var held = links.Where(l => ids.Contains(l.bp_instance_id)).Select(l => l.attachment_id).ToList();
            var heldElsewhere = links.Where(l => held.Contains(l.attachment_id) && !ids.Contains(l.bp_instance_id)).Select(l => l.attachment_id).ToList();
            cf_bp_attachment_data.GetAttachmentsByIdList(appContext, held.Except(heldElsewhere).ToArray()).ForEach(a => Remove(appContext, a));
            appContext.Commit();
            return true;
        }

        /// <summary>
        /// Removes the attachments of the business process's submissions. The caller commits.
        /// </summary>
        public void CleanUpAttachmentForProcess(IEntityContext appContext, int bpId)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            var processIds = db.cf_bp_processes.Where(p => p.bp_id == bpId).Select(p => (int?)p.process_id).ToList();
            var ids = db.cf_bp_data.Where(d => processIds.Contains((d.cf_submissions as cf_form_submissions).process_id)
                    || processIds.Contains((d.cf_submissions as cf_data_submissions).process_id))
                .SelectMany(d => d.cf_bp_attachment_data).Select(a => a.attachment_id).Distinct().ToArray();
            cf_bp_attachment_data.GetAttachmentsByIdList(appContext, ids).ForEach(a => Remove(appContext, a));
        }

        private void Remove(IEntityContext appContext, cf_bp_attachment_data attachment)
        {
            DeleteAttachment(attachment);
            EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data.Remove(attachment);
        }
    }
}
