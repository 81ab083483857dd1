/*
 * Tracks the state of an audit log migration; Finished is 0, so an unset value reads as Finished.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum AuditTempLogMigrationStatus
    {
        Finished,
        Running,
        Queued,
        Terminated
    }
}
