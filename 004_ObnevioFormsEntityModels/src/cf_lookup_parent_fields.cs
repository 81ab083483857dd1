/*
 * A lookup rule's parent field: a field whose value the rule reads (and, when is_trigger is set, whose change runs the
 * lookup). A row of cf_field_column_mapping told apart by its Discriminator column.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public partial class cf_lookup_parent_fields : cf_field_column_mapping
    {
        public short is_trigger { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsTrigger
        {
            get => this.is_trigger != 0;
            set => this.is_trigger = (short)(value ? 1 : 0);
        }
    }
}
