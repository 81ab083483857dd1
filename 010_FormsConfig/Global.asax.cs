/*
 * Registers routing at application start. Requests for .axd handlers are left to those handlers,
 * and every other URL maps to controller/action/id with Configuration/Configuration as the default
 * page.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace FormsConfig
{
    /// <summary>
    /// The site's start: one default route, whose page is Configuration/Configuration.
    /// </summary>
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Configuration", action = "Configuration", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
