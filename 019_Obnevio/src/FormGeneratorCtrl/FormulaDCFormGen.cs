/*
 * Defines a formula record and a list of formulas for data-contract serialization. Each member is
 * written in its declared Order, under the given element name, with no XML namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FormGeneratorCtrl
{
    [DataContract(Name = "formula", Namespace = "")]
    public class FormulaDCFormGen
    {
        [DataMember(Order = 0, Name = "expression")]
        public string Expression { get; set; }

        [DataMember(Order = 1, Name = "parsedExpression")]
		public string ParsedExpression { get; set; }

        [DataMember(Order = 2, Name = "order")]
        public int? Order { get; set; }

        /// <summary>
        /// Trigger fields and dataset operands hold integer ids. Neither list is initialized, so
        /// each stays null until it is set or deserialized.
        /// </summary>
        [DataMember(Order = 3, Name = "triggerFields")]
		public List<int> TriggerFields { get; set; }

        [DataMember(Order = 4, Name = "populatedField")]
        public int PopulatedField { get; set; }

	    [DataMember(Order = 5, Name = "datasetOperands")]
	    public List<int> DatasetOperands { get; set; }

	    [DataMember(Order = 6, Name = "errorType")]
	    public string ErrorType { get; set; }

	    [DataMember(Order = 7, Name = "disableOnReadonly")]
	    public bool DisableOnReadonly { get; set; }
	}

    /// <summary>
    /// The list serializes as a "formulas" element, and each item is written as "formula", the same
    /// name as the single record's contract.
    /// </summary>
    [CollectionDataContract(Name = "formulas", ItemName = "formula", Namespace = "")]
	public class FormulaDCFormGenList : List<FormulaDCFormGen> {	}
}
