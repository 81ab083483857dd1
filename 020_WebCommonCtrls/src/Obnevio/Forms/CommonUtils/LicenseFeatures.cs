using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// What a validated licence grants. Only License creates it, from a licence it has validated.
    /// Callers that name the features alone import them with "using static".
    /// </summary>
    public class LicenseFeatures
    {
        public enum FeatureList
        {
            OnlinePayment,
            PerformanceDashboard,
            FormDatabaseAccess,
            AnalyticsSnapshots,
            ReportDashboard,
            FormsWeb,
            SaveToObnevio,
            AnalyticsSummaryRollup,
            AnalyticsReporting,
            AnalyticsLargeData
        }

        private readonly HashSet<FeatureList> _Features;

        public bool IsDemo { get; private set; }

        public bool IsBasic { get; private set; }

        public bool IsLFDSLicense { get; private set; }

        public bool HasExpirationDate { get; private set; }

        internal LicenseFeatures(IEnumerable<FeatureList> features, bool isDemo, bool isBasic, bool isLFDSLicense, bool hasExpirationDate)
        {
            this._Features = new HashSet<FeatureList>(features);
            this.IsDemo = isDemo;
            this.IsBasic = isBasic;
            this.IsLFDSLicense = isLFDSLicense;
            this.HasExpirationDate = hasExpirationDate;
        }

        public bool HasFeature(FeatureList feature)
        {
            return this._Features.Contains(feature);
        }
    }
}
