/*
 * WCF service contract whose single operation returns a string for an integer.
 */
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface ILookupService
    {
        [OperationContract]
        string LookupData(int value);
    }
}
