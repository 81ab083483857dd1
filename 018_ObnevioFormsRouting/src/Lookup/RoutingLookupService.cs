using System;
using System.Collections.Generic;
using System.ServiceModel;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Routing.Lookup
{
    /// <summary>
    /// The lookup host's service (IRoutingLookupService). Its answer type, FieldPopulation, holds no member in any
    /// part, and nothing in this code asks the service (LookupServiceProxy has no caller): there is no value it could
    /// hand back, so each operation answers with a fault saying so instead of an empty result.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class RoutingLookupService : IRoutingLookupService
    {
        public string PrePoluate(int formId, int fieldId) => throw NotAvailable();

        public List<FieldPopulation> AutoPopulate(int formId, string logonUserName, bool isDraft) => throw NotAvailable();

        public List<FieldPopulation> GetLookupResult(int formId, int ruleId, Dictionary<string, string> lookups, string logonUserName, bool isDraft) => throw NotAvailable();

        private static Exception NotAvailable()
        {
            return new FaultException("Lookup results can't be answered: FieldPopulation carries no field values.");
        }
    }
}
