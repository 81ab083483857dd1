/*
 * Lists one column shown for a user and user profile, with an integer rank.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class task_shown_columns
    {
        public string column_name { get; set; }
        public int rank { get; set; }
        public int user_id { get; set; }
        public int user_profile_id { get; set; }
    }
}
