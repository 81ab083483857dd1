namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_tenant_user_mapping
    {
        /// <summary>
        /// The id of the user's mapping in the tenant, 0 when the user has none; roleId gets the mapping's role.
        /// </summary>
        public static int GetTenantRolesId(IEntityContext appContext, int tenantId, int userId, ref int roleId)
        {
            var mapping = EntityModelHelper.GetEntityContext(appContext).cf_tenant_user_mapping
                .FirstOrDefault(m => m.tenant_id == tenantId && m.user_id == userId);
            if (mapping == null)
            {
                return 0;
            }
            roleId = mapping.role_id;
            return mapping.cf_tenant_user_id;
        }
    }
}
