/*
 * Declares a holder for a query hint that can be set or disabled.
 */
namespace Obnevio.Forms.EntityModels
{
    public interface IQueryHintContext
    {
        string QueryHint { get; }

        bool ApplyHint { get; }

        void SetHint(string hint);

        void DisableHint();
    }
}
