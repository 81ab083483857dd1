/*
 * Maps a process instance and its related worker instances, submissions, errors and variables.
 * Create fills in defaults and stages the new row. The single-instance lookups all go through
 * _GetMainProcessInstanceQueryByProcessMainInstanceId, which applies an optional filter, then an
 * optional eager load, then the id match. ClearConvergInstsWithSteps changes worker instances that
 * belong to status 1 instances. None of the methods saves; changes stay on the context the caller
 * passes in or resolves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Obnevio.Forms.EntityModels
{
    public partial class cf_bp_main_instances : IAggregateRoot
    {
        /// <summary>
        /// The navigation collections start empty, so a new instance can be filled in before it is
        /// attached to any context.
        /// </summary>
        public cf_bp_main_instances()
        {
            this.cf_bp_worker_instances = new HashSet<cf_bp_worker_instances>();
            this.cf_submissions = new HashSet<cf_submissions>();
            this.bp_instance_error = new HashSet<bp_instance_error>();
            this.formatted_variables = new HashSet<formatted_variables>();
            this.list_variable_entries = new HashSet<list_variable_entries>();
        }
    
        public int bp_instance_id { get; set; }
        public int ref_bp_instance_id { get; set; }
        public int process_id { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> end_date { get; set; }
        /// <summary>
        /// ClearConvergInstsWithSteps filters on status 1, and IsTerminated treats status 3 and
        /// status 4 as terminated.
        /// </summary>
        public int status { get; set; }
        public string title { get; set; }
        public int user_snapshot_id { get; set; }
        public Nullable<int> lastacted_snapshot_id { get; set; }
        public string lastacted_comment { get; set; }
        public Nullable<System.DateTime> lastacted_date { get; set; }
        public string bp_name { get; set; }
        public bool submission_data_removed { get; set; }
        public bool stats_removed { get; set; }

        public virtual ICollection<cf_bp_worker_instances> cf_bp_worker_instances { get; set; }
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_submissions> cf_submissions { get; set; }
        public virtual cf_user_snapshot cf_user_snapshot { get; set; }
        public virtual cf_user_snapshot lastacted_snapshot { get; set; }
        public virtual ICollection<bp_instance_error> bp_instance_error { get; set; }
        public virtual ICollection<formatted_variables> formatted_variables { get; set; }
        public virtual ICollection<list_variable_entries> list_variable_entries { get; set; }
        public virtual main_instance_data main_instance_data { get; set; }
        public virtual main_instance_extended_data main_instance_extended_data { get; set; }

        /// <summary>
        /// Stages the insert on a context the caller already holds; Create uses this after it has
        /// filled in its defaults.
        /// </summary>
        internal void _Add( IFormsEntities db )
        {
            db.cf_bp_main_instances.Add( this );
        }

        #region Entity Attach/Detach

        /// <summary>
        /// Once detached, the context no longer tracks changes to this object or saves them.
        /// </summary>
        public void Detach(IEntityContext appContext)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            db.ConvertToObjectContext().Detach(this);
        }
        #endregion

        #region Query

        /// <summary>
        /// Resolves the context and delegates, so it returns null when no instance matches the id
        /// and the optional condition.
        /// </summary>
        public static cf_bp_main_instances GetMainProcessInstanceByProcessMainInstanceId( IEntityContext appContext, int mainProcessInstanceId, MainInstancePreLoading preLoadingMode = MainInstancePreLoading.None, System.Linq.Expressions.Expression<Func<cf_bp_main_instances, bool>> condition = null )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            return _GetMainProcessInstanceByProcessMainInstanceId( db, mainProcessInstanceId, preLoadingMode, condition );
        }

        internal static cf_bp_main_instances _GetMainProcessInstanceByProcessMainInstanceId( IFormsEntities db, int mainProcessInstanceId, MainInstancePreLoading preLoadingMode, System.Linq.Expressions.Expression<Func<cf_bp_main_instances, bool>> condition = null )
        {
            return _GetMainProcessInstanceQueryByProcessMainInstanceId( db, mainProcessInstanceId, preLoadingMode, condition ).FirstOrDefault();
        }

        /// <summary>
        /// The caller's condition is applied first, then the Include chosen by the preloading mode,
        /// then the id match. The None mode and any unrecognised mode return the query without an
        /// Include. Example: mode Process, the condition x =&gt; x.status == 1 and id 42 give
        /// instance 42 with its process loaded, or no row if its status is not 1.
        /// </summary>
        internal static IQueryable<cf_bp_main_instances> _GetMainProcessInstanceQueryByProcessMainInstanceId(IFormsEntities db, int mainProcessInstanceId, MainInstancePreLoading preLoadingMode, System.Linq.Expressions.Expression<Func<cf_bp_main_instances, bool>> condition = null)
        {
            IQueryable<cf_bp_main_instances> baseQuery = db.cf_bp_main_instances;
            if (condition != null)
            {
                baseQuery = baseQuery.Where(condition);
            }

            switch (preLoadingMode)
            {
                case MainInstancePreLoading.WorkerInstance:
                    baseQuery = baseQuery.Include("cf_bp_worker_instances");
                    break;
                case MainInstancePreLoading.Process:
                    baseQuery = baseQuery.Include("cf_bp_processes");
                    break;
                case MainInstancePreLoading.None:
                default:
                    return baseQuery.Where(mpi => mpi.bp_instance_id == mainProcessInstanceId);
            }

            return baseQuery.Where(mpi => mpi.bp_instance_id == mainProcessInstanceId);
        }

        /// <summary>
        /// Contains becomes an IN list in SQL, so an empty array matches no rows. The SQL runs only
        /// when the result is enumerated, so the context must still be usable then, and any LINQ
        /// applied afterwards runs in memory.
        /// </summary>
        internal static IEnumerable<cf_bp_main_instances> _GetMainProcessInstanceByProcessMainInstanceIdList(IFormsEntities db, int[] mainInstanceIdList)
        {
            return db.cf_bp_main_instances
                .Where(mi => mainInstanceIdList.Contains(mi.bp_instance_id))
                .AsEnumerable<cf_bp_main_instances>();
        }

        /// <summary>
        /// Reaches the main instance through its worker instance. The result is null when the
        /// worker instance is missing or its main instance has process_id 0.
        /// </summary>
        public static cf_bp_main_instances GetMainProcessInstanceByProcessWorkerInstanceId( IEntityContext appContext, int processWorkerInstanceId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            return Obnevio.Forms.EntityModels.cf_bp_worker_instances
                ._GetProcessWorkerInstanceById( db, processWorkerInstanceId )
                .Select( pwi => pwi.cf_bp_main_instances )
                .Where( mpi => mpi.process_id != 0 )
                .FirstOrDefault();
        }

        public void Create( IEntityContext appContext )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            // A reference id of 0 means there is no referenced instance. When the referenced
            // instance is not found, the caller's user_snapshot_id is kept.
            if ( this.ref_bp_instance_id != 0 )
            {
                cf_bp_main_instances refMainInstance = _GetMainProcessInstanceByProcessMainInstanceId( db, this.ref_bp_instance_id, MainInstancePreLoading.None );
                if ( refMainInstance != null )
                {
                    this.user_snapshot_id = refMainInstance.user_snapshot_id;
                }
            }
            // Set UTC time for start_date
            this.start_date = DateTime.SpecifyKind( DateTime.UtcNow, DateTimeKind.Unspecified );
            this._Add( db );
        }

        /// <summary>
        /// Returns false both when no instance has this id and when its status is neither 3 nor 4.
        /// </summary>
        public static bool IsTerminated( IEntityContext appContext, int mainInstanceId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            return db.cf_bp_main_instances
                .Where( i => i.bp_instance_id == mainInstanceId )
                .Any( i => i.status == 3 || i.status == 4 );
        }

        /// <summary>
        /// Projecting to int? lets a missing instance or a missing process come back as null
        /// instead of failing to convert to int. GetValueOrDefault then turns that null into 0.
        /// </summary>
        public static int GetBPIdByMainInstanceId( IEntityContext appContext, int mainProcessInstanceId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            return _GetMainProcessInstanceQueryByProcessMainInstanceId( db, mainProcessInstanceId, MainInstancePreLoading.None ).Select( mi => ( int? )mi.cf_bp_processes.bp_id ).FirstOrDefault().GetValueOrDefault();
        }

        /// <summary>
        /// mainInsts stays a subquery inside the worker-instance SQL. When steps is empty, nothing
        /// matches. The foreach loads the matching rows once, and each matching row moves from
        /// Merged to Complete and is marked through MarkAsDeleted. Nothing is saved here.
        /// </summary>
        public static void ClearConvergInstsWithSteps( IEntityContext appContext, int processId, ICollection<int> steps )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            var mainInsts = db.cf_bp_main_instances.Where( item => item.process_id == processId && item.status == (int)RoutingMainInstanceStatus.Running ).Select( item => item.bp_instance_id );
            // Both the main instance's process_id and the worker's current_process_id must equal
            // processId.
            var workerInsts = db.cf_bp_worker_instances
                                .Where( item => mainInsts.Contains( item.bp_instance_id )
                                             && item.current_process_id == processId
                                             && steps.Contains( item.current_step_id )
                                             && item.status == RoutingInstanceStatus.Merged );

            foreach (var workerInst in workerInsts)
            {
                workerInst.status = RoutingInstanceStatus.Complete;
                workerInst.MarkAsDeleted();
            }
        }

        #endregion
    }
}
