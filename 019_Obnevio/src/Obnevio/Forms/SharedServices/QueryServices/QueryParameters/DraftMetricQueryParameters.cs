
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Draft Metric query parameters.
    /// </summary>
    public class DraftMetricQueryParameters: DCFieldsSelectorBase, IDraftMetricQueryParameters
    {
        /// <summary>
        /// Create query parameters for draft metric.
        /// </summary>
        /// <param name="draft_fields">Draft fields.</param>
        public DraftMetricQueryParameters(string draft_fields)
        {
            this.Initialize(draft_fields);
        }

        /// <summary>
        /// Initialize query parameters for draft.
        /// </summary>
        /// <param name="draft_fields">Draft fields.</param>
        public void Initialize(string draft_fields)
        {
            this._FieldArrayStr = draft_fields;
        }
    }
}
