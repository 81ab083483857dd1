namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnevio.Forms.EntityModels.Repositories;

    public partial class cf_bp_processes
    {
        /// <summary>
        /// A new process of the business process, added to the context; a parent process id of 0 means none.
        /// The caller commits.
        /// </summary>
        public static cf_bp_processes Create(IEntityContext appContext, cf_business_processes newBP, string name, string createdBy, bool isGlobal, int parentProcessId)
        {
            var process = new cf_bp_processes
            {
                cf_business_processes = newBP,
                process_name = name,
                is_global = (short)(isGlobal ? 1 : 0),
                parent_process_id = parentProcessId == 0 ? (int?)null : parentProcessId
            };
            EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Add(process);
            return process;
        }

        /// <summary>
        /// The process that holds the dataset attribute.
        /// </summary>
        public static cf_bp_processes GetProcessByAttributeId(IEntityContext appContext, int attributeId, ProcessPreLoading preLoading)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            int? processId = context.cf_bp_dataset.Where(d => d.attribute_id == attributeId).Select(d => (int?)d.cf_bp_processes.process_id).FirstOrDefault();
            return processId.HasValue ? _GetProcessByProcessId(context, processId.Value, preLoading) : null;
        }

        /// <summary>
        /// Adds the form to the process, if not there yet, and stamps the business process as updated by the user.
        /// The caller commits.
        /// </summary>
        public static void AddFormProcessRelationship(IEntityContext appContext, int processId, int userId, cf_forms form)
        {
            var process = GetProcessByProcessId(appContext, processId);
            if (process == null)
            {
                return;
            }
            if (!process.cf_forms.Contains(form))
            {
                process.cf_forms.Add(form);
            }
            process.cf_business_processes?.UpdateBpMetaData(cf_users.GetSingleUserById(appContext, userId));
        }

        public static void UpdateTimeZoneByProcessId(IEntityContext appContext, int processId, string tz)
        {
            var process = GetProcessByProcessId(appContext, processId);
            if (process != null)
            {
                process.tz_setting = tz;
            }
        }

        public static void UpdateTimeZoneByBPId(IEntityContext appContext, int bpId, string tz)
        {
            foreach (var process in EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Where(p => p.bp_id == bpId).ToList())
            {
                process.tz_setting = tz;
            }
        }

        /// <summary>
        /// Sets the title given to the instances of the business process's processes.
        /// </summary>
        public static void UpdateInstanceNameByBPId(IEntityContext appContext, int bpId, string instanceName)
        {
            foreach (var process in EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Where(p => p.bp_id == bpId).ToList())
            {
                process.customized_title = instanceName;
            }
        }

        // The DeleteAll* methods mark the process's parts deleted (non-executables, which have no such flag,
        // are removed); the caller commits.
        public void DeleteAllSteps(IEntityContext appContext)
        {
            foreach (var step in EntityModelHelper.GetEntityContext(appContext).cf_bp_steps.Where(s => s.process_id == this.process_id).ToList())
            {
                step.is_deleted = 1;
            }
        }

        public void DeleteAllNonExecutables(IEntityContext appContext)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            context.cf_bp_non_executables.RemoveRange(context.cf_bp_non_executables.Where(n => n.process_id == this.process_id));
        }

        public void DeleteAllMilestones()
        {
            foreach (var milestone in this.cf_bp_milestones)
            {
                milestone.is_deleted = 1;
            }
        }

        public void DeleteAllSwimmingLanes()
        {
            foreach (var lane in this.cf_bp_swimming_lanes)
            {
                lane.is_deleted = 1;
            }
        }

        public void DeleteAllTaskReminders()
        {
            foreach (var reminder in this.cf_bp_task_reminders)
            {
                reminder.is_deleted = true;
            }
        }

        public void DeleteAllSignals(IEntityContext appContext)
        {
            foreach (var signal in EntityModelHelper.GetEntityContext(appContext).cf_bp_signals.Where(s => s.process_id == this.process_id).ToList())
            {
                signal.is_deleted = 1;
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDeleted
        {
            get => this.is_deleted != 0;
            set => this.is_deleted = (short)(value ? 1 : 0);
        }

        /// <summary>
        /// The inline sub-processes below a process, as the business process repository lists them.
        /// </summary>
        public static IEnumerable<cf_bp_processes> GetInlineSubProcessListOfProcess(IEntityContext appContext, int processId)
        {
            return new global::Forms.Persistence.EntityFramework.Repositories.BusinessProcessRepository(appContext).GetInlineSubProcessListOfProcess(processId);
        }

        /// <summary>
        /// The sub-processes of a process that gain no step in the pending save, as the business process repository
        /// finds them; the routing process clears them.
        /// </summary>
        public static IEnumerable<cf_bp_processes> GetUsefulEventSubProcess(IEntityContext appContext, int processId)
        {
            return new global::Forms.Persistence.EntityFramework.Repositories.BusinessProcessRepository(appContext).GetUsefulEventSubProcess(processId);
        }

        public void Attach(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Attach(this);
        }

        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Add(this);
        }

        public void Remove(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_processes.Remove(this);
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsActivated
        {
            get => this.is_activated != 0;
            set => this.is_activated = (short)(value ? 1 : 0);
        }

        /// <summary>
        /// The process's variable of the attribute id, or null.
        /// </summary>
        public cf_bp_dataset GetDatasetById(int attributeId)
        {
            return this.cf_bp_dataset.FirstOrDefault(d => d.attribute_id == attributeId);
        }

        /// <summary>
        /// The forms of the process by name.
        /// </summary>
        public static Dictionary<string, cf_forms> GetProcessFormInfo(IEntityContext appContext, int processId)
        {
            var process = _GetProcessByProcessId(EntityModelHelper.GetEntityContext(appContext), processId, ProcessPreLoading.None);
            return process?.cf_forms.Where(f => !string.IsNullOrEmpty(f.name)).ToDictionary(f => f.name);
        }

        /// <summary>
        /// Deletes the process's forms with their fields and the formulas they use; with updateBpMetaData the
        /// business process is stamped as updated by the deleter. The caller commits.
        /// </summary>
        public void DeleteAllForm(IEntityContext appContext, cf_users deleter, bool updateBpMetaData, IFormulaRepository formulaRepo)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            foreach (var form in this.cf_forms.ToList())
            {
                formulaRepo.DeleteFieldFormulas(formulaRepo.ObtainFieldFormulaIds(form.form_id));
                context.cf_fields.RemoveRange(form.cf_fields);
                context.cf_forms.Remove(form);
            }
            if (updateBpMetaData)
            {
                this.cf_business_processes?.UpdateBpMetaData(deleter);
            }
        }
    }
}
