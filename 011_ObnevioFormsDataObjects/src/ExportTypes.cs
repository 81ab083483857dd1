/*
 * Defines enums for what data an export covers and which view mode it comes from. These values are
 * not marked for data-contract serialization.
 */
namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    public enum ExportDataType
    {
        Instances = 0,
        SummarizeReport = 1,
        Tasks = 2,
        StaticReport        = 3,
        /// <summary>
        /// These four aliases reuse the first four values, so each pair is one value. ToString on
        /// such a value may return either name.
        /// </summary>
        InProcessForms      = Instances,
        AnalyzedReport      = SummarizeReport,
        MyTasks             = Tasks,
        AllRows             = StaticReport,
    }

    public enum ExportModeType
    {
        Default          = 0,
        Drilldown        = 1,
        CombinedDashboard= 2,
        Reports          = 3,
        SummarizeDrilldown   = 4,
        All                  = 5,
    }
}
