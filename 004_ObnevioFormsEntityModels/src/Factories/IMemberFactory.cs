/*
 * The contract that MemberFactory fulfils: primitive and complex members, with multiplicity 1
 * unless one is given, grouping maps, and members built from a form field's name and type.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Factories
{
    public interface IMemberFactory
    {
        member CreatePrimitiveMember(string name, string displayName, primitive_type type, entity parentEntity, int? multiplicity = 1);

        member CreateComplexMember(string name, string displayName, entity parentEntity, int? multiplicity = 1);

        attributes_grouping_map CreateAttributesGroupingMap();

        member CreateMemberFromFieldInfo(string name, string fieldType, int? rangeMin, int? rangeMax, entity parentEntity, IEnumerable<member> existingMembers);
    }
}
