/*
 * Assigns a role to a group for one business process. GetGroupRoleId returns group_role_id for the
 * row matching bizprocess_applied and group_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_usergroups_in_role
    {
        public int bizprocess_applied { get; set; }
        public int group_id { get; set; }
        public int group_role_id { get; set; }
        public int role_id { get; set; }
    }
}
