/*
 * Builds queries for user rows and their snapshot records. Key and view queries go through the
 * generic QueryObject base after GetEagerLoadingEntities turns a UserPreLoadingComponents
 * selection into navigation names via EagerLoadingMappingForForm. Snapshot queries bypass the base
 * and read the cf_user_snapshot set straight from the persistence context, optionally keeping only
 * the newest snapshot for each sid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
    /// <summary>
    /// Lists which related data to load with each user; GetEagerLoadingEntities treats a null
    /// instance and a null Components list differently.
    /// </summary>
    public class UserPreLoadingComponents
    {
        public List<UserComponents> Components { get; set; }
    }

    /// <summary>
    /// Contains queries for the cf_users entity.
    /// </summary>
    public class UserQueryObject : QueryObject<cf_users>
    {
        /// <summary>
        /// </summary>
        /// <param name="keyValue"></param>
        /// <param name="eagerLoadingMode"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public cf_users QueryByKey(int keyValue, UserPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.QueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), entityContext: entityContext);
        }

        /// <summary>
        /// </summary>
        /// <param name="keyValue"></param>
        /// <param name="eagerLoadingMode"></param>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public IEnumerable<cf_users> EnumerableQueryByKey(int keyValue, UserPreLoadingComponents eagerLoadingMode = null, Expression<Func<cf_users, bool>> where = null, IEntityContext entityContext = null)
        {
            return base.EnumerableQueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), @where, entityContext: entityContext);
        }

        protected IEnumerable<string> GetEagerLoadingEntities(UserPreLoadingComponents eagerLoadingMode)
        {
            // No mode means no include names: null is returned, whereas a mode with a null
            // Components list yields an empty sequence.
            if (eagerLoadingMode == null)
            {
                return null;
            }

            List<string> eagerLoadingEntities = new List<string>();
            if (eagerLoadingMode.Components != null)
            {
                foreach (UserComponents component in eagerLoadingMode.Components)
                {
                    var componentEagerLoadingString = EagerLoadingMappingForForm(component);
                    if (componentEagerLoadingString != null)
                    {
                        eagerLoadingEntities.AddRange(componentEagerLoadingString);
                    }
                }
            }

            // Duplicates are removed, so requesting Team twice still produces one team_member
            // entry.
            return eagerLoadingEntities.Distinct();
        }

        private IEnumerable<string> EagerLoadingMappingForForm(UserComponents pComponent)
        {
            switch (pComponent)
            {
                // The Team component loads the team_member navigation.
                case UserComponents.Team:
                    return new string[] { "team_member" };
                case UserComponents.Avatar:
                    return new string[] { "avatar" };
                // Unmapped components return null and add nothing to the include list.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Queries cf_user with sorting, pagination, and eager loading.
        /// </summary>
        public virtual IEnumerable<cf_users> DoViewQuery<TSort>(Expression<Func<cf_users, bool>> where,
            Expression<Func<cf_users, TSort>> sortExpression, SortDirection sortDirection = SortDirection.DESC, int maximumRows = 50, int startRowIndex = 0,
            UserPreLoadingComponents eagerLoadingMode = null,
            IEntityContext entityContext = null)
        {
            // The same sort expression and direction are passed as both the primary and the
            // secondary sort arguments of the base DoQuery.
            return DoQuery(where, sortExpression, sortDirection, sortExpression, sortDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext);
        }

        /// <summary>
        /// Queries cf_user_snapshots with optional filtering.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="onlyLatest"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual IEnumerable<cf_user_snapshot> DoQueryOnSnapshot(Expression<Func<cf_user_snapshot, bool>> where,
                bool onlyLatest,
                IEntityContext entityContext
            )
        {
            // Unlike the base-class queries, this method dereferences entityContext directly, so
            // it must not be null.
            if (onlyLatest)
            {
                // The filter runs before grouping, so each sid keeps the highest id among matching
                // snapshots only; for rows (sid A, id 4), (A, 7) and (B, 2), the result holds ids
                // 7 and 2. AsEnumerable leaves execution deferred until the caller enumerates.
                return entityContext.GetPersistenceContext()
                .cf_user_snapshot
                .Where(where).GroupBy(s => s.sid)
                .Select(g => g.OrderByDescending(s => s.id).FirstOrDefault())
                .AsEnumerable();
            }
            else
            {
                // Returns every snapshot the filter accepts, with no grouping by sid.
                return entityContext.GetPersistenceContext()
                .cf_user_snapshot
                .Where(where)
                .AsEnumerable();
            }
        }

        /// <summary>
        /// Queries the count of users matching the filter.
        /// </summary>
        public virtual int DoQueryForCounts(Expression<Func<cf_users, bool>> where, IEntityContext entityContext = null)
        {
            // Counts through the base class's GetQuery instead of DoQuery.
            return GetQuery(where, entityContext).Count();
        }
    }
}
