/*
 * Names three ways of handling hidden-field validation, stored as short values 0 to 2 in the order
 * declared.
 */
namespace FormGeneratorCtrl
{
	public enum HiddenFieldValidationType : short
	{
		Ignore,
		NoValidation,
		Validation
	}
}
