/*
 * Static report queries that pass everything to the QueryObject base: a count over the filtered
 * query, and a page sorted by up to three keys. This class adds no logic beyond fixing a few
 * arguments of the base calls.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// Contains queries for the static reports of a process: paged, sorted lists and their counts.
  /// </summary>
  public class StaticReportQueryObject : QueryObject<cf_bp_static_reports>
  {
    /// <summary>
    /// Counts the rows the base query returns for the filter, with no paging applied.
    /// </summary>
    public virtual int DoQueryForCounts(Expression<Func<cf_bp_static_reports, bool>> where, IEntityContext entityContext = null)
    {
      return base.GetQuery(where, entityContext).Count();
    }

    public virtual IEnumerable<cf_bp_static_reports> DoQuery<TSort, TThenSort, TNameThenSort>(Expression<Func<cf_bp_static_reports, bool>> where,
      Expression<Func<cf_bp_static_reports, TSort>> sortKey, SortDirection sortDirection,
      Expression<Func<cf_bp_static_reports, TThenSort>> thenByExpression, SortDirection? thenByDirection,
      Expression<Func<cf_bp_static_reports, TNameThenSort>> nameThenByExpression, SortDirection? nameThenByDirection,
      int limit, int offset, IEntityContext appContext = null)
    {
      // The null before appContext fills a base parameter that this class always leaves unset.
      return base.DoQuery(where, sortKey, sortDirection, thenByExpression, thenByDirection, nameThenByExpression, nameThenByDirection,
        limit, offset, null, appContext);
    }
  }
}
