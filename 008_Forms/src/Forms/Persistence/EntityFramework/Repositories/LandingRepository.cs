/*
 * Reads and stages changes to landing entities on a forms context taken from an injected app
 * context. Lookups filter the context's landings set by numeric id, friendly name or name. The
 * insert, update and delete methods only mark entities on that context; none of them saves, so
 * changes stay pending until the context is saved.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class LandingRepository : ILandingRepository
    {
        private readonly IFormsEntities _dbContext;

        #region Constructors

        /// <summary>
        /// Throws before any query can run if either the app context or the persistence context it
        /// returns is null.
        /// </summary>
        public LandingRepository(IEntityContext appContext)
        {
            if (appContext == null)
                throw new ArgumentNullException("appContext");

            this._dbContext = appContext.GetPersistenceContext();

            if (this._dbContext == null)
                throw new ArgumentException();
        }

        #endregion

        #region IEntityRepository<landing> members

        public IQueryable<Obnevio.Forms.EntityModels.landing> All
        {
            get { return _dbContext.landings.AsQueryable(); }
        }

        public Obnevio.Forms.EntityModels.landing Find(object landingId)
        {
            // The object id is cast to int inside the predicate, so a boxed int is expected; no
            // matching landing gives null.
            return _dbContext.landings.FirstOrDefault(i => i.landing_id == (int)landingId);
        }

        public Obnevio.Forms.EntityModels.landing FindIncluding(object landingId, params Expression<Func<Obnevio.Forms.EntityModels.landing, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(i => i.landing_id == (int)landingId).SingleOrDefault();
        }

        public Obnevio.Forms.EntityModels.landing FindIncludingOptimized(object landingId, params Expression<Func<Obnevio.Forms.EntityModels.landing, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(i => i.landing_id == (int)landingId).SingleOrDefault();
        }

        #region Insert/Update/Delete

        public void InsertOrUpdate(Obnevio.Forms.EntityModels.landing landing)
        {
            // Id 0 means not yet stored: id 0 becomes Added and is inserted on save, while id 17
            // becomes Modified, so every mapped column of row 17 is rewritten from this object.
            if (landing.landing_id == 0)
            {
                _dbContext.Entry(landing).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(landing).State =
                    System.Data.Entity.EntityState.Modified;
            }
        }

        public void InsertGraph(Obnevio.Forms.EntityModels.landing landingGraph)
        {
            this._dbContext.landings.Add(landingGraph);
        }
        public bool FriendlyNameAlreadyExist(string friendly_name)
        {
            return _dbContext.landings.Any(i => i.friendly_name.Equals(friendly_name));
        }

        public void Delete(object landingId)
        {
            Obnevio.Forms.EntityModels.landing landingToDelete;

            // Takes either an entity or its id: an entity is removed as given, while an id such as
            // 5 is first loaded with Find.
            if (landingId is Obnevio.Forms.EntityModels.landing)
            {
                landingToDelete = landingId as Obnevio.Forms.EntityModels.landing;
            }
            else
            {
                landingToDelete = this.Find(landingId);
            }

            this._dbContext.landings.Remove(landingToDelete);
        }

        #endregion

        public void Dispose()
        {
        }

        public Obnevio.Forms.EntityModels.landing GetFirstLandingByFriendlyName(string friendlyName)
        {
            // Both sides are lowered, so 'Spring' matches a stored 'SPRING'; with several matches
            // the first one returned wins, since the query has no ordering.
            return this._dbContext.landings.FirstOrDefault(ld => ld.friendly_name.ToLower() == friendlyName.ToLower());
        }

        public Obnevio.Forms.EntityModels.landing GetFirstLandingByName(string landingName)
        {
            return this._dbContext.landings.FirstOrDefault(ld => ld.name.ToLower() == landingName.ToLower());
        }

        #endregion
    }
}
