/*
 * Exposes one method that returns an IAutoTriggerServiceProxy.
 */
using FormsModel.SharedContracts.Base;

namespace FormsModel.SharedContracts
{
    public interface IServiceProxyExtensionBase
    {
        IAutoTriggerServiceProxy GetIAutoTriggerServiceProxy();
    }
}
