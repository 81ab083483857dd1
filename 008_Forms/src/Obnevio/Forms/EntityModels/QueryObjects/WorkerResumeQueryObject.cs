using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// Contains queries for the open tasks (worker instances to resume).
  /// </summary>
  public class WorkerResumeQueryObject : QueryObject<cf_bp_worker_instnc_to_resume>
  {
    public virtual int DoQueryForCounts(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, IEntityContext entityContext = null)
    {
      return GetQuery(where, entityContext).Count();
    }

    /// <summary>
    /// do a query for all of the open tasks that match the filter
    /// </summary>
    public virtual IEnumerable<cf_bp_worker_instnc_to_resume> DoSimpleQuery(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, IEntityContext entityContext = null)
    {
      return GetQuery(where, entityContext);
    }
  }
}
