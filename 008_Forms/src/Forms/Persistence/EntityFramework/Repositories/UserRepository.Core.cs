/*
 * Wraps a Forms persistence context for reads and writes of cf_users. Its write methods only set
 * entity state or add and remove entities; DisableAllRepositoryUsers is the one method here that
 * saves. The SID lookups all go through GetSingleUserBySid. Both constructors set _dbContext, but
 * only the first sets _appContext.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// The core of the user repository: its contexts, the IEntityRepository members over cf_users and the lookups
    /// of single users, groups and drafts that the other parts and the callers use.
    /// </summary>
    public partial class UserRepository : IUserRepository, IEntityRepository<cf_users>, IDisposable
    {
        /// <summary>
        /// Static, so every UserRepository in the process shares it; it guards only the bulk
        /// deactivation.
        /// </summary>
        private static readonly object dbLock = new object();

        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// Null when the repository was built from an IFormsEntities directly.
        /// </summary>
        private readonly IEntityContext _appContext;

        public UserRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }

            _appContext = appContext;
            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                // Rejects an application context that yields no persistence context.
                throw new ArgumentException();
            }
        }

        public UserRepository(IFormsEntities dbContext)
        {
            // No null check here; a null context fails on first use.
            _dbContext = dbContext;
        }

        public IQueryable<cf_users> All
        {
            get { return _dbContext.cf_users; }
        }

        public cf_users Find(object userId)
        {
            // Null when no user has the id; userId must hold an int for the cast.
            return _dbContext.cf_users.FirstOrDefault(u => u.user_id == (int)userId);
        }

        public cf_users FindIncluding(object userId, params Expression<Func<cf_users, object>>[] includeProperties)
        {
            // SingleOrDefault throws if more than one row has the id, where Find takes the first.
            return _dbContext.AllIncluding(includeProperties).Where(u => u.user_id == (int)userId).SingleOrDefault();
        }

        public cf_users FindIncludingOptimized(object userId, params Expression<Func<cf_users, object>>[] includeProperties)
        {
            // Same filter and single-row rule as FindIncluding, but over AllIncludingOptimized.
            return _dbContext.AllIncludingOptimized(includeProperties).Where(u => u.user_id == (int)userId).SingleOrDefault();
        }

        public void InsertOrUpdate(cf_users user)
        {
            // An id of 0 means the user is not stored yet, so it is added; any other id marks
            // every property modified, so the save writes all columns. Nothing is saved here.
            if (user.user_id == 0)
            {
                _dbContext.Entry(user).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(user).State = EntityState.Modified;
            }
        }

        public void InsertGraph(cf_users userGraph)
        {
            // Add marks the user, and any related entities reachable from it that are not yet
            // tracked, as added.
            _dbContext.cf_users.Add(userGraph);
        }

        public void Delete(object userId)
        {
            // Remove throws when Find returns null, so deleting a missing id fails rather than
            // doing nothing.
            cf_users user = this.Find(userId);
            _dbContext.cf_users.Remove(user);
        }

        /// <summary>
        /// The repository does not create its context, so Dispose leaves it open.
        /// </summary>
        public void Dispose()
        {
        }

        public cf_users GetSingleUserById(int userId)
        {
            return Find(userId);
        }

        public cf_users GetSingleUserBySid(string sid)
        {
            // Null when no user has the SID; if several share it, the first match is taken.
            return _dbContext.cf_users.FirstOrDefault(u => u.sid == sid);
        }

        public cf_users GetUserBySID(string sid)
        {
            return GetSingleUserBySid(sid);
        }

        public IEnumerable<cf_users> GetUsersBySID(IEnumerable<string> sids)
        {
            // Deferred: the query runs when it is enumerated, and Contains over sids becomes an IN
            // list at that point.
            return _dbContext.cf_users.Where(u => sids.Contains(u.sid));
        }

        public string GetSIDByUserId(int userId)
        {
            // Reads only the sid column; null when no user has the id.
            return _dbContext.cf_users.Where(u => u.user_id == userId).Select(u => u.sid).FirstOrDefault();
        }

        public cf_usergroups GetSingleUsergroupBySId(string sid)
        {
            // Searches cf_usergroups, not cf_users, so a user's SID yields null.
            return _dbContext.cf_usergroups.FirstOrDefault(g => g.sid == sid);
        }

        public bool IsParticipantUser(string sid)
        {
            cf_users user = GetSingleUserBySid(sid);
            // False both when no user has the SID and when the user is not a participant.
            return user != null && user.IsParticipantUser();
        }

        /// <summary>
        /// The form drafts that the user with the given SID saved.
        /// </summary>
        public IQueryable<cf_form_submissions> GetDrafts(string sid)
        {
            // OfType keeps only form submissions from cf_submissions; the query is deferred and
            // matches the SID through each submission's user snapshot.
            return _dbContext.cf_submissions.OfType<cf_form_submissions>()
                .Where(s => s.status == SubmissionStatus.Draft && s.cf_user_snapshot.sid == sid);
        }

        public IQueryable<cf_form_submissions> GetDrafts(cf_users user)
        {
            // user must not be null, because its sid is read before the query is built.
            return GetDrafts(user.sid);
        }

        /// <summary>
        /// Deactivates the accounts that sign in through the repository, and saves.
        /// </summary>
        public void DisableAllRepositoryUsers()
        {
            // Held across load, update and save so that two calls cannot interleave; other writers
            // of cf_users do not take it.
            lock (dbLock)
            {
                // ToList loads every matching user before the loop, so all the changes are tracked
                // and one SaveChanges writes them.
                foreach (cf_users user in _dbContext.cf_users.Where(u => u.user_type == UserType.RepoUser || u.user_type == UserType.DomainUser).ToList())
                {
                    // 0 is the inactive value; the account list reads an account as activated only
                    // when this value is 1.
                    user.is_activated = 0;
                }

                // Saves every pending change in the shared context, not only these users.
                _dbContext.SaveChanges();
            }
        }
    }
}
