namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_performance_task_summary
    {
        public string complete { get; set; }
        public string interrupte { get; set; }
        public string pending { get; set; }
        public string skipped { get; set; }
        public string terminate { get; set; }
        public double total { get; set; }
    }
}
