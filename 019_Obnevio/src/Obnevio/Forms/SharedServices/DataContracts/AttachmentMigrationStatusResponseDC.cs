/*
 * Reports an attachment migration's progress as a serialized response, filling Status and, for
 * failed migrations, ErrorMessage from a cf_volume_migration record.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(
    Name = "attachmentMigrationStatusResponseDC",
    Namespace = "")]
    public class AttachmentMigrationStatusResponseDC
    {
        [DataMember(Name = "status")]
        public AttachmentMigrationStatus Status { get; set; }
        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }

        public void RetrieveMigrationStatus(cf_volume_migration migration)
        {
            // A migration with no record yet is reported as New, and ErrorMessage is not touched.
            if (migration == null)
            {
                this.Status = AttachmentMigrationStatus.New;
            }
            else
            {
                this.Status = (AttachmentMigrationStatus)migration.status;
                // Only Failed copies the error text; other statuses leave ErrorMessage with
                // whatever it held before.
                if (this.Status == AttachmentMigrationStatus.Failed)
                {
                    this.ErrorMessage = migration.error_message;
                }
            }
        }
    }
}
