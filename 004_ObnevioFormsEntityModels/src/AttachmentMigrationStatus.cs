namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// The status of an attachment migration (cf_volume_migration.status, cf_business_processes.attachment_migration_status):
    /// New when there is none; an in-progress migration resumes before the waiting ones.
    /// </summary>
    public enum AttachmentMigrationStatus : short
    {
        New = 0,
        Waiting = 1,
        InProgress = 2,
        Complete = 3,
        Failed = 4
    }
}
