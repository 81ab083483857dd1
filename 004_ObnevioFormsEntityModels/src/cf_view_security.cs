/*
 * Links a view, by view_id, to a user_group_id with a byte type; DeleteDataInDb removes all of a
 * view's rows.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_view_security
    {
        public byte type { get; set; }
        public int user_group_id { get; set; }
        public int view_id { get; set; }
    }
}
