using System.Collections.Generic;

namespace FormGeneratorCtrl
{
    /// <summary>
    /// The option-label choice helpers of FieldDCFormGen, for callers that hold only a choices string.
    /// </summary>
    public static class OptionLabelDictionaryHelper
    {
        public static string FindUniqueKeyValue(string hint, Dictionary<string, string>.KeyCollection nameValuePair)
        {
            return FieldDCFormGen.FindUniqueKeyValue(hint, nameValuePair);
        }

        public static OptionLabelDictionary[] GetOptionLabelChoices(string choices)
        {
            return new FieldDCFormGen { Choices = choices }.GetOptionLabelChoices();
        }
    }
}
