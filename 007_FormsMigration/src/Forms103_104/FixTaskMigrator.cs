/*
 * Resolves a user task's due date variable path to a dataset attribute id, or returns 0 when the
 * path cannot be resolved. The path is stripped of "/dataset/" and braces and split on "//". The
 * first name is matched by name against the members in AttributeMap. Each later name is matched
 * against the members of the entity associated with the previous member. The walk ends at a member
 * with no associated entity, and that member's first cf_bp_dataset attribute id is returned.
 */
using Obnevio.Forms.Routing;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Collections.Generic;

namespace FormsMigration.Forms103_104
{
    public class FixTaskMigrator
    {
        public static Int32 FixDueDateVariable(UserTask userTask, Dictionary<Int32, Tuple<member, cf_bp_dataset, Boolean, Int32>> AttributeMap)
        {
            // Example: "{/dataset/Order//Customer//Date}" becomes "Order//Customer//Date" and
            // splits into Order, Customer and Date.
            var attrNames = userTask.DueDateVariable.Replace("/dataset/", "").Replace("{", "").Replace("}", "").Split(new[] { @"//" }, StringSplitOptions.None);
            entity attributeEntityContext = null;
            bool attributeFound = false;
            var rtDataSetAttributeId = 0;

            foreach (var attrName in attrNames)
            {
                member currentMember = null;
                if (!attributeFound)
                {
                    if (attributeEntityContext == null)
                    {
                        // If several map entries share the name, only the first match is used.
                        var findAttributes = AttributeMap.Where(a => a.Value.Item1.name == attrName);
                        if (findAttributes.Any())
                        {
                            currentMember = findAttributes.First().Value.Item1;
                        }
                    }
                    else
                    {
                        var findMembers = attributeEntityContext.members.Where(m => m.name == attrName);
                        if (findMembers.Any())
                        {
                            currentMember = findMembers.First();
                        }
                    }
                }
                // This is reached with a null member either when a name is not found or when names
                // remain after a leaf member was already found, because the lookup is skipped once
                // attributeFound is set; both cases return 0.
                if (currentMember == null)
                {
                    rtDataSetAttributeId = 0;
                    break;
                }
                attributeEntityContext = currentMember.entity_associated;
                // With no associated entity the member is a leaf. If the path instead ends on a
                // member that has an entity, the id is never set and 0 is returned.
                if (attributeEntityContext == null)
                {
                    attributeFound = true;
                    // A leaf with no dataset rows keeps the current value, which is 0 at this
                    // point.
                    rtDataSetAttributeId = currentMember.cf_bp_dataset.Any() ? currentMember.cf_bp_dataset.FirstOrDefault().attribute_id : rtDataSetAttributeId;
                }
            }

            return rtDataSetAttributeId;
        }
    }
}
