namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnevio.Forms.CommonUtils;

    public partial class attributes_grouping_key
    {
        /// <summary>
        /// New attributes-group ids, none of them stored yet: the ids a copied report gives its groups.
        /// </summary>
        public static List<Guid> GetAGKGuidList(IEntityContext appContext, int count)
        {
            var keys = EntityModelHelper.GetEntityContext(appContext).attributes_grouping_key;
            var result = new List<Guid>();
            while (result.Count < count)
            {
                var guid = Guid.NewGuid();
                if (!result.Contains(guid) && !keys.Any(k => k.attributes_grouping_key_guid == guid))
                {
                    result.Add(guid);
                }
            }
            return result;
        }

        /// <summary>
        /// Whether every one of the groups is stored.
        /// </summary>
        public static bool IsAttributesGroupsExist(IEntityContext appContext, List<Guid> agkGuids)
        {
            var distinct = agkGuids.Distinct().ToList();
            return EntityModelHelper.GetEntityContext(appContext).attributes_grouping_key.Count(k => distinct.Contains(k.attributes_grouping_key_guid)) == distinct.Count;
        }

        /// <summary>
        /// Whether every one of the groups stands for a single variable, as a group of one report column does.
        /// </summary>
        public static bool IsIndividualAttributesGroupsExist(IEntityContext appContext, List<Guid> agkGuids)
        {
            var distinct = agkGuids.Distinct().ToList();
            return !EntityModelHelper.GetEntityContext(appContext).attributes_grouping_map.Where(m => distinct.Contains(m.attributes_grouping_key_guid))
                .GroupBy(m => m.attributes_grouping_key_guid).Any(g => g.Count() != 1);
        }

        /// <summary>
        /// The group's variables, each with the business process it belongs to.
        /// </summary>
        public List<v_attributes_bp> GetAttributeBPDCList()
        {
            return (this.attributes_grouping_map ?? new List<attributes_grouping_map>()).Where(m => m.cf_bp_dataset != null).Select(m => new v_attributes_bp
            {
                BpId = m.cf_bp_dataset.cf_bp_processes?.bp_id ?? 0,
                BpName = m.cf_bp_dataset.cf_bp_processes?.cf_business_processes?.name,
                AttributeId = m.attribute_id,
                AttributeName = m.cf_bp_dataset.attribute_name,
                AttributeType = m.cf_bp_dataset.attribute_type
            }).ToList();
        }

        /// <summary>
        /// The type of the group's variables (they share one), or null when the group holds none.
        /// </summary>
        public AttributeType? GetAttributeType()
        {
            var type = this.attributes_grouping_map?.Select(m => m.cf_bp_dataset?.attribute_type).FirstOrDefault(t => t != null);
            return type == null ? (AttributeType?)null : EnumUtility.GetValueFromDescription<AttributeType>(type.ToLower());
        }
    }
}
