/*
 * Describes a repository connection profile: its server, repository, credentials and an SSL flag,
 * along with the security entries, business processes and steps that refer to it.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    
    public class global_lfrepo_profiles : IAggregateRoot
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so new profiles can have related items added
        /// right away without null checks.
        /// </summary>
        public global_lfrepo_profiles()
        {
            this.global_lfrepo_profile_security = new HashSet<global_lfrepo_profile_security>();
            this.cf_business_processes = new HashSet<cf_business_processes>();
            this.cf_bp_steps = new HashSet<cf_bp_steps>();
        }
    
        public int profile_id { get; set; }
        public string name { get; set; }
        public string server { get; set; }
        public string repository { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public bool ssl { get; set; }
    
        public virtual ICollection<global_lfrepo_profile_security> global_lfrepo_profile_security { get; set; }
        public virtual ICollection<cf_business_processes> cf_business_processes { get; set; }
        public virtual ICollection<cf_bp_steps> cf_bp_steps { get; set; }
    }
}
