
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// External database query parameters.
    /// </summary>
    public class ExternalDatabaseQueryParameters : DCFieldsSelectorBase, IExternalDatabaseQueryParameters
    {
        /// <summary>
        /// Construct ExternalDatabaseQueryParameters class.
        /// </summary>
        public ExternalDatabaseQueryParameters()
        {
        }

        /// <summary>
        /// Construct ExternalDatabaseQueryParameters class with given parameters.
        /// </summary>
        /// <param name="dbFields"></param>
        public ExternalDatabaseQueryParameters(string dbFields)
            : this()
        {
            Initialize(dbFields);
        }

        /// <summary>
        /// Initialize ExternalDatabaseQueryParameters with query parameters.
        /// </summary>
        /// <param name="dbFields"></param>
        public void Initialize(string dbFields)
        {
            this._FieldArrayStr = dbFields;
        }

    }
}
