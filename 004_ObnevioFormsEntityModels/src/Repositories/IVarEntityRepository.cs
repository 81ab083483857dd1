/*
 * The contract of VarEntityRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IVarEntityRepository : IEntityRepository<entity>
    {
        entity GetDefaultEntity(base_entity type);

        /// <summary>
        /// This overload takes a tenant and a process besides the base_entity type; the form above
        /// takes the type alone.
        /// </summary>
        entity GetDefaultEntity(base_entity type, cf_tenants tenant, cf_bp_processes process);

        entity FindParentEntityByMemberId(int member_id);
    }
}
