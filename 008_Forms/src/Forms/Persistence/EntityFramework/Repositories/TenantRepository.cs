using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class TenantRepository : ITenantRepository
    {
        private readonly FormsEntities _dbContext;
        private const int formsAgent = -1;

        public TenantRepository(IEntityContext appContext)
        {
            if(appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext() as FormsEntities;
            if(_dbContext == null)
            {
                throw new ArgumentException();
            }
        }
        public TenantRepository(IFormsEntities dbContext)
        {
            _dbContext = dbContext as FormsEntities;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// get tenant with given name
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>tenant if one exists; otherwise return null</returns>
        public cf_tenants GetTenant(string name)
        {
            Expression<Func<cf_tenants, bool>> condition = u => string.Compare(name, u.name, true) == 0;
            return GetTenant(condition);
        }

        /// <summary>
        /// get tenant with given id
        /// </summary>
        /// <param name="id">tenant id</param>
        /// <returns>tenant if one exists; otherwise return null</returns>
        public cf_tenants GetTenant(int id)
        {
            Expression<Func<cf_tenants, bool>> condition = u => u.tenant_id == id;
            return GetTenant(condition);
        }

        /// <summary>
        /// Check if there is any tenant created by given user
        /// </summary>
        /// <param name="email">login name</param>
        /// <returns>if tenant created by this login exist</returns>
        public bool ExistTenantByCreator(string email)
        {
            Expression<Func<cf_tenants, bool>> condition = u => string.Compare(email, u.created_by, true) == 0;
            return GetTenant(condition) != null;
        }

        /// <summary>
        /// Create a new tenant
        /// </summary>
        /// <param name="name">tenant name</param>
        /// <param name="desc">tenant desc</param>
        /// <param name="creator">tenant creator/owner login name</param>
        /// <returns>tenant</returns>
        public cf_tenants CreateTenant(string name, string desc, string creator)
        {
            var tenant = new cf_tenants
            {
                name = name,
                description = desc,
                created_by = creator,
                date_created = DateTime.UtcNow
            };
            _dbContext.cf_tenants.Add(tenant);
            return tenant;
        }

        /// <summary>
        /// Delete tenant by tenant id
        /// </summary>
        /// <param name="tenantId">tenant id</param>
        public void DeleteTenant(int tenantId)
        {
            var tenant = _dbContext.cf_tenants.FirstOrDefault(t => t.tenant_id == tenantId);
            if(tenant != null)
            {
                _dbContext.cf_tenants.Remove(tenant);
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Get default tenant
        /// </summary>
        /// <returns>default tenant</returns>
        public cf_tenants GetDefaultTenant()
        {
            return _dbContext.cf_tenants.FirstOrDefault(t => t.tenant_id == 0);
        }

        /// <summary>
        /// check if tenant exists
        /// </summary>
        /// <param name="condition">binary query</param>
        public bool ExistTenant(Expression<Func<cf_tenants, bool>> condition)
        {
            return _dbContext.cf_tenants.Where(condition).Any();
        }

        public bool IsBPInTenant(int bpId, int tenantId)
        {
            return _dbContext.cf_business_processes.Any(b => b.bp_id == bpId && b.tenant_id == tenantId && b.is_deleted == 0);
        }

        public bool IsBPInTenantMemoize(int bpId, int tenantId)
        {
            var func = FunctionCacheService.Memoize<int, int, bool>(IsBPInTenant);
            return func(bpId, tenantId);
        }

        public cf_tenants GetTenant(Expression<Func<cf_tenants, bool>> condition)
        {
            return _dbContext.cf_tenants.FirstOrDefault(condition);
        }
    }
}
