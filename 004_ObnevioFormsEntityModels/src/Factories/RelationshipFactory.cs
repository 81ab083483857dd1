/*
 * Builds the relationship from an entity (and the member that holds it, if any) to the entity a
 * member points at, and links it into the navigation collections of all four ends, so it is saved
 * with them. A member of multiplicity 0 (many rows) makes the relationship one-to-many.
 */
using System;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class RelationshipFactory : IRelationshipFactory, IDisposable
    {
        private static RelationshipFactory _current;

        public static RelationshipFactory Current
        {
            get { return _current ?? (_current = new RelationshipFactory()); }
        }

        public relationship CreateRelationship(string name, entity entityFrom, member memberFrom, entity entityTo, member memberTo)
        {
            var result = new relationship
            {
                name = name,
                entity_from = entityFrom,
                member_from = memberFrom,
                entity_to = entityTo,
                member_to = memberTo,
                relationship_type = memberTo != null && memberTo.multiplicity == 0 ? relationship_type.OneToMany : relationship_type.OneToOne
            };
            entityFrom.relationships_on_entity_from.Add(result);
            entityTo.relationships_on_entity_to.Add(result);
            memberFrom?.relationships_on_member_from.Add(result);
            memberTo?.relationships_on_member_to.Add(result);
            return result;
        }

        public void Dispose()
        {
            _current = null;
        }
    }
}
