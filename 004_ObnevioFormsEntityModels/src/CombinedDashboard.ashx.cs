/*
 * Chooses whether the combined dashboard shows tasks (0) or instances (1).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum CombinedDashboardType
    {
        Task,
        Instance,
        Completed,
        MyProcesses
    }
}
