/*
 * Queries worker instance history records through the QueryObject base, adding task-level
 * grouping, status tallies and milestone rollups. Plain queries and sorted queries go straight to
 * base DoQuery overloads. The task methods group the returned rows in memory by instance and step
 * into TaskMetric objects, then filter, page or count those groups. The summary and milestone
 * methods build on GetQuery, adding filters and counts to its query before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using System.Web;

namespace Obnevio.Forms.EntityModels.QueryObjects
{

    public class WorkerHistoryQueryObject : QueryObject<cf_bp_worker_instance_history>
    {
        /// <summary>
        /// The base overload takes eager-load paths before the context, so the arguments are
        /// reordered here.
        /// </summary>
        public virtual IEnumerable<cf_bp_worker_instance_history> DoQuery(Expression<Func<cf_bp_worker_instance_history, bool>> where, IEntityContext entityContext = null, IEnumerable<String> eagerLoadString = null)
        {
            return base.DoQuery(where, eagerLoadString, entityContext);
        }

        public virtual IEnumerable<cf_bp_worker_instance_history> DoQueryWithSorting<TSort, TThenSort>(Expression<Func<cf_bp_worker_instance_history, bool>> where,
                                                    Expression<Func<cf_bp_worker_instance_history, TSort>> sortExpression,
                                                    SortDirection sortDirection = SortDirection.Ascending,
                                                    Expression<Func<cf_bp_worker_instance_history, TThenSort>> sortThenExpression = null,
                                                    SortDirection? sortThenDirection = SortDirection.Ascending,
                                                    int maximumRows = 50,
                                                    int startRowIndex = 0,
                                                    IEnumerable<String> eagerLoadString = null,
                                                    IEntityContext entityContext = null)
        {
            // All arguments, including the paging values, go to the base unchanged.
            return base.DoQuery<TSort, TThenSort>(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, eagerLoadString, entityContext);
        }

        public virtual IEnumerable<TaskMetric> DoTaskQuery<TSort, TThenSort>(Expression<Func<cf_bp_worker_instance_history, bool>> where, Expression<Func<TaskMetric, bool>> postGroupingWhere,
                                            Expression<Func<cf_bp_worker_instance_history, TSort>> sortExpression,
                                            SortDirection sortDirection = SortDirection.Ascending,
                                            Expression<Func<cf_bp_worker_instance_history, TThenSort>> sortThenExpression = null,
                                            SortDirection? sortThenDirection = SortDirection.Ascending,
                                            int maximumRows = 50,
                                            int startRowIndex = 0,
                                            IEnumerable<String> eagerLoadString = null,
                                            IEntityContext entityContext = null)
        {
            // The caller's paging values are held back from the base call, which gets -1 and 0.
            // They are applied to the filtered groups instead. Grouping runs in memory with
            // TaskKeyComparer and keeps the order in which each key first appears in the sorted
            // rows. For example, rows (1,A), (1,A), (1,B) give two groups; with startRowIndex 1
            // only the (1,B) group is returned.
            return
                base
                    .DoQuery<TSort, TThenSort>(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, -1, 0, eagerLoadString, entityContext)
                    .GroupBy(x => new TaskKey { instanceId = x.instance_id, stepId = x.step_id }, x => x, (key, values) => new TaskMetric { tKey = key, data = values }, new TaskKeyComparer())
                    .Where(postGroupingWhere.Compile())
                    .Skip(startRowIndex)
                    .Take(maximumRows)
                ;
        }

        public virtual IQueryable<cf_bp_worker_instance_history> GetQueryForTasksByDateFilter(Expression<Func<cf_bp_worker_instance_history, bool>> where, Expression<Func<cf_bp_worker_instance_history, bool>> dateFilter = null, IEnumerable<String> eagerLoadingStrings = null, IEntityContext entityContext = null)
        {
            // An optional date filter is merged into the main predicate before the query is built.
            if (dateFilter != null)
            {

                where = Utility.And(where, dateFilter);

            }

            return GetQuery(where, entityContext);
        }

        public virtual cf_v_performance_task_summary GetQueryForTasksSummary(Expression<Func<cf_bp_worker_instance_history, bool>> where, Expression<Func<cf_bp_worker_instance_history, bool>> dateFilter = null, IEntityContext entityContext = null)
        {

            // The date filter here is added as a second Where on the query rather than merged into
            // the predicate.
            var query = GetQuery(where, entityContext);

            if (dateFilter != null)
            {
                query = query.Where(dateFilter);
            }

            // Each tally is its own Count over the same filtered query, so one summary runs six
            // counts.
            var completed = query.Where(t => t.status == "complete").Count();
            // Pending covers three status values: running, tasksuspnd and suspended.
            var pending = query.Where(t => t.status == "running" || t.status == "tasksuspnd" || t.status == "suspended").Count();

            var terminate = query.Where(t => t.status == "terminate").Count();
            var interrupted = query.Where(t => t.status == "interrupte").Count();
            var skipped = query.Where(t => t.status == "skipped").Count();


            // Total counts every row whatever its status, so it can exceed the sum of the tallies
            // when other status values are present.
            var total = query.Count();


            return new cf_v_performance_task_summary()
            {
                complete = completed,
                pending = pending,
                terminate = terminate,
                interrupte = interrupted,

                skipped = skipped,
                total = total
            };
        }

        public virtual int DoQueryForCounts(Expression<Func<cf_bp_worker_instance_history, bool>> where, IEntityContext entityContext = null)
        {
            // No eager-load paths are passed, since only the row count is used.
            return base.DoQuery(where, null, entityContext).Count();
        }

        public virtual int DoQueryForTaskCounts(Expression<Func<cf_bp_worker_instance_history, bool>> where, Expression<Func<TaskMetric, bool>> postGroupingWhere, IEntityContext entityContext = null)
        {
            // Uses the same instance and step grouping as DoTaskQuery but with no sorting or
            // paging, so the count covers every group that passes the post-grouping filter.
            return
                base
                    .DoQuery(where, null, entityContext)
                    .GroupBy(x => new TaskKey { instanceId = x.instance_id, stepId = x.step_id }, x => x, (key, values) => new TaskMetric { tKey = key, data = values }, new TaskKeyComparer())
                    .Where(postGroupingWhere.Compile())
                    .Count()
                ;
        }

        public virtual IEnumerable<cf_v_milestone_history> DoQueryForMiletoneHistory(Expression<Func<cf_bp_worker_instance_history, bool>> where,IEntityContext entityContext = null)
        {
             

           // Rows are grouped by the milestone reached through each row's step. The start time
           // comes from the row with the lowest history_id and the end time from the row with the
           // highest. For ids 5, 7 and 9 in one milestone, start is row 5's start_date and end is
           // row 9's finish_date. ToList runs the query before returning.
           return GetQuery(where, entityContext).GroupBy(h=> h.cf_bp_steps.cf_bp_milestones.milestone_id
               ).Select(g => new cf_v_milestone_history() { milestone_id=  g.Key,
                   milestone_name=g.FirstOrDefault().cf_bp_steps.cf_bp_milestones.name ,
                   start_time=g.OrderBy(h=>h.history_id ).FirstOrDefault().start_date,
                   end_time=g.OrderByDescending(h=>h.history_id ).FirstOrDefault().finish_date
           
           }).ToList();
        }


    }

}
