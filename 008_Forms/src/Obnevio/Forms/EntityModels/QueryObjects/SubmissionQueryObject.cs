using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// Contains queries for submissions: paged, sorted lists.
  /// </summary>
  public class SubmissionQueryObject : QueryObject<cf_submissions>
  {
    /// <summary>
    /// A page of submissions; no navigation is loaded eagerly (the caller passes no components).
    /// </summary>
    public virtual IEnumerable<cf_submissions> DoViewQuery<TSort, TThenSort>(Expression<Func<cf_submissions, bool>> where,
      Expression<Func<cf_submissions, TSort>> sortExpression, SortDirection sortDirection,
      Expression<Func<cf_submissions, TThenSort>> sortThenExpression, SortDirection? sortThenDirection,
      int maximumRows, int startRowIndex, InstancePreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
    {
      return base.DoQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, null, entityContext);
    }
  }
}
