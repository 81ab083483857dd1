namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Values of the query services' text parameters.
    /// </summary>
    public static class ApiQueryUtils
    {
        /// <summary>
        /// Whether a part of the answer (such as the total count) is shown.
        /// </summary>
        public enum FieldVisibility
        {
            hide,
            show
        }

        /// <summary>
        /// The fields of a listed sub-item: its status alone.
        /// </summary>
        public enum FilterFormat
        {
            status
        }
    }
}
