/*
 * Client-side contract for licensing calls, a subset of the service contract that leaves out
 * IsLFDSLicense and HasExpirationDate.
 */
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using System.Collections.Generic;

namespace FormsModel.SharedContracts
{
    public interface ILicensingServiceProxy
    {
        string GetLFLicenseTo();

        void CheckLicense();

        void CheckLicenseByServerName(string lfServerName, bool isSSL);

        bool HasLicenseFeature(FeatureList feature);

        bool HasBasicLicense();

        bool HasDemoLicense();

        Dictionary<string, WCFServiceStatus> GetWCFServiceStatus();
    }
}
