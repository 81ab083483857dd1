namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_usergroups : IAggregateRoot
    {
        public string friendly_name { get; set; }
        public string full_group_name { get; set; }
        public int group_id { get; set; }
        public int group_type { get; set; }
        public short is_activated { get; set; }
        public DateTime? member_sync_date { get; set; }
        public virtual ICollection<prediction_engine_security> prediction_engine_security { get; set; }
        public string sid { get; set; }
    }
}
