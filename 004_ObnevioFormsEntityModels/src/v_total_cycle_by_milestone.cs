/*
 * Holds one row of per-milestone figures: canvas order, instance count, a short deleted flag and a
 * cycle time that may be null.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class v_total_cycle_by_milestone
    {
        public int milestone { get; set; }
        public int canvas_order { get; set; }
        public int main_instance_count { get; set; }
        public short milestone_deleted { get; set; }
        public string milestone_name { get; set; }
        public decimal? total_cycle_time { get; set; }
    }
}
