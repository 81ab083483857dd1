/*
 * WCF service contract, formatted with XmlSerializer, with one operation that turns a form setting
 * into a string.
 */
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IFormGenerationService
    {
        [OperationContract]
        string PopulateForm(FormSetting formSetting);
    }
}
