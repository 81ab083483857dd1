/*
 * Maps a dashboard tied to one business process by bp_id, with its users and security rows; it is
 * an aggregate root.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dashboard : IAggregateRoot
    {
        public int bp_id { get; set; }
        public virtual cf_business_processes cf_business_processes { get; set; }
        public virtual ICollection<cf_users> cf_users { get; set; }
        public virtual ICollection<dashboard_security> dashboard_security { get; set; }
        public int id { get; set; }
        public int type { get; set; }
    }
}
