namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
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

        /// <summary>
        /// Whether a read-only section of the form holds this field: a "section" field before it (by position) that no
        /// "section-end" has closed yet.
        /// </summary>
        public bool IsInReadonlySection()
        {
            var openSections = new Stack<cf_fields>();
            foreach (var field in this.cf_forms.cf_fields.Where(f => f.position < this.position).OrderBy(f => f.position))
            {
                if (field.type == "section")
                {
                    openSections.Push(field);
                }
                else if (field.type == "section-end" && openSections.Count > 0)
                {
                    openSections.Pop();
                }
            }
            return openSections.Any(s => s.IsReadOnly);
        }
    }
}
