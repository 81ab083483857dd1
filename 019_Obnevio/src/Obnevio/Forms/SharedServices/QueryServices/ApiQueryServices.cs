using System.Security.Principal;
using System.Threading;
using System.Web;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;
using static Obnevio.Forms.CommonUtils.LicenseFeatures;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Base of the query services: the request's context (database, repositories, signed-in user) and the licence features.
    /// Background callers (exports, scheduled reports) hand in the database context and the identity they run as.
    /// </summary>
    public abstract class ApiQueryServices
    {
        protected IWebApiContext _WebApiContext;

        protected ApiQueryServices()
        {
        }

        protected ApiQueryServices(IEntityContext appContext)
        {
            _WebApiContext = new WebApiContext(appContext);
        }

        protected ApiQueryServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
        }

        protected ApiQueryServices(IEntityContext appContext, ObnevioIdentity currentIdentity) : this(appContext)
        {
            _WebApiContext.CurrentLogonUserStub = new CymeTixUser(appContext)
            {
                SID = currentIdentity.SID,
                UserId = currentIdentity.UserId,
                TenantId = currentIdentity.TenantId,
                FullUserName = currentIdentity.Name,
                DisplayName = currentIdentity.Name
            };
            // Role checks (CymeTixRoles) ask the request's user, else the thread's principal: outside a request the service
            // acts for the identity handed in, as ApiSecurityService's callers do (its fake HttpContext breaks Mono's config).
            if (HttpContext.Current == null)
            {
                Thread.CurrentPrincipal = new GenericPrincipal(currentIdentity, null);
            }
        }

        /// <summary>True where the query lists nothing (every listing mode NONE).</summary>
        public virtual bool IsPopulationNone => false;

        /// <summary>Whether the server's valid licence grants the feature; without a valid licence, no feature is granted.</summary>
        protected bool HasFeature(FeatureList feature)
        {
            try
            {
                return License.GetLicenseFeatures(new AssemblyHelper(typeof(ApiQueryServices)), true).HasFeature(feature);
            }
            catch (CymeTixException)
            {
                return false;
            }
        }
    }
}
