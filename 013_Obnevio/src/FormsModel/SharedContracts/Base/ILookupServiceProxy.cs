/*
 * Declares three proxy operations keyed by form id. One returns a string for a field id, and two
 * return FieldPopulation lists for a logon user.
 */
using Obnevio.Forms.CommonUtils;
using System.Collections.Generic;

namespace FormsModel.SharedContracts.Base
{
    public interface ILookupServiceProxy
    {
        string PrePopulate(int formId, int fieldId);
        List<FieldPopulation> AutoPopulate(int formId, string logonUserName, bool isDraft);
        List<FieldPopulation> GetLookupResult(int formId, int ruleId, Dictionary<string, string> lookups, string logonUserName, bool isDraft);
    }
}
