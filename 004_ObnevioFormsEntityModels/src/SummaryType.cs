/*
 * Whether a performance dashboard sums up instances or tasks.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum SummaryType
    {
        Instance,
        Task
    }
}
