namespace Obnevio.Forms.EntityModels
{
    public partial class cf_forms
    {
        /// <summary>
        /// Whether the form starts its process (is_triggerform).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsTriggerForm
        {
            get { return this.is_triggerform != 0; }
            set { this.is_triggerform = (short)(value ? 1 : 0); }
        }

        /// <summary>
        /// Puts a new field on the form; it is saved with the form.
        /// </summary>
        public void AddField(cf_fields field)
        {
            field.cf_forms = this;
            this.cf_fields.Add(field);
        }

        /// <summary>
        /// Takes the field off the form and deletes it; the caller commits.
        /// </summary>
        public void RemoveField(IEntityContext appContext, cf_fields field)
        {
            this.cf_fields.Remove(field);
            EntityModelHelper.GetEntityContext(appContext).cf_fields.Remove(field);
        }

        /// <summary>
        /// Marks the form as a trigger form (a start event's form); the caller commits.
        /// </summary>
        public static void SetOneFormAsTriggerForm(IEntityContext appContext, int formId)
        {
            var form = GetFormById(appContext, formId);
            if (form != null)
            {
                form.IsTriggerForm = true;
            }
        }
    }
}
