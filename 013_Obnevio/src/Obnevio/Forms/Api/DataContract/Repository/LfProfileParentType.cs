/*
 * Kinds of owner a profile can belong to: a process, a scheduled report or a static report.
 */
namespace Obnevio.Forms.Api.DataContract.Repository
{
    public enum LfProfileParentType
    {
        Process,
        ScheduledReport,
        StaticReport
    }
}
