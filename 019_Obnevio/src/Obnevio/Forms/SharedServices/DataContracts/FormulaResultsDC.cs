using System;
using System.Runtime.Serialization;
using System.Web;
using Obnevio.Forms.EntityModels.Services;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "formulaResults")]
    public class FormulaResultsDC
    {
        [DataMember(Name = "parsedString")]
        public string ParsedString { get; set; }

        [DataMember(Name = "backendResult")]
        public EvaluationResult BackendResult { get; set; }

        [DataMember(Name = "backendResultAsString")]
        public string BackendResultAsString { get; set; }

        /// <summary>
        ///  If an exception occurs while running the backend Evaluator, it will be returned here.
        /// </summary>
        [DataMember(Name = "BackendEvaluatorException")]
        public Exception BackendEvaluatorException { get; set; }
    }
}
