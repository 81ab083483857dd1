/*
 * The contract of TenantRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ITenantRepository : IDisposable
    {
        /// <summary>
        /// get tenant with given name
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>tenant if one exists; otherwise return null</returns>
        cf_tenants GetTenant(string name);

        /// <summary>
        /// get tenant with given id
        /// </summary>
        /// <param name="id">tenant id</param>
        /// <returns>tenant if one exists; otherwise return null</returns>
        cf_tenants GetTenant(int id);

        /// <summary>
        /// Check if there is any tenant created by given user
        /// </summary>
        /// <param name="email">login name</param>
        /// <returns>if tenant created by this login exist</returns>
        bool ExistTenantByCreator(string email);

        /// <summary>
        /// Create a new tenant
        /// </summary>
        /// <param name="name">tenant name</param>
        /// <param name="desc">tenant desc</param>
        /// <param name="creator">tenant creator/owner login name</param>
        /// <returns>tenant</returns>
        cf_tenants CreateTenant(string name, string desc, string creator);

        /// <summary>
        /// Delete tenant by tenant id
        /// </summary>
        /// <param name="tenantId">tenant id</param>
        void DeleteTenant(int tenantId);

        /// <summary>
        /// Get default tenant
        /// </summary>
        /// <returns>default tenant</returns>
        cf_tenants GetDefaultTenant();

        /// <summary>
        /// check if tenant exists
        /// </summary>
        /// <param name="condition">binary query</param>
        bool ExistTenant(Expression<Func<cf_tenants, bool>> condition);

        bool IsBPInTenant(int bpId, int tenantId);

        bool IsBPInTenantMemoize(int bpId, int tenantId);

        cf_tenants GetTenant(Expression<Func<cf_tenants, bool>> condition);
    }
}
