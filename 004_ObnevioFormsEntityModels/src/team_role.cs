/*
 * Maps a named role within a team with a soft-delete flag; roles and members hold collections of
 * each other, linking them both ways.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class team_role
    {
        public virtual cf_user_snapshot cf_updated_by_usersnapshot { get; set; }
        public DateTime? date_updated { get; set; }
        public string description { get; set; }
        public int id { get; set; }
        public bool is_deleted { get; set; }
        public string name { get; set; }
        public int team_id { get; set; }
        public virtual ICollection<team_member> team_member { get; set; }
    }
}
