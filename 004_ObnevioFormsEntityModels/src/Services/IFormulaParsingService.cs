using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Services
{
    /// <summary>
    /// Parses a formula's expression: writes its parsed (client-side) expression and records its operands.
    /// </summary>
    public interface IFormulaParsingService
    {
        void ParseFieldTyped(int formId, List<member> memberList, field_typed_formula formula);

        void ParseDatasetTyped(List<member> memberList, dataset_typed_formula formula);
    }
}
