/*
 * Business process query parameters: the listing modes, access level, activation and offline
 * filters and preloading components are read-only, while the two IProcessQueryParameters members,
 * one of them for least visibility, can be set.
 */
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
  public interface IBusinessProcessQueryParameters : IApiQueryParameters
  {
    InstanceSummaryListingMode InstanceSummaryPopulationMode { get; }
    TotalCountListingMode TotalCountPopulationMode { get; }
    BPAccessRight BPSecurityLevel { get; }
    BPIsActivatedFilter BPIsActivatedFilter { get; }
    BPOfflineFilter BPOfflineFilter { get; }
    IProcessQueryParameters ProcessQueryParameters { get; set; }
    IProcessQueryParameters ProcessQueryParametersOfLeastVisibility { get; set; }
    BusinessProcessPreLoadingComponents PreLoadingComponents { get; }
  }
}
