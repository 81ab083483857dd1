/*
 * LDAP server profile row holding stored authentication data and a password, tied to a profile by
 * profile_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_ldap_server_profiles
    {
        public string auth_data { get; set; }
        public int id { get; set; }
        public string password { get; set; }
        public int profile_id { get; set; }
    }
}
