/*
 * A lookup rule reading an external data source, with its field mappings and tokens. Its short
 * flag columns have bool wrappers that read nonzero as true and write 1 or 0.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_lookup_rules : IAggregateRoot
    {
        /// <summary>
        /// Both collections start empty, so mappings and tokens can be added before the rule is
        /// saved.
        /// </summary>
        public cf_lookup_rules()
        {
            this.cf_field_column_mapping = new HashSet<cf_field_column_mapping>();
            this.cf_lookup_tokens = new HashSet<cf_lookup_tokens>();
        }

        public virtual cf_external_datasources cf_external_datasources { get; set; }
        public virtual ICollection<cf_field_column_mapping> cf_field_column_mapping { get; set; }
        public virtual ICollection<cf_lookup_tokens> cf_lookup_tokens { get; set; }
        public string created_by { get; set; }
        public DateTime? date_created { get; set; }
        /// <summary>
        /// Nullable; when collecting a process's data sources, AddMissingMappingWithBusinessProcess
        /// drops the rules where this is null.
        /// </summary>
        public int? external_datasource_id { get; set; }
        public short is_disabled { get; set; }
        public int lookup_rule_id { get; set; }
        public int position { get; set; }
        public string sort_by { get; set; }
        /// <summary>
        /// Read through IsSortAscending and applied together with the sort_by column.
        /// </summary>
        public short is_sort_ascending { get; set; }
        public short is_autofill_hidden { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDisabled
        {
            // Any nonzero stored value reads as disabled; the setter writes only 1 or 0.
            get => this.is_disabled != 0;
            set => this.is_disabled = (short)(value ? 1 : 0);
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsSortAscending
        {
            get => this.is_sort_ascending != 0;
            set => this.is_sort_ascending = (short)(value ? 1 : 0);
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsAutoFillHidden
        {
            get => this.is_autofill_hidden != 0;
            set => this.is_autofill_hidden = (short)(value ? 1 : 0);
        }
    }
}
