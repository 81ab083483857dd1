namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_user_performance
    {
        public string displayname { get; set; }
        public string overdue { get; set; }
        public string sid { get; set; }
        public double total { get; set; }
        public DateTime? total_cycle_time { get; set; }
    }
}
