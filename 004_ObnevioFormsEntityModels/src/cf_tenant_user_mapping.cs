/*
 * Maps a user to a role within a tenant. GetTenantRolesId matches a row on tenant_id and user_id,
 * returns cf_tenant_user_id and passes role_id out.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_tenant_user_mapping
    {
        public int role_id { get; set; }
        public virtual cf_roles cf_roles { get; set; }
        public int cf_tenant_user_id { get; set; }
        public int tenant_id { get; set; }
        public int user_id { get; set; }
            public virtual cf_users cf_users { get; set; }
    }
}
