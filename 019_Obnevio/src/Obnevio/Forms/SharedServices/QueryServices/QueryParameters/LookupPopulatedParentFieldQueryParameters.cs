
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// LookupPopulatedParentField query parameters.
    /// </summary>
    public class LookupPopulatedParentFieldQueryParameters : DCFieldsSelectorBase, ILookupPopulatedParentFieldQueryParameters
    {
        /// <summary>
        /// Construct LookupPopulatedParentFieldQueryParameters with default query options and mode
        /// </summary>
        public LookupPopulatedParentFieldQueryParameters()
        {
        }

        /// <summary>
        /// Construct LookupPopulatedParentFieldQueryParameters class with given parameters.
        /// </summary>
        /// <param name="queryParam"></param>
        public LookupPopulatedParentFieldQueryParameters(string queryParam)
            : this()
        {
            Initialize(queryParam);
        }


        /// <summary>
        /// Initialize LookupPopulatedParentFieldQueryParameters with query parameters.
        /// </summary>
        /// <param name="queryParam"></param>
        public void Initialize(string queryParam)
        {
            _FieldArrayStr = queryParam;
        }

    }
}
