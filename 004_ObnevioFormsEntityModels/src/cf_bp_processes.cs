/*
 * Maps a process of a business process and provides the lookups other code uses to find processes
 * by id, form, business process or root. A process links upward to a parent and a root process.
 * The id list query follows the root link, and the time zone lookup climbs the parent link. The
 * public static methods resolve the context through EntityModelHelper.GetEntityContext and hand it
 * to the underscore-prefixed overloads, which take the raw context. Single lookups run at once
 * through FirstOrDefault and give null when nothing matches, while id lists stay IQueryable so
 * callers can compose them into larger queries.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Collections.Generic;
    using global::Forms.Persistence.EntityFramework.Repositories;

    public partial class cf_bp_processes : IAggregateRoot
    {
        /// <summary>
        /// Every collection navigation starts as an empty HashSet, so code such as
        /// DeleteAllMilestones can iterate a new, unsaved process and callers can add children
        /// without a null check.
        /// </summary>
        public cf_bp_processes()
        {
            this.cf_bp_dataset = new HashSet<cf_bp_dataset>();
            this.cf_bp_lfrepo_profiles = new HashSet<cf_bp_lfrepo_profiles>();
            this.cf_bp_main_instances = new HashSet<cf_bp_main_instances>();
            this.cf_bp_milestones = new HashSet<cf_bp_milestones>();
            this.cf_bp_non_executables = new HashSet<cf_bp_non_executables>();
            this.cf_bp_processes_all_children = new HashSet<cf_bp_processes>();
            this.cf_bp_steps = new HashSet<cf_bp_steps>();
            this.cf_bp_swimming_lanes = new HashSet<cf_bp_swimming_lanes>();
            this.cf_bp_task_reminders = new HashSet<cf_bp_task_reminders>();
            this.cf_bp_transitions = new HashSet<cf_bp_transitions>();
            this.cf_forms = new HashSet<cf_forms>();
            this.entity = new HashSet<entity>();
            this.cf_bp_signals = new HashSet<cf_bp_signals>();
        }

        public int? bp_id { get; set; }
        public virtual ICollection<cf_bp_dataset> cf_bp_dataset { get; set; }
        public virtual ICollection<cf_bp_lfrepo_profiles> cf_bp_lfrepo_profiles { get; set; }
        public virtual ICollection<cf_bp_main_instances> cf_bp_main_instances { get; set; }
        public virtual ICollection<cf_bp_milestones> cf_bp_milestones { get; set; }
        public virtual ICollection<cf_bp_non_executables> cf_bp_non_executables { get; set; }
        /// <summary>
        /// cf_bp_processes_parent is the process directly above this one and is null at the top,
        /// which is where GetTimeZoneByProcessId stops climbing; Create sets parent_process_id and
        /// turns an id of 0 into null.
        /// </summary>
        public virtual cf_bp_processes cf_bp_processes_parent { get; set; }
        /// <summary>
        /// root_process_id ties a process to the top of its tree: _GetProcessIdListById gathers the
        /// processes whose root is a given id, and GetMainProcessOfBp treats a null root as
        /// top-level.
        /// </summary>
        public virtual cf_bp_processes cf_bp_processes_root { get; set; }
        public virtual ICollection<cf_bp_processes> cf_bp_processes_all_children { get; set; }
        public virtual ICollection<cf_bp_steps> cf_bp_steps { get; set; }
        public virtual ICollection<cf_bp_swimming_lanes> cf_bp_swimming_lanes { get; set; }
        public virtual ICollection<cf_bp_task_reminders> cf_bp_task_reminders { get; set; }
        public virtual ICollection<cf_bp_transitions> cf_bp_transitions { get; set; }
        public virtual cf_business_processes cf_business_processes { get; set; }
        public virtual ICollection<cf_forms> cf_forms { get; set; }
        public string customized_title { get; set; }
        public string description { get; set; }
        public virtual ICollection<entity> entity { get; set; }
        public string full_name { get; set; }
        /// <summary>
        /// These short flags hold 0 or 1 and are wrapped by IsActivated, IsDeleted and IsGlobal,
        /// which read any nonzero value as true.
        /// </summary>
        public short is_activated { get; set; }
        public short is_deleted { get; set; }
        public short is_global { get; set; }
        public int? parent_process_id { get; set; }
        public int process_id { get; set; }
        public string process_name { get; set; }
        public int? root_process_id { get; set; }
        public int? start_entity_id { get; set; }
        public virtual entity starting_entity { get; set; }
        public int step_id { get; set; }
        public string style_json { get; set; }
        public int submission_id { get; set; }
        public string type { get; set; }
        public string tz_setting { get; set; }
        public Guid? unique_id { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword namespace serve as the property name.
        /// </summary>
        public string @namespace { get; set; }
        public bool is_autoTriggered { get; set; }
        public virtual ICollection<cf_bp_signals> cf_bp_signals { get; set; }
    
        /// <summary>
        /// The ids of a process and of every process whose root it is.
        /// </summary>
        public static IQueryable<int> _GetProcessIdListById(IFormsEntities dbContext, int processId)
        {
            // For process 7 this yields 7 plus the id of every process whose root_process_id is 7;
            // the query is deferred, so GetStepListOfProcess embeds it as a subquery instead of
            // running it.
            return dbContext.cf_bp_processes.Where(p => p.process_id == processId || p.root_process_id == processId).Select(p => p.process_id);
        }

        public static cf_bp_processes _GetProcessByProcessId(IFormsEntities dbContext, int processId, ProcessPreLoading preLoading)
        {
            IQueryable<cf_bp_processes> query = dbContext.cf_bp_processes;
            // Steps are eagerly loaded only for Steps or All; any other preloading value reads
            // just the process row.
            if (preLoading == ProcessPreLoading.Steps || preLoading == ProcessPreLoading.All)
            {
                query = query.Include("cf_bp_steps");
            }
            return query.FirstOrDefault(p => p.process_id == processId);
        }
    
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsGlobal
        {
            // The getter treats any nonzero value as true, and the setter writes only 1 or 0.
            get => this.is_global != 0;
            set => this.is_global = (short)(value ? 1 : 0);
        }
    
        /// <summary>
        /// The default of None reads only the process itself; GetFirstStepId passes Steps because
        /// GetFirstStep works on the loaded cf_bp_steps collection.
        /// </summary>
        public static cf_bp_processes GetProcessByProcessId(IEntityContext appContext, int processId, ProcessPreLoading includeOptions = ProcessPreLoading.None)
        {
            return _GetProcessByProcessId(EntityModelHelper.GetEntityContext(appContext), processId, includeOptions);
        }

        public static IQueryable<int> GetProcessIdListById(IEntityContext appContext, int processId)
        {
            // The returned query runs again on every enumeration; GetStepListOfProcessList runs it
            // once with ToList before filtering steps.
            return _GetProcessIdListById(EntityModelHelper.GetEntityContext(appContext), processId);
        }

        /// <summary>
        /// The main (global, top-level) process of a business process.
        /// </summary>
        public static cf_bp_processes GetMainProcessOfBp(IEntityContext appContext, int bpId)
        {
            // Main means the process belongs to the business process, has is_global exactly 1 and
            // has no root process.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_processes
                .FirstOrDefault(p => p.bp_id == bpId && p.is_global == 1 && p.root_process_id == null);
        }

        /// <summary>
        /// The time zone setting of the top-level process above a process.
        /// </summary>
        public static string GetTimeZoneByProcessId(IEntityContext appContext, int processId)
        {
            var process = GetProcessByProcessId(appContext, processId);
            // Example: if process 12 has parent 5 and process 5 has no parent, the loop ends on 5
            // and returns 5's tz_setting, not 12's; an unknown id gives null through the
            // null-conditional operators.
            while (process?.cf_bp_processes_parent != null)
            {
                process = process.cf_bp_processes_parent;
            }
            return process?.tz_setting;
        }

        public static cf_bp_processes GetProcessByFormId(IEntityContext appContext, int formId, ProcessPreLoading preLoading = ProcessPreLoading.None)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            // The query, with its preloading, comes from
            // BusinessProcessRepository._GetProcessQuery, and the result is the first process
            // whose forms contain the form id, or null.
            return BusinessProcessRepository._GetProcessQuery(context, preLoading)
                .FirstOrDefault(p => p.cf_forms.Any(f => f.form_id == formId));
        }
    }
}
