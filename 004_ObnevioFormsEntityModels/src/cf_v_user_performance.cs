/*
 * Holds one row of per-user task figures; isUserValid is an int rather than a bool, and
 * total_cycle_time is a double.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_user_performance
    {
        public string displayname { get; set; }
        public string sid { get; set; }
        public int isUserValid { get; set; }
        public int overdue { get; set; }
        public int total { get; set; }
        public double total_cycle_time { get; set; }
    }
}
