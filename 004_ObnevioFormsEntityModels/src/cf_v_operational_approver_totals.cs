namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_operational_approver_totals
    {
        public int id { get; set; }
        public string name { get; set; }
        public string overdue { get; set; }
    }
}
