/*
 * Service contract with one synchronous operation that takes a submission download parameter and
 * returns a string.
 */
using Obnevio.Forms.CommonUtils.Contracts;
using System.ServiceModel;


namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IDownloadSubmission : IServiceContract
    {
        [OperationContract]
        string DownloadSubmission_Sync(DownloadSubmissionParameter submission);
    }
}
