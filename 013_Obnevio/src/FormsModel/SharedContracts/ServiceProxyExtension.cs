using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the service proxy extension.
    /// </summary>
    public class ServiceProxyExtension
    {
        /// <summary>
        /// Gets or sets the <see cref="IServiceProxyExtensionBase"/> implementation.
        /// </summary>
        public static IServiceProxyExtensionBase Implementation { get; set; } = new ServiceProxyExtensionBase();

        /// <summary>
        /// Reverts to the default implementations.
        /// </summary>
        public static void RevertToDefaultImplementation()
        {
            // ServiceProxyExtensionBase provides default implemetation.
            Implementation = new ServiceProxyExtensionBase();
        }

        /// <summary>
        /// Gets the IAutoTriggerServiceProxy proxy.
        /// </summary>
        /// <returns>IAutoTriggerServiceProxy.</returns>
        public static IAutoTriggerServiceProxy GetIAutoTriggerServiceProxy()
        {
            return Implementation.GetIAutoTriggerServiceProxy();
        }
    }

    /// <summary>
    /// Represents the service proxy extension base.
    /// </summary>
    public class ServiceProxyExtensionBase : IServiceProxyExtensionBase
    {
        /// <summary>
        /// Gets the IAutoTriggerServiceProxy proxy.
        /// </summary>
        /// <returns>IAutoTriggerServiceProxy.</returns>
        public IAutoTriggerServiceProxy GetIAutoTriggerServiceProxy()
        {
            return new AutoTriggerServiceProxy();
        }
    }
}
