/*
 * An approver summary row with id, name, the approver's user snapshot, a deleted flag, and onTime,
 * overdue and dueWithin24Hours counts.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_operational_approver_totals
    {
        public int id { get; set; }
        public string name { get; set; }
        public cf_user_snapshot userSnapshot { get; set; }
        public bool isDeleted { get; set; }
        public int onTime { get; set; }
        public int overdue { get; set; }
        public int dueWithin24Hours { get; set; }
    }
}
