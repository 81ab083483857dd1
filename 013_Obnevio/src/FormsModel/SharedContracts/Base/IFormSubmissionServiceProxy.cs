/*
 * Declares one proxy operation that takes an integer and returns a string.
 */
namespace FormsModel.SharedContracts.Base
{
    public interface IFormSubmissionServiceProxy
    {
        string SubmitForm(int value);
    }
}
