/*
 * Links a form field to a column of a lookup rule's external data source, ordered by position; the
 * lookup parent and populated field rows derive from it.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_field_column_mapping
    {
        public virtual cf_fields cf_fields { get; set; }
        public virtual cf_lookup_rules cf_lookup_rules { get; set; }
        public string external_datasource_column { get; set; }
        public int field_id { get; set; }
        public int form_id { get; set; }
        public int lookup_rule_id { get; set; }
        public int mapping_id { get; set; }
        public int position { get; set; }
        /// <summary>
        /// Stored as a short behind IsColumnTableExpanded, which reads any nonzero value as true
        /// and writes back only 1 or 0.
        /// </summary>
        public short is_column_table_expanded { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsColumnTableExpanded
        {
            get => this.is_column_table_expanded != 0;
            set => this.is_column_table_expanded = (short)(value ? 1 : 0);
        }
    }
}
