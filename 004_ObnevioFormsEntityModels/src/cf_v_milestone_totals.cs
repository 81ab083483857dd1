/*
 * A milestone summary row: id and name, a total count and a cycle time held as a double.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_milestone_totals
    {
        public int id { get; set; }
        public string name { get; set; }
        public int total { get; set; }
        public double cycleTime { get; set; }
    }
}
