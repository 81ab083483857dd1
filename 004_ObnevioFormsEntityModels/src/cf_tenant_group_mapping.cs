/*
 * Maps a group to a role within a tenant. tenant_group_id is the mapping's own id, which
 * GetGroupRoleId returns for tenant 0.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_tenant_group_mapping
    {
        public int role_id { get; set; }
        public virtual cf_roles cf_roles { get; set; }
        public int group_id { get; set; }
        public int tenant_group_id { get; set; }
        public int tenant_id { get; set; }
    }
}
