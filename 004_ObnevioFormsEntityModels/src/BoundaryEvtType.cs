/*
 * Filters boundary events: All (0, the default), Timer (1) or Signal (2).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BoundaryEvtType
    {
        All,
        Timer,
        Signal
    }
}
