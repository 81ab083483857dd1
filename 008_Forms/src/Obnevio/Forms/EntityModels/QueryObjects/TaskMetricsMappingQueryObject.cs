using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework;
using System.Linq.Expressions;


namespace Obnevio.Forms.EntityModels.QueryObjects
{
    /// <summary>
    /// Contains queries for the task_metrics_mapping entity.
    /// </summary>
    public class TaskMetricsMappingQueryObject : QueryObject<task_metrics_mapping>
    {
        /// <summary>
        /// Queries TaskMetricsMappings with sorting, skip N number of rows, and taking M number of rows.
        /// https://docs.microsoft.com/en-us/ef/ef6/querying/
        /// </summary>
        /// <typeparam name="TSort"></typeparam>
        /// <typeparam name="TThenSort"></typeparam>
        /// <param name="where"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="sortThenExpression"></param>
        /// <param name="sortThenDirection"></param>
        /// <param name="maximumRows"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="eagerLoadString"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual IQueryable<task_metrics_mapping> DoTaskMetricQuery<TSort, TThenSort>(
            System.Linq.Expressions.Expression<Func<task_metrics_mapping, bool>> where,
            System.Linq.Expressions.Expression<Func<task_metrics_mapping, TSort>> sortExpression, SortDirection sortDirection = SortDirection.DESC,
            System.Linq.Expressions.Expression<Func<task_metrics_mapping, TThenSort>> sortThenExpression = null, SortDirection? sortThenDirection = SortDirection.DESC,
            int maximumRows = 50, int startRowIndex = 0, IEnumerable<string> eagerLoadString = null, IEntityContext entityContext = null)
        {
            return DoQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, -1, 0, eagerLoadString, entityContext).AsQueryable().Skip(startRowIndex).Take(maximumRows);
        }

        /// <summary>
        /// Queries TaskMetricsMappings together with their worker instances, approvers and owners.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual IEnumerable<task_metrics_mapping> DoTaskMetricWithApproversQuery(
            System.Linq.Expressions.Expression<Func<task_metrics_mapping, bool>> where,
            IEntityContext entityContext)
        {
            string[] eagerLoadTemplate = new string[]
            {
                "cf_bp_worker_instances",
                "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume",
                "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.cf_bp_instance_approvers",
                "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.cf_bp_instance_approvers.cf_user_snapshot",
                "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.cf_bp_instance_approvers.team",
                "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.task_owner_snapshot",
                "cf_bp_worker_instances",
                "cf_user_snapshot",
                "cf_user_snapshot1",
                "team"
            };
            return DoQuery(where, eagerLoadTemplate, entityContext);
        }

        /// <summary>
        /// Queries TaskMetricsMappings matching the filter as a queryable.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual IQueryable<task_metrics_mapping> DoTaskMetricQueryAsIQueryable(System.Linq.Expressions.Expression<Func<task_metrics_mapping, bool>> where,
            IEntityContext entityContext)
        {
            return DoQuery(where, null, entityContext).AsQueryable();
        }

        /// <summary>
        /// Queries TaskMetricsMappings matching the filter.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual IEnumerable<task_metrics_mapping> DoTaskMetricQuery(System.Linq.Expressions.Expression<Func<task_metrics_mapping, bool>> where,
            IEntityContext entityContext)
        {
            return DoQuery(where, null, entityContext);
        }

        /// <summary>
        /// Queries the count of TaskMetricsMappings matching the filter.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="entityContext"></param>
        /// <returns></returns>
        public virtual int DoQueryForTaskMetricCounts(System.Linq.Expressions.Expression<Func<task_metrics_mapping, bool>> where, IEntityContext entityContext = null)
        {
            return ((IQueryable<task_metrics_mapping>)DoQuery(where, null, entityContext)).Count();
        }
    }
}
