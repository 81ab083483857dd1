/*
 * Helpers for composing Entity Framework queries: they add Include paths to a query, or to the
 * context's own set of a type, and order a query by a property named at run time. The context
 * overloads find the set by reflection and then pass it to the query overloads.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public static class QueryExtensions
    {
        public static IQueryable<T> AllIncluding<T>(this IFormsEntities _dbContext,
            params Expression<Func<T, object>>[] includeProperties) where T : class
        {
            return GetSet<T>(_dbContext).AllIncluding(includeProperties);
        }

        public static IQueryable<T> AllIncluding<T>(this IQueryable<T> query,
            params Expression<Func<T, object>>[] includeProperties) where T : class
        {
            // Each Include wraps the query again, so the paths accumulate; an empty array returns
            // the query unchanged.
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }

            return query;
        }

        /// <summary>
        /// Eager loading of the given navigation properties through Entity Framework's Include
        /// </summary>
        public static IQueryable<T> AllIncludingOptimized<T, TChild>(this IFormsEntities _dbContext,
            params Expression<Func<T, TChild>>[] includeProperties) where T : class where TChild : class
        {
            return GetSet<T>(_dbContext).AllIncludingOptimized(includeProperties);
        }

        /// <summary>
        /// Same loop as AllIncluding, but every selector returns the one type TChild rather than
        /// object, so all paths in a single call must lead to the same child type.
        /// </summary>
        public static IQueryable<T> AllIncludingOptimized<T, TChild>(this IQueryable<T> query,
            params Expression<Func<T, TChild>>[] includeProperties) where T : class where TChild : class
        {
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }

            return query;
        }

        /// <summary>
        /// The context's set of T, found by its type: the set's name is not always the type's (formulae, landings).
        /// </summary>
        private static IQueryable<T> GetSet<T>(IFormsEntities _dbContext) where T : class
        {
            // First throws InvalidOperationException when the context has no public DbSet<T>
            // property, and takes the first match if there are several.
            return (IQueryable<T>)_dbContext.GetType().GetProperties()
                .First(p => p.PropertyType == typeof(DbSet<T>)).GetValue(_dbContext);
        }

        public enum Order
        {
            Asc, Desc
        }


        /// <summary>
        /// String based Ordering
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="orderByMember"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static IQueryable<T> OrderByDynamic<T>(this IQueryable<T> query, string orderByMember, Order direction)
        {
            var queryElementTypeParam = Expression.Parameter(typeof(T));

            // Only public properties pass this check, matched by exact case; an unknown name
            // returns the query unchanged instead of throwing.
            if (typeof(T).GetProperty(orderByMember) != null)
            {
                var memberAccess = Expression.PropertyOrField(queryElementTypeParam, orderByMember);
                var keySelector = Expression.Lambda(memberAccess, queryElementTypeParam);
                // Builds the call Queryable.OrderBy<T, TKey>, or OrderByDescending, with the
                // property's type as TKey, so the provider sees what a typed lambda would give: a
                // member named Name with Desc becomes query.OrderByDescending(x => x.Name).
                var orderBy = Expression.Call(
                    typeof(Queryable),
                    direction == Order.Asc ? "OrderBy" : "OrderByDescending",
                    new[] { typeof(T), memberAccess.Type },
                    query.Expression,
                    Expression.Quote(keySelector));

                return query.Provider.CreateQuery<T>(orderBy);
            }

            return query;
        }
    }
}
