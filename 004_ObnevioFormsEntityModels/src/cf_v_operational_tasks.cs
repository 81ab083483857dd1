namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_operational_tasks
    {
        public string overdue { get; set; }
        public string stage { get; set; }
        public double total { get; set; }
    }
}
