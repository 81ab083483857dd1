/*
 * A milestone history row: the milestone's id and name, with start and end times that may each be
 * null.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_milestone_history
    {
        public int milestone_id { get; set; }
        public string milestone_name { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
    }
}
