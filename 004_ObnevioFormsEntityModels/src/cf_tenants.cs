/*
 * A tenant aggregate root with a name, a description and creation details. It has navigation
 * collections to its user mappings, sign-ups, entities, payment gateways and per-tenant options.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_tenants : IAggregateRoot
    {
        public virtual ICollection<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
        public virtual ICollection<cf_users_sign_up> cf_users_sign_up { get; set; }
        public string created_by { get; set; }
        public DateTime? date_created { get; set; }
        public string description { get; set; }
        public virtual ICollection<entity> entity { get; set; }
        public string name { get; set; }
        public virtual ICollection<payment_gateway> payment_gateway { get; set; }
        /// <summary>
        /// Tenant 0 is the one whose group mappings GetGroupRoleId reads when it is given business
        /// process id -1.
        /// </summary>
        public int tenant_id { get; set; }
            public virtual ICollection<cf_options_by_tenant> cf_options_by_tenant { get; set; }
    }
}
