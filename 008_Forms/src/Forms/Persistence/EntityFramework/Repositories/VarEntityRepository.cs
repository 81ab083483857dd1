/*
 * Reads and writes entity rows through a persistence context obtained once in the constructor and
 * kept for the repository's life. Lookups filter the context's entity set by id, by owned member
 * or by namespace, and return null when nothing matches. The write methods only set tracked state
 * on that shared context and never save it, so the changes reach the database only when the caller
 * saves the context. Default Address entities are found either by a fixed system namespace or by a
 * tenant's id used as the namespace within one process.
 */
using System;
using System.Linq;
using Obnevio.Forms.EntityModels;
using System.Data.Entity;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// Variable service-related entity methods
    /// </summary>
    public class VarEntityRepository : IVarEntityRepository
    {
        readonly IFormsEntities _dbContext;

        public VarEntityRepository(IEntityContext appContext)
        {
            // A null appContext and a null persistence context are rejected separately, so a
            // constructed repository never holds a null context.
            if (appContext == null)
            {
                throw new ArgumentNullException(@"appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public IQueryable<entity> All
        {
            get { return _dbContext.entity; }
        }

        /// <summary>
        /// Default Version of finding an entity by Id, no ''includes'' 
        /// </summary>
        /// <param name="id"></param> 
        /// <returns>Returns the entity, or null if none has the id</returns>
        public entity Find(object id)
        {
            // The id must be a boxed int because it is cast to int; a missing id yields null.
            return _dbContext.entity.FirstOrDefault(i => i.id == (int)id);
        }
        
        public entity FindIncluding(object bpId,
            params System.Linq.Expressions.Expression<Func<entity, object>>[] includeProperties)
        {
            // SingleOrDefault throws if more than one row has the id, where Find would take the
            // first.
            entity entityToReturn = _dbContext.AllIncluding(includeProperties).Where(bp => bp.id == (int)bpId)
                .SingleOrDefault();
            return entityToReturn;
        }

        /// <summary>
        /// Optimized version of FindIncluding. 
        /// </summary>
        /// <param name="bpId"></param>
        /// <param name="includeProperties"></param>
        /// <returns></returns>
        public entity FindIncludingOptimized(object bpId,
            params System.Linq.Expressions.Expression<Func<entity, object>>[] includeProperties)
        {
            entity entityToReturn = _dbContext.AllIncludingOptimized(includeProperties).Where(bp => bp.id == (int)bpId)
                .SingleOrDefault();
            return entityToReturn;
        }

        public void InsertOrUpdate(entity bp)
        {
            // An id still at 0 marks a new row, e.g. id 0 is Added and id 17 is Modified; Modified
            // flags every property, so the whole row is written on save.
            if (bp.id == default(int))
            {
                // New entity
                _dbContext.Entry(bp).State = EntityState.Added;
            }
            else
            {
                // Existing entity
                _dbContext.Entry(bp).State = EntityState.Modified;
            }
        }
        
        public void InsertGraph(entity bpGraph)
        {
            // Add marks this entity, and any untracked related entities reachable from it, as
            // Added.
            _dbContext.entity.Add(bpGraph);
        }

        public void Delete(object formId)
        {
            var entityToDelete = this.Find(formId);
            _dbContext.entity.Remove(entityToDelete);
        }

        public void Dispose()
        {
        }

        public entity GetDefaultEntity(base_entity type)
        {
            // Only Address is supported: another type throws, but a missing Address row returns
            // null.
            if (type == base_entity.Address)
            {
                var defaultEntity = _dbContext.entity.FirstOrDefault(e => e.name.Equals(base_entity.Address.ToString()) 
                                                                     && e.@namespace.Equals("SystemDefault"));
                return defaultEntity;
            }
            throw new Exception("DefaultEntityNotFound");
        }

        public entity GetDefaultEntity(base_entity type, cf_tenants tenant, cf_bp_processes process)
        {
            if (type == base_entity.Address)
            {
                // The tenant's id becomes the namespace text, e.g. tenant_id 42 matches rows whose
                // namespace is "42"; rows must also have type 0, the name Address and the given
                // process.
                var ns = tenant.tenant_id.ToString();
                var defaultEntity = _dbContext.entity.FirstOrDefault(e => e.top_level_process_id == process.process_id
                                                                     && e.type == 0
                                                                     && e.@namespace.Equals(ns)
                                                                     && e.name.Equals("Address"));
                return defaultEntity;
            }
            // Unlike the one-argument overload, an unsupported type returns null here instead of
            // throwing.
            return null;
        }

        public entity FindParentEntityByMemberId(int member_id)
        {
            // Gets the column's parent entity. 
            var parent_entity = _dbContext.entity.FirstOrDefault(
                e => e.members.Any(m => m.id == member_id));
            // Null when no entity owns that member; if several do, no order is given, so which one
            // is returned is not fixed.
            return parent_entity;
        }
    }
}
