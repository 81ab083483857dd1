
/*
 * Defines the empty marker interface that every query parameter interface here extends, and a set
 * of narrower parameter interfaces for drafts, field rules, metrics, dashboards, variables and
 * lookups. Since IApiQueryParameters has no members, it only groups these types. Each child adds
 * the listing mode or filter for its own entity, and types that also extend IFieldsSelector carry
 * field selection. Several interfaces have no members of their own and differ only by type.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// The parameters of a query: the listing modes ("mode") the caller asked for; field selection comes with IFieldsSelector.
    /// </summary>
    public interface IApiQueryParameters
    {
    }

    public interface IDraftQueryParameters : IApiQueryParameters
    {
        /// <summary>
        /// Nested parameters for worker resumes loaded with a draft; the WorkerResumeListingMode
        /// beside it gives the resume mode directly.
        /// </summary>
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

    public interface IBaseProcessQueryParameters : IApiQueryParameters
    {
    }

    public interface IDataQueryParameters : IApiQueryParameters
    {
    }

    /// <summary>
    /// Its only contents come from IFieldsSelector, so it selects fields and nothing else.
    /// </summary>
    public interface IDraftMetricQueryParameters : IApiQueryParameters, IFieldsSelector
    {
    }

    public interface IExternalDatabaseQueryParameters : IApiQueryParameters
    {
    }

    public interface ILookupPopulatedParentFieldQueryParameters : IApiQueryParameters
    {
    }

    public interface ILookupTokenMatchQueryParameters : IApiQueryParameters
    {
    }

    public interface ITeamMemberQueryParameters : IApiQueryParameters, IFieldsSelector
    {
    }

    public interface ITeamRoleQueryParameters : IApiQueryParameters, IFieldsSelector
    {
    }
}
