/*
 * Holds one row pairing a user's id, email, friendly name and activation flag with a role's id and
 * name, with no behavior of its own.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_signup_user_in_role
    {
            public int RoleId { get; set; }
        public string Email { get; set; }
        public int Id { get; set; }
        public string FriendlyName { get; set; }
        public string RoleName { get; set; }
        public bool IsActivated { get; set; }
    }
}
