using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The system roles one user holds, and the roles in each business process, as read by CymeTixRoles.GetRoles.
    /// </summary>
    public class FormsRoles
    {
        private readonly HashSet<FormsSystemRole> _Roles;

        public FormsRoles(IEnumerable<FormsSystemRole> roles, IDictionary<int, FormsBusinessProcessRole> businessProcessRoles = null)
        {
            _Roles = new HashSet<FormsSystemRole>(roles);
            BusinessProcessRoles = new Dictionary<int, FormsBusinessProcessRole>(businessProcessRoles ?? new Dictionary<int, FormsBusinessProcessRole>());
        }

        /// <summary>
        /// The roles the user holds in each business process (by bp id); a process the user holds no role in is not listed.
        /// </summary>
        public Dictionary<int, FormsBusinessProcessRole> BusinessProcessRoles { get; private set; }

        public bool DoesHasRole(FormsSystemRole role)
        {
            return _Roles.Contains(role);
        }
    }
}
