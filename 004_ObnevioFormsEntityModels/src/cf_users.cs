namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_users : IAggregateRoot
    {
        public virtual ICollection<cf_api_basic_auth> cf_api_basic_auth { get; set; }
        public virtual ICollection<cf_api_oauth> cf_api_oauth { get; set; }
        public virtual ICollection<cf_api_query_string_auth> cf_api_query_string_auth { get; set; }
        public virtual ICollection<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
        public virtual ICollection<cf_user_profile> cf_user_profile { get; set; }
        public virtual ICollection<cf_users_in_role> cf_users_in_role { get; set; }
        public string displayname { get; set; }
        public string email { get; set; }
        public bool is_activated { get; set; }
        public bool is_lfadmin { get; set; }
        public string lfds_sid { get; set; }
        public string pass { get; set; }
        public string password { get; set; }
        public virtual ICollection<prediction_engine_security> prediction_engine_security { get; set; }
        public virtual ICollection<round_robin_distribution> round_robin_distribution { get; set; }
        public string salt { get; set; }
        public string sid { get; set; }
        public int user_id { get; set; }
        public UserType user_type { get; set; }
        public string usern { get; set; }
        public string username { get; set; }
    }
}
