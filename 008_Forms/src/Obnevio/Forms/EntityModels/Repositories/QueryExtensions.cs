using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Z.EntityFramework.Plus;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public static class QueryExtensions
    {
        public static IQueryable<T> AllIncluding<T>(IFormsEntities _dbContext,
            params Expression<Func<T, object>>[] includeProperties) where T : class
        {
            IQueryable<T> query = (IQueryable<T>)_dbContext.GetType().GetProperty(typeof(T).Name).GetValue(_dbContext);
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }

            return query;
        }

        /// <summary>
        /// Allows for integration with Entity Framework Plus optimized join/include implementation
        /// IncludeOptimized - works only for .IncludeOptimized(x => Child.Collection)
        /// </summary>
        public static IQueryable<T> AllIncludingOptimized<T, TChild>(IFormsEntities _dbContext,
            params Expression<Func<T, TChild>>[] includeProperties) where T : class where TChild : class
        {
            IQueryable<T> query = (IQueryable<T>)_dbContext.GetType().GetProperty(typeof(T).Name).GetValue(_dbContext);
            foreach (var includeProperty in includeProperties)
            {
                query = query.IncludeOptimized(includeProperty);
            }

            return query;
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

            if (typeof(T).GetProperty(orderByMember) != null)
            {
                var memberAccess = Expression.PropertyOrField(queryElementTypeParam, orderByMember);
                var keySelector = Expression.Lambda(memberAccess, queryElementTypeParam);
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
