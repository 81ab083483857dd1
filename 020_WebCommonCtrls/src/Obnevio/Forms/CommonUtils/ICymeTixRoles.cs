using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The role checks of the signed-in user.
    /// </summary>
    public interface ICymeTixRoles
    {
        bool IsUserInRole(IEntityContext context, FormsBusinessProcessRole role, int businessProcessId, TenantScope scope);

        bool IsUserInRole(IEntityContext context, FormsSystemRole role, TenantScope scope);
    }
}
