using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The system roles one user holds, as read by CymeTixRoles.GetRoles.
    /// </summary>
    public class FormsRoles
    {
        private readonly HashSet<FormsSystemRole> _Roles;

        public FormsRoles(IEnumerable<FormsSystemRole> roles)
        {
            _Roles = new HashSet<FormsSystemRole>(roles);
        }

        public bool DoesHasRole(FormsSystemRole role)
        {
            return _Roles.Contains(role);
        }
    }
}
