/*
 * Gives landing queries a single-key sort. DoViewQuery passes the filter, sort and paging to the
 * base DoQuery with null then-by slots. It reuses TSort for the unused second type argument.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// Contains queries for the landing pages.
  /// </summary>
  public class LandingQueryObject : QueryObject<landing>
  {
    public virtual IEnumerable<landing> DoViewQuery<TSort>(Expression<Func<landing, bool>> where,
      Expression<Func<landing, TSort>> sortExpression, SortDirection sortDirection,
      int maximumRows, int startRowIndex, IEntityContext entityContext = null)
    {
      return base.DoQuery<TSort, TSort>(where, sortExpression, sortDirection, null, null, maximumRows, startRowIndex, null, entityContext);
    }
  }
}
