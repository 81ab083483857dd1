/*
 * WCF service contract with one operation that takes an integer and returns a string.
 */
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IFormSubmissionService
    {
        [OperationContract]
        string SubmitForm(int value);
    }
}
