/*
 * Marks an entity that repositories, query objects and specifications work on as a whole.
 */
namespace Obnevio.Forms.EntityModels
{
    public interface IAggregateRoot
    {
    }
}
