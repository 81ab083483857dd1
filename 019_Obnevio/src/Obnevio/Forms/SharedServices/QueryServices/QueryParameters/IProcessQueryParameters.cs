/*
 * Declares process query parameters: the process listing mode, preloading components and settable
 * nested parameters for attributes, routing objects, forms, milestones, swimming lanes and
 * non-executables. Through FormQueryParameters and RoutingObjectQueryParameters the tree reaches
 * further down to fields, rules, steps and transitions, so one process query can describe a whole
 * nested load.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels.DataModels;


namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IProcessQueryParameters : IApiQueryParameters
    {
        ProcessListingMode ProcessPopulationMode { get; }
        IAttributeQueryParameters AttributeQueryParameters { get; set; }
        IRoutingObjectQueryParameters RoutingObjectQueryParameters { get; set; }
        IFormQueryParameters FormQueryParameters { get; set; }
        IMilestoneQueryParameters MilestoneQueryParameters { get; set; }
        ISwimmingLaneQueryParameters SwimmingLaneQueryParameters { get; set; }
        INonExecutableQueryParameters NonExecutableQueryParameters { get; set; }
        ProcessPreLoadingComponents PreLoadingComponents { get; }
}
}
