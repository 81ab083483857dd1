using System.ServiceModel;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The licensing proxy (013) calls 005's licensing service in a host opened here over net.tcp on 127.0.0.1, both
    /// from the endpoints in App.config, as the configuration site calls the routing service's licensing host.
    /// </summary>
    public class LicensingProxyTests
    {
        [Fact]
        public void TheProxyReachesTheLicensingServiceWhichFindsNoLicenceAndReportsTheServiceStatus()
        {
            using (var host = new ServiceHost(typeof(LicensingServiceLib.LicensingService)))
            {
                host.Open();
                // As 017's LicensingServiceHost marks its host once it is open.
                WCFServiceRegistry.LicensingWCF = WCFServiceStatus.Available;

                var proxy = new LicensingServiceProxy();
                var status = proxy.GetWCFServiceStatus();
                Assert.Equal(WCFServiceStatus.Available, status["LicensingWCF"]);
                Assert.Equal(WCFServiceRegistry.RoutingEngineThrottler, status["RoutingEngineThrottler"]);

                var refused = Assert.Throws<FaultException<ExceptionDetail>>(() => proxy.CheckLicense());
                Assert.Equal(typeof(CymeTixException).FullName, refused.Detail.Type);
                Assert.StartsWith(nameof(FormsErrorCode.LicenseFileNotFound), refused.Detail.Message);
                Assert.ThrowsAny<FaultException>(() => proxy.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment));
            }
        }
    }
}
