/*
 * The kinds of dashboard a business process has; Type is the value of dashboard.type.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public sealed class DashboardType
    {
        public static readonly DashboardType PerformanceDashboard = new DashboardType(1);

        private DashboardType(int type)
        {
            this.Type = type;
        }

        public int Type { get; }
    }
}
