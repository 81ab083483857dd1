namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IWorkerInstanceHistoryQueryParameters : IApiQueryParameters
    {
        /// <summary>
        /// Specifies whether only the latest WorkerInstanceHistory should be synchronized from the database.
        /// </summary>
        bool WorkerInstanceLatestOnly
        {
            get; set;
        }
        WorkerInstanceHistoryListingMode WorkerInstanceHistoryListingMode { get; }
        IStepQueryParameters StepQueryParameters { get; set; }
        ISubmissionQueryParameters SubmissionQueryParameters { get; set; }
    }
}
