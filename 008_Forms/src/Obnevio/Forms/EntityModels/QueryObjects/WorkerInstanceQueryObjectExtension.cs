/*
 * Projects milestone-grouped worker rows, current or historical, into cf_v_milestone_totals rows:
 * the group key as id, the milestone name from the first row in the group, and a count of distinct
 * bp_instance_id values as total.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  public static class WorkerInstanceQueryObjectExtension
  {

    /// <summary>
    /// convert to a ,milestone total query
    /// </summary>
    public static IEnumerable<cf_v_milestone_totals> ConvertToMilestoneTotals(this IQueryable<IGrouping<int, cf_bp_worker_instances>> workerInstanceQuery)
    {
      // Counting distinct instance ids means three worker rows of one instance in the same
      // milestone add 1, not 3.
      return workerInstanceQuery.Select(r => new cf_v_milestone_totals() { id = r.Key, name = r.Select(wi=>wi.cf_bp_steps.cf_bp_milestones.name).FirstOrDefault(), total = r.Select(wi=>wi.bp_instance_id).Distinct().Count() }).AsEnumerable();

    }

    public static IEnumerable<cf_v_milestone_totals> ConvertToMilestoneHistoryTotals(this IQueryable<IGrouping<int, cf_bp_worker_instance_history>> workerInstanceQuery)
    {
      // Same projection for history rows, reaching the instance id through the linked worker
      // instance.
      return workerInstanceQuery.Select(r => new cf_v_milestone_totals() { id = r.Key, name = r.Select(wi =>wi.cf_bp_steps.cf_bp_milestones.name).FirstOrDefault(), total = r.Select(wi=>wi.cf_bp_worker_instances.bp_instance_id).Distinct().Count() }).AsEnumerable();

    }
  }
}
