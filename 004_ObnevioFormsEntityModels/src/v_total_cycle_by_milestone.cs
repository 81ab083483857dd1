namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class v_total_cycle_by_milestone
    {
        public int canvas_order { get; set; }
        public int main_instance_count { get; set; }
        public string milestone { get; set; }
        public string milestone_deleted { get; set; }
        public string milestone_name { get; set; }
        public DateTime? total_cycle_time { get; set; }
    }
}
