/*
 * Declares worker instance query parameters: the worker instance listing mode and settable nested
 * parameters for steps, history, worker resumes and history resumes, reached from
 * IInstanceQueryParameters through its WorkerInstanceQueryParameters property.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IWorkerInstanceQueryParameters : IApiQueryParameters
    {
        WorkerInstanceListingMode WorkerInstancePopulationMode { get; }
        IStepQueryParameters StepQueryParameters { get; set; }
        IWorkerInstanceHistoryQueryParameters WorkerInstanceHistoryQueryParameters { get; set; }
        IWorkerResumeQueryParameters WorkerResumeQueryParameters { get; set; }
        IWorkerInstanceHistoryResumeParameters WorkerInstanceHistoryResumeParameters { get; set; }
    }
}
