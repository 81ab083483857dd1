/*
 * Reads and stages changes to business process main instance entities on a forms context, taken
 * from an injected app context or passed in directly. Queries link instances to their process rows
 * through cf_bp_processes, either by filtering instances on the process bp_id or by starting from
 * processes and flattening their instances. Single-entity changes are only staged on the context,
 * while bulk deletion is handed to the context's DeleteMainInstances.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class MainInstanceRepository : IMainInstanceRepository
    {
        private readonly IFormsEntities _dbContext;
        #region Constructors

        public MainInstanceRepository(IEntityContext appContext)
        {
            if (appContext == null)
                throw new ArgumentNullException("appContext");

            this._dbContext = appContext.GetPersistenceContext();

            if (this._dbContext == null)
                throw new ArgumentException();
        }

        public MainInstanceRepository(IFormsEntities dbContext)
        {
            this._dbContext = dbContext;
        }


        #endregion

        #region IEntityRepository<cf_bp_main_instances> members

        public IQueryable<cf_bp_main_instances> All
        {
            get { return _dbContext.cf_bp_main_instances; }

        }

        public IQueryable<cf_bp_main_instances> AllIncludingProcess
        {
            // Include loads each instance's process row in the same query, so reading
            // cf_bp_processes on the results needs no further round trip.
            get { return _dbContext.cf_bp_main_instances.Include(item=>item.cf_bp_processes); }
        }

        public cf_bp_main_instances Find(object id)
        {
            return _dbContext.cf_bp_main_instances.FirstOrDefault(i => i.bp_instance_id == (int)id);
        }

        public cf_bp_main_instances FindIncluding(object id, params Expression<Func<cf_bp_main_instances, object>>[] includeProperties)
        {
            return
                _dbContext.AllIncluding(includeProperties).Where(l => l.bp_instance_id == (int)id)
                    .SingleOrDefault();
        }

        public cf_bp_main_instances FindIncludingOptimized(object id, params Expression<Func<cf_bp_main_instances, object>>[] includeProperties)
        {
            return
                _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.bp_instance_id == (int)id)
                    .SingleOrDefault();
        }

        #region Insert/Update/Delete

        public void InsertOrUpdate(cf_bp_main_instances entity)
        {
            // Id 0 marks a new instance as Added; any other id marks it Modified, rewriting every
            // mapped column on save.
            if (entity.bp_instance_id == 0)
            {
                _dbContext.Entry(entity).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(entity).State =
                    System.Data.Entity.EntityState.Modified;
            }
        }

        public void InsertGraph(cf_bp_main_instances entity)
        {
            this._dbContext.cf_bp_main_instances.Add(entity);
        }


        public void Delete(object id)
        {
            var entityToDelete = this.Find(id);
            this._dbContext.cf_bp_main_instances.Remove(entityToDelete);
        }

        #endregion

        public void Dispose()
        {
        }

        public int[] GetRunningInstanceIdsByBPIds(int[] bpIds)
        {

            IQueryable<cf_bp_processes> query = _dbContext.cf_bp_processes;

            // bpIds.Contains becomes an IN list in SQL: for bpIds {3, 5} the processes with bp_id
            // 3 or 5 are taken, their instances flattened, and only ids of instances in Running
            // status are returned.
            return query.Where(p => bpIds.Contains((int)p.bp_id))
                 .SelectMany(bp => bp.cf_bp_main_instances)
                 .Where(s => s.status == (int)RoutingMainInstanceStatus.Running)
                 .Select(z => z.bp_instance_id).ToArray();
        }

        public int GetRunningInstanceCountByBpId(int bpId)
        {
            // Counts the instances of this process whose status is either Running or the value 6.
            return
                _dbContext.cf_bp_main_instances
                .Where(mi => mi.cf_bp_processes.bp_id == bpId
                    && (mi.status == (int)RoutingMainInstanceStatus.Running || mi.status == 6)).Count();
        }

        /// <summary>
        /// use FastContains instead of Contains. This is a simple implementation
        /// of Contains using .Any optimizes the sql query
        /// </summary>
        /// <param name="bpIds">Process definition ids</param>
        /// <returns>Main InstanceIds filtered by process ids</returns>
        public int[] GetMainInstanceIdsByBPIds(int[] bpIds)
        {
            // Unlike the running lookup, every instance of the matched processes is returned
            // regardless of status.
            return _dbContext.cf_bp_processes
                 .Where(Utility.FastContains<cf_bp_processes, int>(bpIds.ToList(), "cf_business_processes.bp_id"))
                 .SelectMany(bp => bp.cf_bp_main_instances)
                 .Select(instance => instance.bp_instance_id)
                 .ToArray();
        }

        public void DeleteMainInstances(int[] mainInstanceIds, bool keepAnalyticsData, bool keepSubmissionData)
        {
            // Passes the ids and both keep flags straight to the context's own
            // DeleteMainInstances; this repository adds no filtering.
            this._dbContext.DeleteMainInstances(mainInstanceIds, keepAnalyticsData, keepSubmissionData);
        }

        public cf_bp_main_instances GetFirstMainInstance(int bpId)
        {
            // Orders the process's instances by start_date and takes the earliest, or null when
            // the process has none.
            return this._dbContext.cf_bp_main_instances.Where(mi => mi.cf_bp_processes.bp_id == bpId).OrderBy(mi => mi.start_date).FirstOrDefault();
        }
        #endregion
    }
}
