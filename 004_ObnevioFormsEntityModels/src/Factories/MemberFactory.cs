/*
 * Builds the members (variables) of an entity. A complex member (collection, table, address,
 * geolocation) has the Custom type and points at an entity of its own; a multiplicity of 0 stands
 * for many rows. The new member is linked to its parent entity only; it is saved with it. A new
 * attribute is mapped to a grouping key of its own, under which reports group it.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class MemberFactory : IMemberFactory, IDisposable
    {
        private static MemberFactory _current;

        public static MemberFactory Current
        {
            get { return _current ?? (_current = new MemberFactory()); }
        }

        public member CreatePrimitiveMember(string name, string displayName, primitive_type type, entity parentEntity, int? multiplicity = 1)
        {
            return new member
            {
                name = name,
                display_name = displayName,
                member_type_id = (int)type,
                parent_entity = parentEntity,
                multiplicity = multiplicity,
                unique_id = Guid.NewGuid()
            };
        }

        public member CreateComplexMember(string name, string displayName, entity parentEntity, int? multiplicity = 1)
        {
            return CreatePrimitiveMember(name, displayName, primitive_type.Custom, parentEntity, multiplicity);
        }

        /// <summary>
        /// The member of a form field of the given type, named by name made a valid variable name that no member of
        /// existingMembers holds (case aside): collection and table fields get a complex member of many rows, address and
        /// geolocation fields a complex member of one, other fields a primitive member of their type, not repeatable.
        /// The range of a number field stays on the field; a member holds none.
        /// </summary>
        public member CreateMemberFromFieldInfo(string name, string fieldType, int? rangeMin, int? rangeMax, entity parentEntity, IEnumerable<member> existingMembers)
        {
            string memberName = NameHelper.Current.GetVariableValidatedName(existingMembers, typeof(member).GetProperty(nameof(member.name)), name ?? string.Empty, true);
            if (fieldType == "collection" || fieldType == "table")
            {
                return CreateComplexMember(memberName, memberName, parentEntity, 0);
            }
            if (VariableHelper.Current.IsComplexType(fieldType))
            {
                return CreateComplexMember(memberName, memberName, parentEntity, null);
            }
            return CreatePrimitiveMember(memberName, memberName, VariableHelper.Current.getPrimitiveDataType(fieldType), parentEntity, null);
        }

        public attributes_grouping_map CreateAttributesGroupingMap()
        {
            return new attributes_grouping_map { attributes_grouping_key = new attributes_grouping_key { attributes_grouping_key_guid = Guid.NewGuid() } };
        }

        public void Dispose()
        {
            _current = null;
        }
    }
}
