/*
 * The kinds of dashboard a user can keep.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum DashboardType
    {
        PerformanceDashboard,
        MyProcesses,
        Completed,
        Task
    }
}
