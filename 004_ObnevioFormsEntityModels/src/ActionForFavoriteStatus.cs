/*
 * Names the two favorites actions: AddToFavorite is 0 and RemoveFromFavorite is 1, in declaration
 * order.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ActionForFavoriteStatus
    {

        AddToFavorite,

        RemoveFromFavorite,

    }
}
