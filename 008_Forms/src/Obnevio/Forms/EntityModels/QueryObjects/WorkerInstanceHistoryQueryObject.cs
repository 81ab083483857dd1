using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  public class WorkerInstanceHistoryQueryObject : QueryObject<cf_bp_worker_instance_history>
  {
    /// <summary>
    /// query worker instances , group by milestones, join with the milestone order table,
    /// and then order by the order number and convert to a milestone object
    /// </summary>
    public IEnumerable<cf_v_milestone_totals> DoMilestoneHistoryTotalsQuery(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instance_history, bool>> where,
      IEntityContext entityContext = null)
    {
      //Get the query for the current query object
      var query = GetQuery(where, entityContext);

      // group by the milestones
      var yearGroupQuery = query.GroupBy(wi => wi.cf_bp_steps.cf_bp_milestones.milestone_id);

      //join the milestone ordering
      var milestonePreQuery = cf_bp_milestones.GetMilestonesByProcessId(entityContext, query.Any() == true ? query.FirstOrDefault().cf_bp_worker_instances.cf_bp_main_instances.process_id : -1, false);

      var milestoneQuery = milestonePreQuery;

      var joinquery = yearGroupQuery.Join(milestoneQuery, cf_bp_worker_instance_history => cf_bp_worker_instance_history.Key,
        ms => ms.milestone_id, (wi, ms) => new { wi, ms.m_order });

      return joinquery.OrderBy(o => o.m_order).Select(wo => wo.wi).ConvertToMilestoneHistoryTotals();

    }

  }
}
