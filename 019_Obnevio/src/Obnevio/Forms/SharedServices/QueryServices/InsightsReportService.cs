/*
 * Template for insights reports: the constructor fixes the time zone and creates the formatter,
 * and ExecuteReportService runs a fixed pipeline. The pipeline can first check view access for
 * queryParam.BpId, then calls the setup hook. It then reads raw data, groups it, summarizes the
 * raw and grouped data, and passes all three with the parameters to the formatter. The abstract
 * data methods take no query parameters, so subclasses must take what they need from queryParam in
 * ReportServiceSetUp, which runs before them.
 */
using System;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Insights Service:
    /// 1. Retrieves raw data and groups and summarizes it
    /// 2. Passes the results to a formatter that prepares them for rendering
    /// </summary>
    public abstract class InsightsReportService<TRawData, TGroupedData, TSummaryData, TFormatter> : IReportInsightsService where TFormatter : IReportInsightsFormatter<TRawData, TGroupedData, TSummaryData>, new()
    {
        protected readonly TimeZoneInfo userTimeZone;
        protected IWebApiContext webApiContext;
        protected bool checkIfAuthorized;
        protected IReportInsightsFormatter<TRawData, TGroupedData, TSummaryData> formatter;

        protected abstract TRawData GetRawDataList();

        protected abstract TGroupedData GetGroupedDataList(TRawData rawDataList);

        protected abstract TSummaryData GetSummaryData(TRawData rawDataList, TGroupedData groupedDataList);

        /// <summary>
        /// Inheritable method to allow services to do any kind of setup before running their query service
        /// </summary>
        protected virtual void ReportServiceSetUp(InsightsReportParameters queryParam)
        {
        }

        public InsightsReportService(IWebApiContext webApiContext, TimeZoneInfo overrideTimeZone = null, bool checkIfAuthorized = true)
        {
            this.webApiContext = webApiContext;
            // An override takes precedence; without one, the time zone comes from the current
            // logon user, which must be available at construction.
            userTimeZone = overrideTimeZone == null ? webApiContext.CurrentLogonUserStub.GetTimeZone() : overrideTimeZone;
            // The new() constraint on TFormatter lets each service build its own formatter.
            formatter = new TFormatter();
            this.checkIfAuthorized = checkIfAuthorized;
        }

        public InsightReportParsedDC ExecuteReportService(InsightsReportParameters queryParam)
        {
            if (checkIfAuthorized)
            {
                // Authorization runs before any data is read, and with checkIfAuthorized false
                // this step is skipped.
                AuthenticateDashboardService(queryParam.BpId);
            }
            ReportServiceSetUp(queryParam);

            TRawData data = GetRawDataList();
            TGroupedData formattedData = GetGroupedDataList(data);
            TSummaryData summaryData = GetSummaryData(data, formattedData);

            return formatter.FormatDataForRendering(data, formattedData, summaryData, queryParam);
        }

        private void AuthenticateDashboardService(int bpId)
        {
            AuthorizationServices authorizationServices = new AuthorizationServices(webApiContext);
            var authResult = authorizationServices.GetReportInsightsAuthorization(bpId);
            authorizationServices.CheckAuthorization(authResult, AccessType.ViewAccess);
        }
    }
}
