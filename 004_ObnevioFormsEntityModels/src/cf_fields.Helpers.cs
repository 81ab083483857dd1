namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;

    public partial class cf_fields
    {
        /// <summary>
        /// The first field (by form and field id) bound to a variable of the attributes group.
        /// </summary>
        public static cf_fields GetFirstFieldOfAttributesGroupingId(IEntityContext appContext, Guid attributesGroupingId)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            var attributeIds = context.attributes_grouping_map.Where(m => m.attributes_grouping_key_guid == attributesGroupingId).Select(m => m.attribute_id);
            return context.cf_fields.Where(f => attributeIds.Contains(f.attribute_id)).OrderBy(f => f.form_id).ThenBy(f => f.field_id).FirstOrDefault();
        }

        /// <summary>
        /// IsOtherAllowed as the 0/1 value 009's export reads.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public short is_otherallowed => (short)(this.IsOtherAllowed ? 1 : 0);
    }
}
