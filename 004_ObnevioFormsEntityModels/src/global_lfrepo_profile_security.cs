/*
 * Links a user or group id to a repository profile by profile_id, records the account type, and
 * keeps a reference back to that profile.
 */
namespace Obnevio.Forms.EntityModels
{
    public class global_lfrepo_profile_security
    {
        public int id { get; set; }
        public int profile_id { get; set; }
        public int user_group_id { get; set; }
        public SecurityAccountType type { get; set; }
    
        public virtual global_lfrepo_profiles global_lfrepo_profiles { get; set; }
    }
}
