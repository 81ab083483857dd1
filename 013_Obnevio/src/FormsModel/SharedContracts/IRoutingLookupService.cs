/*
 * WCF service contract for field population: PrePoluate returns one string for a form field, while
 * AutoPopulate and GetLookupResult return FieldPopulation lists for a user.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Obnevio.Forms.CommonUtils;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IRoutingLookupService
    {
        [OperationContract]
        string PrePoluate(int formId, int fieldId);

        [OperationContract]
        List<FieldPopulation> AutoPopulate(int formId, string logonUserName, bool isDraft);

        [OperationContract]
        List<FieldPopulation> GetLookupResult(int formId, int ruleId, Dictionary<string, string> lookups, string logonUserName, bool isDraft);
    }
}
