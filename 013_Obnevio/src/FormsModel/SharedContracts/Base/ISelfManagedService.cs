/*
 * Start and stop hooks for a service; ServiceStart receives untyped arguments.
 */
namespace FormsModel.SharedContracts.Base
{
    public interface ISelfManagedService
    {
        void ServiceStart(object[] args);
        void ServiceStop();
    }
}
