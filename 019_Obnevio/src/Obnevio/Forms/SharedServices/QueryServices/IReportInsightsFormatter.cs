/*
 * Turns raw, grouped and summary data of caller-chosen types, together with the request
 * parameters, into an InsightReportParsedDC.
 */
using Obnevio.Forms.SharedServices.DataContracts.Reporting;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IReportInsightsFormatter<TRawData, TGroupedData, TSummaryData>
  {
    InsightReportParsedDC FormatDataForRendering(TRawData rawDataList, TGroupedData groupedDataList, TSummaryData summaryData, InsightsReportParameters analyticsDashboardParameter);
  }
}
