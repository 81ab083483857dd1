/*
 * Declares worker instance history resume parameters: resume, instance and worker instance listing
 * modes, preloading components, an owner list, field strings for instances and worker instances,
 * an instance status string and an array of resume statuses, plus field selection from
 * IFieldsSelector.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IWorkerInstanceHistoryResumeParameters : IApiQueryParameters, IFieldsSelector
    {
        WorkerInstanceHistoryResumeListingMode WorkerInstanceHistoryResumeListingMode { get; }
        InstanceListingMode InstanceListingMode { get; }
        WorkerInstanceListingMode WorkerInstanceListingMode { get; }

        WorkerResumePreLoadingComponents PreLoadingComponents { get; }
        string[] OwnerList { get; }
        string InstanceFields { get; }
        string WorkerInstanceFields { get; }

        string InstanceStatus { get; }

        WorkerInstanceToResumeStatus[] WorkerResumeStatus { get; }
    }
}
