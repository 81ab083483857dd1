/*
 * WCF service contract for license queries: who the license is issued to, checks of the current or
 * a named server's license, feature and license-type tests, and per-service status. Each member is
 * marked as an operation callable over the service.
 */
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using System.Collections.Generic;
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface ILicensingService : IServiceContract
    {
        [OperationContract]
        string GetLFLicenseTo();

        [OperationContract]
        void CheckLicense();

        [OperationContract]
        void CheckLicenseByServerName(string lfServerName, bool isSSL);

        [OperationContract]
        bool HasLicenseFeature(FeatureList feature);

        [OperationContract]
        bool HasDemoLicense();

        [OperationContract]
        bool HasBasicLicense();

        [OperationContract]
        bool IsLFDSLicense();

        [OperationContract]
        bool HasExpirationDate();

        [OperationContract]
        Dictionary<string, WCFServiceStatus> GetWCFServiceStatus();
    }
}
