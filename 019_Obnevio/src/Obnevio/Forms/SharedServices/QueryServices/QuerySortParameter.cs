/*
 * Holds one sort instruction: an expression selecting a key of type P from T, a direction, and the
 * key's runtime type, which the constructor sets to P.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using System;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class QuerySortParameter<T,P> : IQuerySortParameter
    {
        public System.Linq.Expressions.Expression<Func<T, P>> SortKey { get; set; }
        public SortDirection SortDirection { get; set; }
        public Type SortKeyType { get; set; }

        public QuerySortParameter()
        {
            SortKeyType = typeof(P);
        }
    }
}
