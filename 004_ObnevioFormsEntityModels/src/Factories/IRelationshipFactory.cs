/*
 * Declares how a relationship is built between two entities through optional members, as
 * RelationshipFactory does.
 */
namespace Obnevio.Forms.EntityModels.Factories
{
    public interface IRelationshipFactory
    {
        relationship CreateRelationship(string name, entity entityFrom, member memberFrom, entity entityTo, member memberTo);
    }
}
