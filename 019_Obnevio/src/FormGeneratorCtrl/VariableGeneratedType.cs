/*
 * Names three variable-generation modes: not generated, generated from a unique name, or generated
 * from a suffix.
 */
namespace FormGeneratorCtrl
{
	public enum VariableGeneratedType
	{
		NotGenerated,
		GeneratedBasedOnUniqueName,
		GenerateBasedOnSuffix
	}
}
