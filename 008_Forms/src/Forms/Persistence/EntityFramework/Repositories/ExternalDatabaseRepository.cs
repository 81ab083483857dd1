using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// This repository encapsulates data access operations for those data entities related to connecting to an external database.
    /// An external database can be used to populate a Smart Drop-down List with data that we know must exist in the external database.
    /// </summary>
    public class ExternalDatabaseRepository : IExternalDatabaseRepository
    {
        /// <summary>
        /// This repository's Forms database context. To preserve the Dependency Inversion Principle, this class promises to only use the
        /// object initialized to this member as an IFormsEntities, and not as a FormsEntities. IFormsEntities does not know how to 
        /// SaveChanges from the database, so this repository cannot do that. That's the job of the repository's client, i.e. the controller.
        /// </summary>
        private readonly IFormsEntities _dbContext;

        public ExternalDatabaseRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            else
            {
                _dbContext = appContext.GetPersistenceContext();
                if (_dbContext == null)
                {
                    throw new ArgumentException();
                }
            }
        }

        public IQueryable<cf_external_datasources> All
        {
            get
            {
                return _dbContext.cf_external_datasources;
            }
        }

        public cf_external_datasources Find(object id)
        {
            return _dbContext.cf_external_datasources.FirstOrDefault(i => i.datasource_id == (int)id);
        }

        public cf_external_datasources FindIncluding(object id, params System.Linq.Expressions.Expression<Func<cf_external_datasources, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(l => l.datasource_id == (int)id).SingleOrDefault();
        }

        public cf_external_datasources FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<cf_external_datasources, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.datasource_id == (int)id).SingleOrDefault();
        }

        public void InsertOrUpdate(cf_external_datasources entity)
        {
            if (entity.datasource_id == 0)
            {
                _dbContext.Entry(entity).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            }
        }

        public void InsertGraph(cf_external_datasources entity)
        {
            _dbContext.cf_external_datasources.Add(entity);
        }

        public void Delete(object id)
        {
            cf_external_datasources local = Find(id);
            _dbContext.cf_external_datasources.Remove(local);
        }

        public void Dispose()
        {
        }
    }
}
