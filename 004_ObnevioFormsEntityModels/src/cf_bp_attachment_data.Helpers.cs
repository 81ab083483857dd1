namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_bp_attachment_data
    {
        public static cf_bp_attachment_data GetAttachmentById(IEntityContext appContext, int attachmentId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data.FirstOrDefault(a => a.attachment_id == attachmentId);
        }

        public static List<cf_bp_attachment_data> GetAttachmentsByIdList(IEntityContext appContext, int[] attachmentIds)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data.Where(a => attachmentIds.Contains(a.attachment_id)).ToList();
        }

        public static List<string> GetAttachmentFileNameListById(IEntityContext appContext, int[] attachmentIds)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data.Where(a => attachmentIds.Contains(a.attachment_id)).Select(a => a.file_name).ToList();
        }

        /// <summary>
        /// The first data entry that holds the attachment.
        /// </summary>
        public static cf_bp_data GetBPDataByAttachmentId(IEntityContext appContext, int attachmentId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_data.FirstOrDefault(d => d.cf_bp_attachment_data.Any(a => a.attachment_id == attachmentId));
        }

        /// <summary>
        /// Replaces the attachment by the one of its id that the context already tracks, else attaches it
        /// as unchanged, so that linking it saves no new row.
        /// </summary>
        public static void AttachToOrGet(IEntityContext appContext, ref cf_bp_attachment_data attachment)
        {
            var set = EntityModelHelper.GetEntityContext(appContext).cf_bp_attachment_data;
            int id = attachment.attachment_id;
            var tracked = set.Local.FirstOrDefault(a => a.attachment_id == id);
            if (tracked != null)
            {
                attachment = tracked;
            }
            else
            {
                set.Attach(attachment);
            }
        }

        /// <summary>
        /// The attachments of the migration's business process that are not deleted and not yet on the destination volume.
        /// </summary>
        public static List<int> GetAttachmentIdListByMigrationId(IEntityContext appContext, int migrationId, int? destVolumeId)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            var bpId = context.cf_volume_migration.Where(m => m.migration_id == migrationId).Select(m => m.bp_id).FirstOrDefault();
            return context.cf_bp_attachment_data.Where(a => !a.is_deleted && a.volume_id != destVolumeId
                    && a.cf_bp_data.Any(d => d.cf_submissions.cf_bp_main_instances.cf_bp_processes.bp_id == bpId))
                .Select(a => a.attachment_id).OrderBy(id => id).ToList();
        }
    }
}
