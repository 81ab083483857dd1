/*
 * Declares a single proxy operation that turns a FormSetting into a string.
 */
namespace FormsModel.SharedContracts.Base
{
    public interface IFormGenerationServiceProxy
    {
        string PopulateForm(FormSetting formSetting);
    }
}
