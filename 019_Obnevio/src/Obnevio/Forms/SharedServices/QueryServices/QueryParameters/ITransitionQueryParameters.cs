
/*
 * Declares the parameter interfaces for steps, submissions, routing objects, transitions, lookup
 * rules, milestones, swimming lanes and non-executables, each holding its own listing mode.
 * Routing object parameters nest step and transition parameters. Submission parameters nest
 * payment history parameters. Lookup rule parameters nest external database, token match and
 * populated parent field parameters. These nested properties have setters, so the tree can be
 * filled in after creation.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IStepQueryParameters : IApiQueryParameters
    {
        StepListingMode StepPopulationMode { get; }

    }
    public interface ISubmissionQueryParameters : IApiQueryParameters
    {
        SubmissionListingMode SubmissionPopulationMode { get; }
        IPaymentHistoryQueryParameters PaymentHistoryParameters { get; set; }
    }

    public interface IRoutingObjectQueryParameters : IApiQueryParameters
    {
        RoutingObjectListingMode RoutingObjectPopulationMode { get; }
        IStepQueryParameters StepQueryParameters { get; set; }
        ITransitionQueryParameters TransitionQueryParameters { get; set; }
    }
    public interface ITransitionQueryParameters : IApiQueryParameters
    {
        /// <summary>
        /// TransitionListingMode uses ALL = 1 rather than -1, so a test for -1 does not match its
        /// ALL.
        /// </summary>
        TransitionListingMode TransitionPopulationMode { get; }
    }

    public interface ILookupRuleQueryParameters : IApiQueryParameters
    {
        LookupRuleListingMode LookupRulePopulationMode { get; }
        IExternalDatabaseQueryParameters ExternalDatabaseQueryParameters { get; set; }
        ILookupTokenMatchQueryParameters LookupTokenMatchQueryParameters { get; set; }
        ILookupPopulatedParentFieldQueryParameters LookupPopulatedParentFieldQueryParameters { get; set; }
      
    }

    public interface IMilestoneQueryParameters : IApiQueryParameters
    {
        StageListingMode StagePopulationMode { get; }
    }

    public interface ISwimmingLaneQueryParameters : IApiQueryParameters
    {
        SwimmingLaneListingMode SwimmingLanePopulationMode { get; }
    }

    public interface INonExecutableQueryParameters : IApiQueryParameters
    {
        NonExecutableListingMode NonExecutablePopulationMode { get; }
    }
}
