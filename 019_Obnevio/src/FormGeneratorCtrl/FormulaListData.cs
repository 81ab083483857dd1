/*
 * Wraps a form's formulas together with a count for data-contract serialization. Both constructors
 * create an empty list, and only the second one sets the form id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FormGeneratorCtrl
{
	[DataContract(Name = "formulaData", Namespace = "")]
	public class FormulaListData
	{
		/// <summary>
		/// This property has no DataMember attribute, so the form id is not written out or read
		/// back by the serializer.
		/// </summary>
		public int FormId { get; set; }

		[DataMember(Order = 0, Name = "count")]
		public int Count { get; set; }

		[DataMember(Order = 1, Name = "formulas")]
		public FormulaList FormulaList { get; set; }

		public FormulaListData()
		{
			FormulaList = new FormulaList();
		}

		public FormulaListData(int formId)
		{
			FormId = formId;
			FormulaList = new FormulaList();
		}
	}

	[CollectionDataContract(Name = "formulas", ItemName = "formula", Namespace = "")]
	[KnownType(typeof(FormulaFormGen))]
	public class FormulaList : List<FormulaFormGen> { }
}
