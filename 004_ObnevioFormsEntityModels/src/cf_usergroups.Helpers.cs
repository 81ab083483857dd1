namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_usergroups
    {
        public static List<cf_usergroups> GetActiveGroups(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_usergroups.Where(g => g.is_activated == 1).ToList();
        }

        public static List<cf_usergroups> GetGroupsById(IEntityContext appContext, List<int> groupIds)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_usergroups.Where(g => groupIds.Contains(g.group_id)).ToList();
        }

        /// <summary>
        /// The id of the group's role mapping, 0 when it has none; roleId gets the role. A business process id
        /// of -1 reads the group's mapping in the system tenant (0), another its role on that business process.
        /// </summary>
        public static int GetGroupRoleId(IEntityContext appContext, int groupId, int bpId, ref int roleId)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            if (bpId == -1)
            {
                var tenantGroup = context.cf_tenant_group_mapping.FirstOrDefault(m => m.tenant_id == 0 && m.group_id == groupId);
                if (tenantGroup == null)
                {
                    return 0;
                }
                roleId = tenantGroup.role_id;
                return tenantGroup.tenant_group_id;
            }
            var groupRole = context.cf_usergroups_in_role.FirstOrDefault(r => r.bizprocess_applied == bpId && r.group_id == groupId);
            if (groupRole == null)
            {
                return 0;
            }
            roleId = groupRole.role_id;
            return groupRole.group_role_id;
        }
    }
}
