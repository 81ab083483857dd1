using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  public class WorkerInstanceQueryObject : QueryObject<cf_bp_worker_instances>
  {
    /// <summary>
    /// query worker instances , group by milestones, join with the milestone order table,
    /// and then order by the order number and convert to a milestone object
    /// </summary>
    public IEnumerable<cf_v_milestone_totals> DoMilestoneTotalsQuery(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instances, bool>> where,
      IEntityContext entityContext = null)
    {
      //Get the query for the current query object
      var query = GetQuery(where, entityContext);

      // group by the milestones
      var yearGroupQuery = query.GroupBy(wi => wi.cf_bp_steps.cf_bp_milestones.milestone_id);

      //join the milestone ordering
      var milestonePreQuery = cf_bp_milestones.GetMilestonesByProcessId(entityContext, query.Any() ==  true ? query.FirstOrDefault().cf_bp_main_instances.process_id : -1, false);
      var milestoneQuery = milestonePreQuery;

      var joinquery = yearGroupQuery.Join(milestoneQuery, cf_bp_worker_instances => cf_bp_worker_instances.Key,
        ms => ms.milestone_id, (wi, ms) => new { wi, ms.m_order });

      return joinquery.OrderBy(o => o.m_order).Select(wo => wo.wi)
        .ConvertToMilestoneTotals(); 
    }

    public virtual int DoQueryForCounts(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instances, bool>> where, IEntityContext entityContext = null)
    {
      return GetQuery(where, entityContext).Count();
    }

    /// <summary>
    /// do a query for all of the worker instances 
    /// </summary>
    public virtual IEnumerable<cf_bp_worker_instances> DoSimpleQuery(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instances, bool>> where, IEntityContext entityContext = null)
    {
      return GetQuery(where, entityContext);
    }
    
  }
}
