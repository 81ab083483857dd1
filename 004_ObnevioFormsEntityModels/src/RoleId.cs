/*
 * Ids of the account roles (cf_roles rows that a tenant mapping gives a user or group), as the schema's seed and the
 * configuration site's install seed (DBRawData) write them: Inherit 0 (no role of its own), Creator 2, System
 * Administrator 4 (the role 010 gives the tenant's administrator), Participant 5, Basic User 6. DesignerAdmin,
 * WebWithDataAccess and Service have no seeded row: their ids follow the seeded ones.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum RoleId
    {
        BUILTIN_NOROLE = 0,
        Designer = 2,
        TenantAdmin = 4,
        Participant = 5,
        Consumer = 6,
        DesignerAdmin = 8,
        WebWithDataAccess = 9,
        Service = 10
    }
}
