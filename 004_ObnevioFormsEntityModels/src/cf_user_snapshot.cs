namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_user_snapshot
    {
        public virtual cf_users cf_users { get; set; }
        public string displayname { get; set; }
        public string email { get; set; }
        public int id { get; set; }
        public UserType user_type { get; set; }
        public string sid { get; set; }
        public int? user_id { get; set; }
        public string username { get; set; }
    }
}
