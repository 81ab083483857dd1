/*
 * Declares worker resume query parameters: resume, instance and worker instance listing modes, a
 * BPOfflineFilter, preloading components, approval and owner strings, field strings for instances,
 * worker instances and teams, an instance status and resume statuses. ReplaceSelfWithSID takes a
 * single SID string, and its effect is defined by the implementing class.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IWorkerResumeQueryParameters : IApiQueryParameters
    {
        WorkerResumeListingMode WorkerResumeListingMode { get; }

        InstanceListingMode InstanceListingMode { get; }

        WorkerInstanceListingMode WorkerInstanceListingMode { get; }

        BPOfflineFilter BPOfflineFilter { get; }
        WorkerResumePreLoadingComponents PreLoadingComponents { get; }

        string Approval { get; }

        string Owner { get; }

        string InstanceFields { get; }

        string WorkerInstanceFields { get; }

        string TeamFields { get; }

        string InstanceStatus { get; }

        WorkerInstanceToResumeStatus[] WorkerResumeStatus { get; }

        void ReplaceSelfWithSID(string sid);

    }
}
