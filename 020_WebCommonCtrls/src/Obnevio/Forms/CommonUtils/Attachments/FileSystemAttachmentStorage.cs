using Obnevio.Forms.EntityModels;
using System.IO;
using System.Linq;

namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// Attachments kept as files in a volume: the file is named by the attachment's file_unique_id in the volume's folder.
    /// </summary>
    public class FileSystemAttachmentStorage
    {
        public string GetFilePath(cf_bp_attachment_data attachment)
        {
            string volumePath;
            using (var entities = new CymeTixEntities())
            {
                volumePath = entities.cf_volumes.Where(v => v.volume_id == attachment.volume_id).Select(v => v.volume_path).FirstOrDefault();
            }
            if (string.IsNullOrEmpty(volumePath) || !attachment.file_unique_id.HasValue)
            {
                throw new FileNotFoundException($"Attachment {attachment.attachment_id} has no file in volume {attachment.volume_id}.");
            }
            return Path.Combine(volumePath, attachment.file_unique_id.Value.ToString());
        }

        public Stream GetAttachment(cf_bp_attachment_data attachment)
        {
            return File.OpenRead(GetFilePath(attachment));
        }

        /// <summary>
        /// Writes the data to the attachment's file and answers its length.
        /// </summary>
        public long SaveAttachment(cf_bp_attachment_data attachment, Stream data)
        {
            string path = GetFilePath(attachment);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = File.Create(path))
            {
                data.CopyTo(file);
                return file.Length;
            }
        }

        /// <summary>
        /// Deletes the attachment's file; false when it can't be deleted.
        /// </summary>
        public bool DeleteAttachment(cf_bp_attachment_data attachment)
        {
            try
            {
                File.Delete(GetFilePath(attachment));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
