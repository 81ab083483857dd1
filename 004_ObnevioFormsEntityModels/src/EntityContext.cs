/*
 * The unit of work over one Forms entity context. A derived class decides which context
 * InitializePersistenceContext creates; GetPersistenceContext creates one on first use. Commit saves
 * and retries as often as asked when another writer changed the rows first, taking the client values;
 * TryCommit answers false instead of throwing once its attempts are used up.
 */
namespace Forms.Persistence.EntityFramework
{
    using System;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using Obnevio.Forms.EntityModels;

    public abstract class EntityContext : IEntityContext
    {
        protected IFormsEntities _dbContext;

        protected EntityContext()
        {
        }

        protected EntityContext(IFormsEntities dbContext)
        {
            this._dbContext = dbContext;
        }

        /// <summary>
        /// The configured connection string: an opened MySql.Data connection answers its string without the password,
        /// a copy of the connection (not opened) still holds it.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                using (var copy = (System.Data.Common.DbConnection)((ICloneable)this.GetPersistenceContext().Database.Connection).Clone())
                {
                    return copy.ConnectionString;
                }
            }
        }

        /// <summary>
        /// Disposes the current context, if any, and creates a new one.
        /// </summary>
        public abstract void InitializePersistenceContext();

        public IFormsEntities GetEntityContext() => GetPersistenceContext();

        public IFormsEntities GetPersistenceContext()
        {
            if (this._dbContext == null)
            {
                this.InitializePersistenceContext();
            }
            return this._dbContext;
        }

        public void TerminatePersistenceContext(bool saveChanges)
        {
            if (this._dbContext == null)
            {
                return;
            }
            try
            {
                if (saveChanges)
                {
                    this._dbContext.SaveChanges();
                }
            }
            finally
            {
                this._dbContext.Dispose();
                this._dbContext = null;
            }
        }

        public void ClearPersistenceContext()
        {
            if (this._dbContext is FormsEntities formsEntities)
            {
                formsEntities.DetachAllEntities();
            }
        }

        public void Commit(int retryCount = 0)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    this.GetPersistenceContext().SaveChanges();
                    return;
                }
                catch (DbUpdateConcurrencyException ex) when (attempt < retryCount)
                {
                    foreach (var entry in ex.Entries)
                    {
                        this.RefreshUsingClientData(entry.Entity);
                    }
                }
            }
        }

        public bool TryCommit(int attempts = 0)
        {
            try
            {
                this.Commit(attempts);
                return true;
            }
            catch (DbUpdateConcurrencyException)
            {
                return false;
            }
        }

        public bool TryCommit<T>(T modelToRefresh, int attempts = 0)
        {
            if (!this.TryCommit(attempts))
            {
                return false;
            }
            // a deleted entity has left the context with the commit: there is nothing to reload
            if (this.GetPersistenceContext().Entry((object)modelToRefresh).State != System.Data.Entity.EntityState.Detached)
            {
                this.RefreshUsingStoreData(modelToRefresh);
            }
            return true;
        }

        public void RefreshUsingClientData<T>(T modelToRefresh)
        {
            var entry = this.GetPersistenceContext().Entry((object)modelToRefresh);
            var databaseValues = entry.GetDatabaseValues();
            if (databaseValues != null)
            {
                entry.OriginalValues.SetValues(databaseValues);
            }
        }

        public void RefreshUsingStoreData()
        {
            var context = this.GetPersistenceContext();
            var objectContext = ((IObjectContextAdapter)context).ObjectContext;
            var entities = objectContext.ObjectStateManager
                .GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged)
                .Where(e => !e.IsRelationship && e.Entity != null).Select(e => e.Entity).ToList();
            objectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, entities);
        }

        public void RefreshUsingStoreData<T>(T modelToRefresh)
        {
            this.GetPersistenceContext().Entry((object)modelToRefresh).Reload();
        }

        public void ForceLoadNavigationProperty<T>(T modelToRefresh, string navigationProperty)
        {
            var entry = this.GetPersistenceContext().Entry((object)modelToRefresh);
            var member = entry.Member(navigationProperty);
            if (member is DbCollectionEntry collection)
            {
                collection.Load();
            }
            else if (member is DbReferenceEntry reference)
            {
                reference.Load();
            }
        }

        public virtual void Dispose()
        {
            this.TerminatePersistenceContext(false);
        }
    }
}
