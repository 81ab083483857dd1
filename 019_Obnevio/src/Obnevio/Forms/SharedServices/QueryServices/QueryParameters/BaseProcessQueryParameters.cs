
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Base Business process query parameter class.
    /// </summary>
    public class BaseProcessQueryParameters : DCFieldsSelectorBase, IBaseProcessQueryParameters
    {
        /// <summary>
        /// Construct Business process listing parameters with given fields.
        /// </summary>
        /// <param name="process_fields"></param>
        public BaseProcessQueryParameters(string process_fields)
        {
            Initialize(process_fields);
        }

        /// <summary>
        /// Initialize process base options.
        /// </summary>
        /// <param name="process_fields"></param>
        public void Initialize(string process_fields)
        {
            _FieldArrayStr = process_fields;
        }

    }
}
