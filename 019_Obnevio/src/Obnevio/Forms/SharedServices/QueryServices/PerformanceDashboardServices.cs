using System.Collections.Generic;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Base of the performance dashboards (instances, tasks): the requested fields, the dashboard filter read in the user's
    /// time zone, the row limit, and whether results are cached (option IsDashboardCacheEnabled).
    /// </summary>
    public abstract class PerformanceDashboardServices : ApiQueryServices
    {
        protected PerformanceDashboardQueryParameters _PerformanceDashboardQueryParameters;
        protected PerformanceDashboardFilter _Filter;
        protected int? maxRecords;
        protected bool useCache;

        /// <summary>The dashboard's cached results (ResultCachingHelper) and the cache entry ids they were built from.</summary>
        protected Dictionary<string, object> performanceDashboardData = new Dictionary<string, object>();
        protected List<byte[]> cachedDataBytes = new List<byte[]>();

        protected IFieldsSelector _FieldSelector => _PerformanceDashboardQueryParameters;

        protected PerformanceDashboardServices(IWebApiContext webApiContext, string performanceDashboardFields, string filter, int? limit)
            : base(webApiContext)
        {
            Initialize(performanceDashboardFields, filter, limit);
        }

        protected PerformanceDashboardServices(IEntityContext appContext, ObnevioIdentity currentUser, string performanceDashboardFields, string filter, int? limit)
            : base(appContext, currentUser)
        {
            Initialize(performanceDashboardFields, filter, limit);
        }

        private void Initialize(string performanceDashboardFields, string filter, int? limit)
        {
            _PerformanceDashboardQueryParameters = new PerformanceDashboardQueryParameters(performanceDashboardFields, filter, _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id);
            _Filter = _PerformanceDashboardQueryParameters.Filter;
            maxRecords = limit;
            useCache = _WebApiContext.OptionRepository.IsDashboardCacheEnabled();
        }

        /// <summary>The dashboard of a business process; updateCache recomputes the cached results.</summary>
        public PerformanceDashboardDC Get(int bpid, string taskSortBy, bool updateCache = false)
        {
            return GetInternal(bpid, taskSortBy, updateCache);
        }

        protected abstract PerformanceDashboardDC GetInternal(int bpid, string taskSortBy, bool updateCache = false);
    }
}
