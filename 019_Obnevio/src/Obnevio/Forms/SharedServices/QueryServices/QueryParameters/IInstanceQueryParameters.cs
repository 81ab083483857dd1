/*
 * Declares instance query parameters: an instance listing mode, a total-count option, filter
 * arrays of starter, assignee, submitter, BpIdsList and category values, preloading components and
 * settable nested worker instance parameters.
 */
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IInstanceQueryParameters : IApiQueryParameters
    {
        InstanceListingMode InstanceMode { get; }
        TotalCountListingMode TotalCountPopulationMode { get; }
        IWorkerInstanceQueryParameters WorkerInstanceQueryParameters { get; set; }
        string[] StartedByList { get; }
        string[] AssignedToList { get; }
        string[] SubmissionByList { get; }
        int[] BpIdsList { get; }
        int[] Categories { get; }

        InstancePreLoadingComponents PreLoadingComponents { get; }
    }
}
