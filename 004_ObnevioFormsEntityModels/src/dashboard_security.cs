/*
 * Grants user_group_id, with a byte type, access to the dashboard dash_id; Remove deletes the row,
 * but the caller commits.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dashboard_security
    {
        public int dash_id { get; set; }
        public int id { get; set; }
        public byte type { get; set; }
        public int user_group_id { get; set; }
    }
}
