namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public partial class cf_bp_steps
    {
        public void Remove(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Remove(this);
        }

        /// <summary>
        /// The steps of a process; with includeRootedProcesses, also those of the processes whose root it is.
        /// </summary>
        public static IQueryable<cf_bp_steps> GetStepListOfProcess(IEntityContext appContext, int processId, BpStepPreLoading preLoading, bool includeRootedProcesses)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            IQueryable<cf_bp_steps> query = context.cf_bp_steps;
            if (preLoading == BpStepPreLoading.Processes)
            {
                query = query.Include("cf_bp_processes");
            }
            else if (preLoading == BpStepPreLoading.StepFormMapping)
            {
                query = query.Include("cf_bp_step_form_mapping");
            }
            if (includeRootedProcesses)
            {
                var processIds = cf_bp_processes._GetProcessIdListById(context, processId);
                return query.Where(s => processIds.Contains(s.process_id));
            }
            return query.Where(s => s.process_id == processId);
        }

        public static List<cf_bp_steps> GetStepListOfProcessList(IEntityContext appContext, IQueryable<int> processIdList)
        {
            var processIds = processIdList.ToList();
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Where(s => processIds.Contains(s.process_id)).ToList();
        }

        /// <summary>
        /// The ids of the start events of a process that are not deleted.
        /// </summary>
        public static IEnumerable<int> FindStartingStepList(IEntityContext appContext, int processId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps
                .Where(s => s.process_id == processId && s.step_type == "startEvent" && s.is_deleted == 0)
                .OrderBy(s => s.step_id).Select(s => s.step_id).ToList();
        }

        /// <summary>
        /// The step as the context already holds it, else as read from the database.
        /// </summary>
        public static cf_bp_steps GetStartingStepFromCache(IEntityContext appContext, int processId, int stepId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Local.FirstOrDefault(s => s.process_id == processId && s.step_id == stepId)
                ?? GetStepById(appContext, processId, stepId);
        }

        /// <summary>
        /// The boundary events attached to a step of a process that are not deleted: all of them, or those of one kind.
        /// </summary>
        public static List<cf_bp_steps> GetBoundaryEventsByParentId(IEntityContext appContext, int processId, int parentStepId, BoundaryEvtType type)
        {
            var query = EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Where(s => s.process_id == processId
                && s.attachedToRef == parentStepId && s.step_type == "boundaryEvent" && s.is_deleted == 0);
            if (type != BoundaryEvtType.All)
            {
                string subType = type == BoundaryEvtType.Timer ? "timer" : "signal";
                query = query.Where(s => s.step_sub_type == subType);
            }
            return query.ToList();
        }

        /// <summary>
        /// The steps of a process of one type.
        /// </summary>
        public static List<cf_bp_steps> GetTaskList(cf_bp_processes process, string stepType)
        {
            return process.cf_bp_steps.Where(s => s.step_type == stepType).ToList();
        }

        /// <summary>
        /// The steps of a process of one type that are not deleted.
        /// </summary>
        public static List<cf_bp_steps> GetTaskListNotDeleted(cf_bp_processes process, string stepType)
        {
            return process.cf_bp_steps.Where(s => s.step_type == stepType && s.is_deleted == 0).ToList();
        }

        /// <summary>
        /// The message start events of a process.
        /// </summary>
        public static List<cf_bp_steps> GetMessageStartEventList(cf_bp_processes process)
        {
            return process.cf_bp_steps.Where(s => s.step_type == "startEvent" && s.step_sub_type == "message").ToList();
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDeleted
        {
            get => this.is_deleted != 0;
            set => this.is_deleted = (short)(value ? 1 : 0);
        }

        /// <summary>
        /// The worker instances whose boundary timer on this step is registered.
        /// </summary>
        public List<cf_bp_worker_instances> GetWorkerInsPendingOnBoundaryTimer(IEntityContext appContext)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            var workerIds = context.cf_timers.Where(t => t.trigger_type == "BoundaryTimer" && t.process_id == this.process_id && t.step_id == this.step_id)
                .Select(t => t.worker_instance_id);
            return context.cf_bp_worker_instances.Where(w => workerIds.Contains(w.instance_id)).ToList();
        }

        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Add(this);
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsInactive
        {
            get => this.is_inactive != 0;
            set => this.is_inactive = (short)(value ? 1 : 0);
        }

        /// <summary>
        /// The first step of the process of the id (see GetFirstStep(process)), its steps loaded as asked.
        /// </summary>
        public static cf_bp_steps GetFirstStep(IEntityContext appContext, int processId, BpStepPreLoading preLoading)
        {
            var steps = GetStepListOfProcess(appContext, processId, preLoading, false).Where(s => s.is_deleted == 0).OrderBy(s => s.step_id).ToList();
            return steps.FirstOrDefault(s => s.step_type == "startEvent") ?? steps.FirstOrDefault();
        }
    }
}
