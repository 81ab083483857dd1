/*
 * A role with an id and a name, plus its user memberships, sign-ups and tenant user mappings;
 * GetSystemAdminRole matches on role_name.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_roles
    {
        public virtual ICollection<cf_users_in_role> cf_users_in_role { get; set; }
        public virtual ICollection<cf_users_sign_up> cf_users_sign_up { get; set; }
        public int role_id { get; set; }
        public string role_name { get; set; }
            public virtual ICollection<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
    }
}
