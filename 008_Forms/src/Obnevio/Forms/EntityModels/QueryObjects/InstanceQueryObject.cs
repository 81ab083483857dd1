using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
    public class InstanceQueryObject : QueryObject<cf_bp_main_instances>, global::Forms.Persistence.EntityFramework.QueryObjects.IInstanceQueryObject
    {
        public IEnumerable<cf_bp_main_instances> EnumerableQueryByKey(int keyValue, InstancePreLoadingComponents eagerLoadingMode = null, Expression<Func<cf_bp_main_instances, bool>> where = null, IEntityContext entityContext = null)
        {
            return base.EnumerableQueryByKey("bp_instance_id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), where, entityContext);
        }
        /// <summary>
        /// Get an IQueryable to the <see cref="cf_bp_main_instances"/> table for custom query purposes
        /// </summary>
        /// <param name="where">The predicate expression representing the filter or where clause for the query</param>
        /// <param name="entityContext">If an existing <see cref="IEntityContext"/> is already in use, a developer may pass this optional parameter.  If this parameter is null, a new
        /// Entity Framework context will be created for usage by this call to the <see cref="InstanceQueryObject"/>.  Otherwise, the passed-in context will be used in this operation.</param>
        /// <returns>Based on the parameters, returns an IQueryable table of the <see cref="cf_bp_main_instances"/> table.</returns>
        public IQueryable<cf_bp_main_instances> GetQuery(Expression<Func<cf_bp_main_instances, bool>> where, IEntityContext entityContext = null)
        {
            return base.GetQuery(where, entityContext);
        }
        public cf_bp_main_instances DoViewQueryByKey(int keyValue, InstancePreLoadingComponents eagerLoadingMode = null, Expression<Func<cf_bp_main_instances, bool>> where = null, IEntityContext entityContext = null)
        {
            return EnumerableQueryByKey(keyValue, eagerLoadingMode, where, entityContext).FirstOrDefault();
        }
        public virtual IEnumerable<cf_bp_main_instances> DoViewQuery<TSort, TThenSort>(Expression<Func<cf_bp_main_instances, bool>> where,
            Expression<Func<cf_bp_main_instances, TSort>> sortExpression,
            SortDirection sortDirection = SortDirection.Ascending,
            Expression<Func<cf_bp_main_instances, TThenSort>> sortThenExpression = null,
            SortDirection? sortThenDirection = SortDirection.Ascending,
            List<string> eagerLoadingMode = null,
            IEntityContext entityContext = null)
        {
            return base.DoQuery<TSort, TThenSort>(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, eagerLoadingMode, entityContext);
        }
        public virtual IEnumerable<cf_bp_main_instances> DoViewQuery<TSort, TThenSort>(Expression<Func<cf_bp_main_instances, bool>> where, Expression<Func<cf_bp_main_instances, TSort>> sortExpression, SortDirection sortDirection = SortDirection.Ascending, Expression<Func<cf_bp_main_instances, TThenSort>> sortThenExpression = null, SortDirection? sortThenDirection = SortDirection.Ascending, int maximumRows = 50, int startRowIndex = 0, InstancePreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery<TSort, TThenSort>(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext);
        }
        /// <summary>
        /// Get a non-lazy count of records in the InstanceQueryObject
        /// </summary>
        /// <param name="where">The predicate expression representing the filter or where clause for the query or null to count all records</param>
        /// <param name="entityContext">If an existing <see cref="IEntityContext"/> is already in use, a developer may pass this optional parameter.  If this parameter is null, a new
        /// Entity Framework context will be created for usage by this call to the <see cref="InstanceQueryObject"/>.  Otherwise, the passed-in context will be used in this operation.</param>
        /// <returns>A non-lazy count of the InstanceQueryObject that returns the number of records that match the <paramref name="where"/> predicate</returns>
        public virtual int DoQueryForCounts(Expression<Func<cf_bp_main_instances, bool>> where, IEntityContext entityContext = null)
        {
            return base.GetQuery(where, entityContext).Count();
        }
        protected IEnumerable<string> GetEagerLoadingEntities(InstancePreLoadingComponents eagerLoadingMode)
        {
            if (eagerLoadingMode == null) return null;
            List<string> list = new List<string>();
            #region steps
            if (eagerLoadingMode.Components != null)
            {
                foreach (InstanceComponents component in eagerLoadingMode.Components)
                {
                    IEnumerable<string> entities = this.EagerLoadingMappingForSteps(component);
                    if (entities != null)
                        list.AddRange(entities);
                }
            }
            #endregion
            return list.Distinct();
        }
        private IEnumerable<string> EagerLoadingMappingForSteps(InstanceComponents pComponent)
        {
            switch (pComponent)
            {
                case InstanceComponents.Steps:
                    return new string[] { "cf_bp_processes.cf_bp_steps" };
                case InstanceComponents.WorkerInstances:
                    return new string[] { "cf_bp_worker_instances", "cf_bp_worker_instances.cf_bp_steps" };
                case InstanceComponents.WorkerInstancesHistory:
                    return new string[] { "cf_bp_worker_instances.cf_bp_worker_instance_history", "cf_bp_worker_instances.cf_bp_worker_instnc_to_resume" };
                default:
                    return null;
            }
        }
    }
}
