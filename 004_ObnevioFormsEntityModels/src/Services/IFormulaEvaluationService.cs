using System.Collections.Generic;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.EntityModels.Services
{
    /// <summary>
    /// Evaluates a field's formula over a form's data on the server.
    /// </summary>
    public interface IFormulaEvaluationService
    {
        EvaluationResult Evaluate(cf_fields callingField, int callingRepeatId, IEnumerable<cf_fields> fieldListOfForm);

        string ConvertBackendErrorToFrontendError(CymeTixException backendError);
    }
}
