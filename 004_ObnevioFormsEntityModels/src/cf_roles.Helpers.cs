namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_roles
    {
        /// <summary>
        /// The name of the seeded role that administers the whole server.
        /// </summary>
        public const string SystemAdminRoleName = "System Administrator";

        public static cf_roles GetSystemAdminRole(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_roles.FirstOrDefault(r => r.role_name == SystemAdminRoleName);
        }
    }
}
