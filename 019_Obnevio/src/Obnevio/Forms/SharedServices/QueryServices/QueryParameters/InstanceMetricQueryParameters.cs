
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Instance Metric query parameters.
    /// </summary>
    public class InstanceMetricQueryParameters : DCFieldsSelectorBase, IInstanceMetricQueryParameters
    {
        private ReportingMode _ReportingMode;

        /// <summary>
        /// Reporting mode.
        /// </summary>
        public ReportingMode ReportingMode
        {
            get
            {
                return _ReportingMode;
            }
        }

        /// <summary>
        /// Construct Mterics query parameters.
        /// </summary>
        /// <param name="process_fields"></param>
        /// <param name="reporting_mode"></param>
        public InstanceMetricQueryParameters(string process_fields, string reporting_mode)
        {
            Initialize(process_fields, reporting_mode);
        }

        /// <summary>
        /// Initializer.
        /// </summary>
        /// <param name="process_fields"></param>
        /// <param name="reporting_mode"></param>
        public void Initialize(string process_fields, string reporting_mode)
        {
            _FieldArrayStr = process_fields;
            ReportingMode.TryParse(reporting_mode, true, out this._ReportingMode);
        }

    }
}
