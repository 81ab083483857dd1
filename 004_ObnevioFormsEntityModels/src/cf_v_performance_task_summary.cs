/*
 * Holds one row of integer counts named complete, pending, terminate, interrupte and skipped, plus
 * a total; nothing here computes or checks them.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_performance_task_summary
    {
        public int complete { get; set; }
        public int pending { get; set; }
        public int terminate { get; set; }
        public int interrupte { get; set; }
        public int skipped { get; set; }
        public int total { get; set; }
    }
}
