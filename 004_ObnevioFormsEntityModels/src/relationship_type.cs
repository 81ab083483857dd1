/*
 * How a member relates to the entity it points at.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum relationship_type
    {
        OneToOne,
        OneToMany
    }
}
