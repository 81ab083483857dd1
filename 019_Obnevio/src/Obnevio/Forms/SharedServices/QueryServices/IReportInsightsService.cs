/*
 * Runs an insights report from InsightsReportParameters and returns an InsightReportParsedDC.
 */
using Obnevio.Forms.SharedServices.DataContracts.Reporting;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IReportInsightsService
  {
    InsightReportParsedDC ExecuteReportService(InsightsReportParameters analyticsDashboardParameter);
  }
}
