/*
 * Base for API services that keeps the entity context and the roles helper. When there is no
 * current HttpContext, as outside a web request, it requires an authenticated identity or raises
 * NotLoggedIn. It then installs a context whose User is that identity, so code that reads
 * HttpContext.Current.User sees that caller.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Security.Principal;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public abstract class ApiSecurityService
    {
        protected IEntityContext _appContext;
        protected ICymeTixRoles _cymeTixRoles;
        public ApiSecurityService(IEntityContext appContext, ICymeTixRoles cymeTixRoles, ObnevioIdentity currentUser = null)
        {
            _appContext = appContext;
            _cymeTixRoles = cymeTixRoles;
            // When a request context already exists, currentUser is not used.
            if (HttpContext.Current == null)
            {
                if (currentUser == null || !currentUser.IsAuthenticated)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotLoggedIn);
                }

                HttpContext.Current = new HttpContext(new HttpRequest("", "http://tempuri.org", String.Empty), 
                    new HttpResponse(new System.IO.StringWriter()));
                HttpContext.Current.User = new GenericPrincipal(currentUser, null);
            
            }
        }
        
    }
}
