/*
 * Entity for a form and its settings, holding its fields, rules and lookup tokens and its links to
 * processes and steps. Several flags are short columns, each paired with a bool wrapper that reads
 * nonzero as true and writes 1 or 0. The helper methods start from the first process that holds
 * the form to reach its business process or its top-level process, and GetFormById loads a form by
 * its id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_forms : IAggregateRoot
    {
        /// <summary>
        /// Every collection starts empty, so a new form can take fields and other children, for
        /// example through AddField, before it is saved.
        /// </summary>
        public cf_forms()
        {
            this.cf_bp_dataset = new HashSet<cf_bp_dataset>();
            this.cf_bp_processes = new HashSet<cf_bp_processes>();
            this.cf_bp_step_form_mapping = new HashSet<cf_bp_step_form_mapping>();
            this.cf_fields = new HashSet<cf_fields>();
            this.cf_lookup_tokens = new HashSet<cf_lookup_tokens>();
            this.cf_rules = new HashSet<cf_rules>();
            this.modern_form_image_mapping = new HashSet<modern_form_image_mapping>();
        }

        public int? auto_index { get; set; }
        public virtual ICollection<cf_bp_dataset> cf_bp_dataset { get; set; }
        /// <summary>
        /// Processes that hold the form; GetBusinessProcess and FindTopLevelProcess read only the
        /// first one the collection yields.
        /// </summary>
        public virtual ICollection<cf_bp_processes> cf_bp_processes { get; set; }
        public virtual ICollection<cf_bp_step_form_mapping> cf_bp_step_form_mapping { get; set; }
        /// <summary>
        /// AddField sets the field's back link and adds the field here; RemoveField removes it here
        /// and also deletes it from the context.
        /// </summary>
        public virtual ICollection<cf_fields> cf_fields { get; set; }
        /// <summary>
        /// AddMissingMappingWithBusinessProcess reads tokens by form_id to find the data sources a
        /// process uses.
        /// </summary>
        public virtual ICollection<cf_lookup_tokens> cf_lookup_tokens { get; set; }
        public virtual ICollection<cf_rules> cf_rules { get; set; }
        public virtual cf_user_snapshot creator_snapshot { get; set; }
        public string custom_css { get; set; }
        public DateTime? date_created { get; set; }
        public DateTime? date_updated { get; set; }
        public string description { get; set; }
        /// <summary>
        /// The key that GetFormById matches.
        /// </summary>
        public int form_id { get; set; }
        public string form_js { get; set; }
        public FormType form_type { get; set; }
        public int? form_width { get; set; }
        /// <summary>
        /// Read and written through IsTriggerForm; SetOneFormAsTriggerForm sets it to 1.
        /// </summary>
        public short is_triggerform { get; set; }
        public string json_data { get; set; }
        public string label_pos { get; set; }
        public int? label_width { get; set; }
        public virtual ICollection<modern_form_image_mapping> modern_form_image_mapping { get; set; }
        public string name { get; set; }
        public string preview_css { get; set; }
        public string preview_logo { get; set; }
        public int? preview_theme_id { get; set; }
        public string tags { get; set; }
        public int theme_id { get; set; }
        public string title { get; set; }
        public Guid unique_id { get; set; }
        public virtual cf_user_snapshot updater_snapshot { get; set; }
        public ValidationLevel validation_level { get; set; }
        public SaveMode saveMode { get; set; }
        public short is_public { get; set; }
        public short is_responsive { get; set; }
        public short is_email_notify_set { get; set; }
        public short is_header_shown { get; set; }
        public string email_add { get; set; }
        public string email_txt { get; set; }
        public string friendly_name { get; set; }
        public string custom_error_msg { get; set; }
        public string pagination_options { get; set; }
        public string component { get; set; }
        public string wrapper { get; set; }

        /// <summary>
        /// Any nonzero stored value reads as true, but the setter only ever writes 1 or 0; the
        /// wrappers below work the same way.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsPublic { get => this.is_public != 0; set => this.is_public = (short)(value ? 1 : 0); }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsResponsive { get => this.is_responsive != 0; set => this.is_responsive = (short)(value ? 1 : 0); }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsEmailNotifySet { get => this.is_email_notify_set != 0; set => this.is_email_notify_set = (short)(value ? 1 : 0); }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsHeaderShown { get => this.is_header_shown != 0; set => this.is_header_shown = (short)(value ? 1 : 0); }

        /// <summary>
        /// The form's theme, the navigation cf_thmem under the name 013's form contract uses.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public cf_theme cf_theme { get => this.cf_thmem; set => this.cf_thmem = value; }
            /// <summary>
            /// The theme navigation; the cf_theme property reads and writes this same value.
            /// </summary>
            public virtual cf_theme cf_thmem { get; set; }

        /// <summary>
        /// The business process of the first process that holds this form.
        /// </summary>
        public cf_business_processes GetBusinessProcess()
        {
            // Null when no process holds the form; when several do, only the first one enumerated
            // counts.
            return this.cf_bp_processes.FirstOrDefault()?.cf_business_processes;
        }
    
        /// <summary>
        /// The top-level process above the first process that holds this form: that process itself when it has no parent.
        /// </summary>
        public cf_bp_processes FindTopLevelProcess()
        {
            // Starts from the same first process as GetBusinessProcess; when there is none,
            // process is null and the loop never runs.
            var process = this.cf_bp_processes.FirstOrDefault();
            // Climbs parent links until it reaches a process with no parent: for a form in process
            // C, whose parent is B and whose parent is A, A is returned.
            while (process?.cf_bp_processes_parent != null)
            {
                process = process.cf_bp_processes_parent;
            }
            return process;
        }
    
        public static cf_forms GetFormById(IEntityContext appContext, int formId)
        {
            // Returns null when no form has the id, which SetOneFormAsTriggerForm checks before
            // setting the flag.
            return EntityModelHelper.GetEntityContext(appContext).cf_forms.FirstOrDefault(f => f.form_id == formId);
        }
    }
}
