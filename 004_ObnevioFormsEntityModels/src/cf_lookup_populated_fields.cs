/*
 * A field a lookup rule fills from an external column. A row of cf_field_column_mapping told apart by its
 * Discriminator column.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public partial class cf_lookup_populated_fields : cf_field_column_mapping
    {
    }
}
