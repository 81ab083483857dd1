/*
 * Maps a step of a process, such as an event, a task or a boundary event, which are told apart by
 * the step_type and step_sub_type strings. Lookups find steps by process and id, and also give the
 * first step, the highest id and the step count. A step is found within its process by step_id, so
 * lookups filter on process_id and step_id together. Some methods query the context, while others
 * read a process's cf_bp_steps collection, which must already hold the steps; GetFirstStepId loads
 * the process with ProcessPreLoading.Steps before calling GetFirstStep.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_bp_steps : IAggregateRoot
    {
        /// <summary>
        /// Empty sets let a new step take related rows before it is saved.
        /// </summary>
        public cf_bp_steps()
        {
            this.cf_bp_step_error_mapping = new HashSet<cf_bp_step_error_mapping>();
            this.cf_bp_task_reminders = new HashSet<cf_bp_task_reminders>();
            this.cf_bp_worker_instances = new HashSet<cf_bp_worker_instances>();
            this.cf_bp_worker_instance_history = new HashSet<cf_bp_worker_instance_history>();
            this.round_robin_distribution = new HashSet<round_robin_distribution>();
            this.simulation_task = new HashSet<simulation_task>();
            this.task_metrics_mapping = new HashSet<task_metrics_mapping>();
        }

        public short auto_offline { get; set; }
        /// <summary>
        /// For a boundary event, this holds the step_id of the step it is attached to, which
        /// GetBoundaryEventsByParentId and DoesStepCatchError compare against.
        /// </summary>
        public int? attachedToRef { get; set; }
        public virtual cf_bp_milestones cf_bp_milestones { get; set; }
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_bp_step_error_mapping> cf_bp_step_error_mapping { get; set; }
        public virtual cf_bp_step_form_mapping cf_bp_step_form_mapping { get; set; }
        public virtual cf_bp_step_workflow_mapping cf_bp_step_workflow_mapping { get; set; }
        public virtual ICollection<cf_bp_task_reminders> cf_bp_task_reminders { get; set; }
        public virtual ICollection<cf_bp_worker_instances> cf_bp_worker_instances { get; set; }
        public virtual ICollection<cf_bp_worker_instance_history> cf_bp_worker_instance_history { get; set; }
        public string definition_json { get; set; }
        public string doc { get; set; }
        public int form_id { get; set; }
        public virtual global_lfrepo_profiles global_lfrepo_profiles { get; set; }
        /// <summary>
        /// These short flags are wrapped by IsDeleted and IsInactive, which read any nonzero value
        /// as true and write 1 or 0.
        /// </summary>
        public short is_deleted { get; set; }
        public short is_inactive { get; set; }
        public int milestone { get; set; }
        public string name { get; set; }
        public int process_id { get; set; }
        public int rel_ms_offset_x { get; set; }
        public int rel_ms_offset_y { get; set; }
        public virtual ICollection<round_robin_distribution> round_robin_distribution { get; set; }
        public int? signal_catch { get; set; }
        public int? signal_throw { get; set; }
        public virtual ICollection<simulation_task> simulation_task { get; set; }
        public int step_id { get; set; }
        public string step_sub_type { get; set; }
        public string step_type { get; set; }
        public string style_json { get; set; }
        public int? subprocess_id { get; set; }
        public virtual cf_bp_processes cf_bp_subprocesses_called { get; set; }
        public int swimming_lane { get; set; }
        public virtual ICollection<task_metrics_mapping> task_metrics_mapping { get; set; }
        public Guid? unique_id { get; set; }
    
        /// <summary>
        /// The first step of a process: its start event that is not deleted, else its first step.
        /// </summary>
        public static cf_bp_steps GetFirstStep(cf_bp_processes process)
        {
            // Example: if the non-deleted steps are 1 (a task), 3 and 4 (both startEvent), the
            // result is step 3; with no start event it is step 1; with no non-deleted steps it is
            // null.
            var steps = process.cf_bp_steps.Where(s => s.is_deleted == 0).OrderBy(s => s.step_id).ToList();
            return steps.FirstOrDefault(s => s.step_type == "startEvent") ?? steps.FirstOrDefault();
        }

        /// <summary>
        /// Whether this step is a boundary error event attached to the given step that catches errorId,
        /// or catches every error when it names none.
        /// </summary>
        public bool DoesStepCatchError(int attachedStepId, int errorId)
        {
            // The step type itself is not checked. Any non-deleted step attached to the given step
            // counts if one of its error mappings names errorId, or names none and so catches
            // every error. Example: a mapping with custom_error_id null matches errorId 5, and a
            // mapping of 4 does not.
            return this.is_deleted == 0 && this.attachedToRef == attachedStepId
                && this.cf_bp_step_error_mapping.Any(m => m.custom_error_id == errorId || m.custom_error_id == null);
        }
            public virtual cf_bp_swimming_lanes cf_bp_swimming_lanes { get; set; }
    
        /// <summary>
        /// Whether this step is the first step of its process (see GetFirstStep).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsFirstStep => this.cf_bp_processes != null && GetFirstStep(this.cf_bp_processes) == this;
    
        public static cf_bp_steps GetStepById(IEntityContext appContext, int processId, int stepId)
        {
            // Reads from the database by process and step id and returns null when there is no
            // such step; deleted steps are included.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.FirstOrDefault(s => s.process_id == processId && s.step_id == stepId);
        }

        public static cf_bp_steps GetStepByIdOfProcess(cf_bp_processes process, int stepId)
        {
            // Searches only the process's loaded steps, deleted ones included.
            return process.cf_bp_steps.FirstOrDefault(s => s.step_id == stepId);
        }

        public static int GetMaxStepIdOfProcess(cf_bp_processes process)
        {
            // DefaultIfEmpty(0) makes a process with no steps give 0 instead of Max throwing; ids
            // 2, 5 and 9 give 9.
            return process.cf_bp_steps.Select(s => s.step_id).DefaultIfEmpty(0).Max();
        }

        public static int GetMaxStepIdOfProcess(IEntityContext appContext, int processId)
        {
            // The cast to int? makes Max over no rows give null, which becomes 0, instead of
            // throwing as a Max over a non-nullable empty sequence would.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Where(s => s.process_id == processId)
                .Select(s => (int?)s.step_id).Max() ?? 0;
        }

        public static int GetStepCountOfProcess(IEntityContext appContext, int processId)
        {
            // Deleted steps are counted too.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Count(s => s.process_id == processId);
        }

        /// <summary>
        /// The id of the first step of a process (see GetFirstStep); 0 when it has none.
        /// </summary>
        public static int GetFirstStepId(IEntityContext appContext, int processId)
        {
            // Steps are loaded with the process so GetFirstStep can read them; 0 means either no
            // such process or no non-deleted step.
            var process = cf_bp_processes.GetProcessByProcessId(appContext, processId, ProcessPreLoading.Steps);
            return process == null ? 0 : GetFirstStep(process)?.step_id ?? 0;
        }

        public static string GetDefinitionStringOfStep(IEntityContext appContext, int processId, int stepId)
        {
            // Null when the step does not exist or has no definition.
            return GetStepById(appContext, processId, stepId)?.definition_json;
        }
    }
}
