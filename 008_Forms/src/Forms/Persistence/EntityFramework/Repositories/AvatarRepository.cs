/*
 * Reads and stages changes for avatar entities through a single Entity Framework context that the
 * constructor takes from the injected IEntityContext. Lookups query the context's avatar set
 * directly, optionally with eager-loaded related properties. Writes only set entity state or add
 * and remove set members; none of these methods save changes.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class AvatarRepository : IAvatarRepository
    {
        private readonly IFormsEntities _dbContext;

        public AvatarRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }

            // Every method shares this one context, and a null context is rejected here.
            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public IQueryable<avatar> All
        {
            get { return _dbContext.avatar; }
        }

        public avatar Find(object avatarId)
        {
            // avatarId is cast to int, so it must hold an int.
            return _dbContext.avatar.FirstOrDefault(i => i.id == (int)avatarId); ;
        }

        public avatar FindIncluding(object avatarId, params Expression<Func<avatar, object>>[] includeProperties)
        {
            // SingleOrDefault returns null when no row matches and throws if several do.
            avatar avatar = _dbContext.AllIncluding(includeProperties).Where(l => l.id == (int)avatarId).SingleOrDefault();
            return avatar;
        }

        public avatar FindIncludingOptimized(object avatarId, params Expression<Func<avatar, object>>[] includeProperties)
        {
            avatar avatar = _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.id == (int)avatarId).SingleOrDefault();
            return avatar;
        }

        public void InsertOrUpdate(avatar avatar)
        {
            // An id of 0 marks a new avatar (Added); any other id marks it Modified.
            if (avatar.id == 0)
            {
                _dbContext.Entry(avatar).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(avatar).State = EntityState.Modified;
            }
        }

        public void InsertGraph(avatar userGraph)
        {
            // Add also marks reachable related entities as Added.
            _dbContext.avatar.Add(userGraph);
        }

        public void Delete(object avatarId)
        {
            // Finding first means an unknown id is silently ignored.
            avatar avatar = this.Find(avatarId);
            if (avatar != null)
            {
                _dbContext.avatar.Remove(avatar);
            }
        }

        /// <summary>
        /// The shared context is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
