/*
 * Zero-based enums that InsightsReportParameters uses for view type, sort method and heat-map
 * mode.
 */
namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  public enum ApproverType
  {
    User = 0,
    Team = 1
  }

  public enum HeatMapMode
  {
    PendingTaskMap = 0,
    AccumulationRateMap = 1
  }

  public enum SortType
  {
    Alphabetically = 0,
    NumberOfTasks = 1
  }
}
