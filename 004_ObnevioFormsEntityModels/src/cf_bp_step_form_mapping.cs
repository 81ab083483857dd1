/*
 * Binds a step of a process to an optional form and keeps the form submissions made against that
 * binding. Add and Remove put instances into the shared context or take them out, and MarkAsDelete
 * only clears the form link, so the row stays. The static queries read through the context
 * resolved from appContext. BindFormToProcessStep is the only method here that commits, and it
 * does so by casting that same appContext to IUnitOfWork.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    public class cf_bp_step_form_mapping
    {
        /// <summary>
        /// Starts with an empty submission set, so callers can add to it without a null check.
        /// </summary>
        public cf_bp_step_form_mapping()
        {
            this.cf_form_submissions = new HashSet<cf_form_submissions>();
        }
    
        public int process_id { get; set; }
        public int step_id { get; set; }
        public Nullable<int> form_id { get; set; }
    
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual cf_forms cf_forms { get; set; }
        public virtual ICollection<cf_form_submissions> cf_form_submissions { get; set; }

        public void Add(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_step_form_mapping.Add(this);
        }

        public void Remove(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_step_form_mapping.Remove(this);
        }

        public void MarkAsDelete() {
            this.form_id = null;
        }
        public static List<cf_forms> GetFormsFromProcess(IEntityContext appContext, int processId) {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            var forms = (
                    from bps in db.cf_bp_step_form_mapping
                    where bps.process_id == processId
                    select bps.cf_forms);
            return forms.ToList();
        }

        public static void BindFormToProcessStep(IEntityContext appContext, int processId, int stepId, int formId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_bp_step_form_mapping foundStepMapping = (
                from sfm in db.cf_bp_step_form_mapping
                where sfm.process_id == processId && sfm.step_id == stepId
                select sfm)
            .FirstOrDefault();

            // When no mapping exists for the process and step, no row is created and formId is
            // dropped, yet the commit below still runs.
            if (foundStepMapping != null)
            {
                foundStepMapping.form_id = formId;
            }

            ((IUnitOfWork)appContext).Commit();
        }
    }
}
