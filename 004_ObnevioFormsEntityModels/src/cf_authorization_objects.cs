/*
 * Holds an authorization object keyed by a string ID, with a description and the roles it relates
 * to.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels
{
    public class cf_authorization_objects
    {
        public cf_authorization_objects()
        {
            // Starts with an empty role set, so roles can be attached to a new object without a
            // null check.
            this.cf_roles = new HashSet<cf_roles>();
        }
    
        public string authorization_object_id { get; set; }
        public string object_description { get; set; }
    
        public virtual ICollection<cf_roles> cf_roles { get; set; }
    }
}
