using Obnevio.Forms.EntityModels.Enums;
using TaskMod = Obnevio.Forms.EntityModels.EntityLists.TaskMod;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IDraftQueryParameters : IApiQueryParameters
    {
        IWorkerResumeQueryParameters WorkerResumeQueryParameters { get; }
        WorkerResumeListingMode WorkerResumeListingMode { get; }

        DraftListingMode DraftPopulationMode { get; }

    }

    public interface IFieldRuleQueryParameters : IApiQueryParameters
    {
        FieldRuleListingMode FieldRulePopulationMode { get; }
      
    }

    public interface IInstanceMetricQueryParameters : IApiQueryParameters
    {
        /// <summary>
        /// The Reporting Mode that generated the metric query parameters
        /// </summary>
        ReportingMode ReportingMode { get; }
    }

    public interface IPerformanceDashboardQueryParameters : IApiQueryParameters
    {
        Forms.EntityModels.PerformanceDashboardFilter Filter { get; } 
    }

    public interface IVariableQueryParameters : IApiQueryParameters
    {
        VariableListingMode VariablePopulationMode { get; }
    }
}
