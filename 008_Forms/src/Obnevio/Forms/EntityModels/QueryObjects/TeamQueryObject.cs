/*
 * Builds team queries on the generic QueryObject base by turning a TeamPreLoadingComponents
 * selection into the navigation names the base methods eager-load. Each public query method first
 * resolves that selection through GetEagerLoadingEntities, which maps every requested component
 * through EagerLoadingMappingForForm. It then hands the names to the matching base method along
 * with the key column, filter, sort and paging values. DoViewQuery also keeps only rows whose
 * is_deleted flag is false.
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
    /// Carries the caller's choice of related data to load with each team; passing no instance and
    /// passing one with a null Components list give different results from GetEagerLoadingEntities.
    /// </summary>
    public class TeamPreLoadingComponents
    {
        public List<TeamComponents> Components { get; set; }
    }

    /// <summary>
    /// Contains queries for the team entity.
    /// </summary>
    public class TeamQueryObject : QueryObject<team>
    {
        /// <summary>
        /// </summary>
        /// <param name="keyValue"></param>
        /// <param name="eagerLoadingMode"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public team QueryByKey(int keyValue, TeamPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            // Looks the team up by its id column; the eager-load list is null when no loading mode
            // is given.
            return base.QueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), entityContext: entityContext);
        }

        /// <summary>
        /// </summary>
        /// <param name="keyValue"></param>
        /// <param name="eagerLoadingMode"></param>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public IEnumerable<team> EnumerableQueryByKey(int keyValue, TeamPreLoadingComponents eagerLoadingMode = null, Expression<Func<team, bool>> where = null, IEntityContext entityContext = null)
        {
            return base.EnumerableQueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), @where, entityContext: entityContext);
        }

        protected IEnumerable<string> GetEagerLoadingEntities(TeamPreLoadingComponents eagerLoadingMode)
        {
            // A null mode returns null rather than an empty list, so the base query receives no
            // include names at all.
            if (eagerLoadingMode == null)
            {
                return null;
            }

            List<string> eagerLoadingEntities = new List<string>();
            if (eagerLoadingMode.Components != null)
            {
                foreach (TeamComponents component in eagerLoadingMode.Components)
                {
                    var componentEagerLoadingString = EagerLoadingMappingForForm(component);
                    if (componentEagerLoadingString != null)
                    {
                        eagerLoadingEntities.AddRange(componentEagerLoadingString);
                    }
                }
            }

            // Distinct drops repeats, so listing Admins twice still yields a single team_admin
            // entry.
            return eagerLoadingEntities.Distinct();
        }

        private IEnumerable<string> EagerLoadingMappingForForm(TeamComponents pComponent)
        {
            switch (pComponent)
            {
                case TeamComponents.Admins:
                    return new string[] { "team_admin" };
                case TeamComponents.Members:
                    return new string[] { "team_member" };
                case TeamComponents.Roles:
                    return new string[] { "team_role" };
                // Any component without a mapping returns null, which GetEagerLoadingEntities
                // skips.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Queries Team with sorting, pagination, and eager loading.
        /// </summary>
        public virtual IEnumerable<team> DoViewQuery<TSort>(Expression<Func<team, bool>> where,
            Expression<Func<team, TSort>> sortExpression, SortDirection sortDirection = SortDirection.DESC, int maximumRows = 50, int startRowIndex = 0,
            TeamPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            where = where != null ? where.And(i => i.is_deleted == false) : (i => i.is_deleted == false);
            // The filter above is combined with is_deleted == false through the Utility And
            // extension, so a null where returns every non-deleted team and a given where matches
            // only the non-deleted rows it accepts.
            return DoQuery(where, sortExpression, sortDirection, sortExpression, sortDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext);
        }
    }
}
