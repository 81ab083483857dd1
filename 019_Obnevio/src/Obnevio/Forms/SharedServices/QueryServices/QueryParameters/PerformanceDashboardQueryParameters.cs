/*
 * Turns a performance dashboard request into a field selection and a PerformanceDashboardFilter.
 * The constructor hands off to Initialize, which stores the raw field string for the base
 * selector. Initialize then builds the filter through the static parser, converting from the
 * user's time zone to UTC. The parser can also be called directly with several JSON fragments.
 */
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class PerformanceDashboardQueryParameters : DCFieldsSelectorBase, IPerformanceDashboardQueryParameters 
    {
        private PerformanceDashboardFilter _PerformanceDashboardFilter;

        public PerformanceDashboardFilter Filter { get { return _PerformanceDashboardFilter;} }

        public PerformanceDashboardQueryParameters(string process_fields, string filter, string userTimeZoneId)
        {
            Initialize(process_fields, filter, userTimeZoneId);
        }

        public void Initialize(string process_fields, string filter, string userTimeZoneId)
        {
            _FieldArrayStr = process_fields;

            _PerformanceDashboardFilter = ParsePerformanceDashboardFilter(
                new List<string>() { filter }, 
                sourceTimeZone: userTimeZoneId, 
                destinationTimeZone: "UTC");
        }

        /// <summary>
        /// Later fragments in the list are applied over earlier ones, so a property present in two
        /// fragments keeps the last value. Null or empty entries are skipped, and an empty list
        /// still yields a filter with both zones set and SetupDateFilter run.
        /// </summary>
        public static PerformanceDashboardFilter ParsePerformanceDashboardFilter(List<string> filters, string sourceTimeZone, string destinationTimeZone)
        {
            PerformanceDashboardFilter performanceDashboardFilter = new PerformanceDashboardFilter();
            performanceDashboardFilter.SetSourceTimeZone(sourceTimeZone); // The timezone from where the parameter are sent, user timezone
            performanceDashboardFilter.SetDestinationTimeZone(destinationTimeZone); // The timezone that we are converting to, UTC

            foreach (string filterJson in filters)
            {
                if (!string.IsNullOrEmpty(filterJson))
                {
                    JsonConvert.PopulateObject(filterJson, performanceDashboardFilter);    
                }
            }
            performanceDashboardFilter.SetupDateFilter();
            return performanceDashboardFilter;
        }
    }
}
