using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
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

    /// <summary>
    /// do a query for the running tasks that match the filter, with the worker instance and step they run in
    /// </summary>
    public virtual IEnumerable<cf_bp_worker_instnc_to_resume> DoQueryForRunningTask(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, IEntityContext entityContext = null)
    {
      return GetQuery(where, entityContext).Include(wr => wr.cf_bp_worker_instances.cf_bp_steps);
    }

    /// <summary>
    /// the open tasks that match the filter, counted by due date for each user who holds them: the task owner,
    /// or else the one user approver of a task that no team holds
    /// </summary>
    public virtual IEnumerable<cf_v_operational_approver_totals> DoQueryForUserTotals(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, string sortBy, IEntityContext entityContext = null)
    {
      var resumes = GetQuery(where, entityContext).Include(wr => wr.task_owner_snapshot).Include(wr => wr.cf_bp_instance_approvers.Select(a => a.cf_user_snapshot)).ToList();
      var held = resumes.Select(wr => new { wr.due_date, user = wr.task_owner_snapshot ?? (wr.team == null && wr.cf_bp_instance_approvers.Count(a => a.cf_user_snapshot != null) == 1 ? wr.cf_bp_instance_approvers.First(a => a.cf_user_snapshot != null).cf_user_snapshot : null) })
        .Where(h => h.user != null);
      return SortTotals(held.GroupBy(h => h.user.id).Select(g => CountByDueDate(g.Key, g.First().user.displayname, g.First().user, false, g.Select(h => h.due_date))), sortBy);
    }

    /// <summary>
    /// the open tasks that match the filter, counted by due date for each team that holds them
    /// </summary>
    public virtual IEnumerable<cf_v_operational_approver_totals> DoQueryForTeamTotals(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, string sortBy, IEntityContext entityContext = null)
    {
      var resumes = GetQuery(where, entityContext).Where(wr => wr.team != null).Include(wr => wr.team).ToList();
      return SortTotals(resumes.GroupBy(wr => wr.team.id).Select(g => CountByDueDate(g.Key, g.First().team.name, null, g.First().team.is_deleted, g.Select(wr => wr.due_date))), sortBy);
    }

    /// <summary>
    /// the open tasks that match the filter and have an overdue chance cached for the latest history record of their
    /// worker instance (with the given weekend setting), one row a task with that chance
    /// </summary>
    public virtual IQueryable<TaskOverdueStatus> DoQueryForTaskLikelyOverdueTotals(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume, bool>> where, bool excludeWeekends, IEntityContext entityContext = null)
    {
      var predictions = EntityModelHelper.GetEntityContext(entityContext).cached_overdue_predictions.Where(p => p.exclude_weekends == excludeWeekends);
      return from wr in GetQuery(@where, entityContext)
             let lastHistoryId = wr.cf_bp_worker_instances.cf_bp_worker_instance_history.Max(h => (int?)h.history_id)
             join p in predictions on lastHistoryId equals p.history_id
             select new TaskOverdueStatus
             {
               stepId = wr.step_id,
               taskName = wr.cf_bp_worker_instances.cf_bp_steps.name,
               instanceName = wr.cf_bp_worker_instances.cf_bp_main_instances.title,
               instanceId = wr.cf_bp_worker_instances.bp_instance_id,
               resume = wr,
               total = 1,
               likelyOverdue = p.overdue_chance
             };
    }

    private static cf_v_operational_approver_totals CountByDueDate(int id, string name, cf_user_snapshot userSnapshot, bool isDeleted, IEnumerable<DateTime?> dueDates)
    {
      DateTime now = DateTime.UtcNow;
      return new cf_v_operational_approver_totals
      {
        id = id,
        name = name,
        userSnapshot = userSnapshot,
        isDeleted = isDeleted,
        overdue = dueDates.Count(d => d < now),
        dueWithin24Hours = dueDates.Count(d => d >= now && d < now.AddHours(24)),
        onTime = dueDates.Count(d => d == null || d >= now.AddHours(24))
      };
    }

    /// <summary>
    /// sortBy names a count (onTime, overdue, dueWithin24Hours) to put the largest first; else the totals go by name
    /// </summary>
    private static IEnumerable<cf_v_operational_approver_totals> SortTotals(IEnumerable<cf_v_operational_approver_totals> totals, string sortBy)
    {
      switch ((sortBy ?? string.Empty).ToLowerInvariant())
      {
        case "ontime":
          return totals.OrderByDescending(t => t.onTime).ThenBy(t => t.name).ToList();
        case "overdue":
          return totals.OrderByDescending(t => t.overdue).ThenBy(t => t.name).ToList();
        case "duewithin24hours":
          return totals.OrderByDescending(t => t.dueWithin24Hours).ThenBy(t => t.name).ToList();
        default:
          return totals.OrderBy(t => t.name).ToList();
      }
    }
  }
}
