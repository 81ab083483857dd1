/*
 * Base MVC controller that turns any unhandled action exception into a reply. AJAX requests get
 * status 500 and a JSON body carrying the message; other requests render the Error view with the
 * exception as its model. Afterwards the exception goes to the shared logging service, unless it
 * is a WCF fault whose message ends with a bracketed tag matching the pattern below, which the
 * code treats as already logged.
 */
using System.Linq;
using System.Web.Mvc;
using System.ServiceModel;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.SharedServices;
using System.Text.RegularExpressions;

namespace FormsConfig.Controllers
{
    public class _BaseController : Controller
    {
        private const string JSON_APP = "application/json";

        protected internal ContentResult JsonContent(string content) => Content(content, JSON_APP);

        protected override void OnException(ExceptionContext filterContext)
        {
            // Marking the exception handled keeps MVC from rethrowing it, so the response written
            // below is what the client receives.
            filterContext.ExceptionHandled = true;
            var message = string.Empty;
            var additionalInfo = string.Empty;
            if (filterContext.HttpContext.Request.IsAjaxRequest())
            {
                filterContext.HttpContext.Response.StatusCode = 500;
                // Without this, IIS could replace the JSON body with its own error page for the
                // 500 status.
                filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
                if (filterContext.Exception is FaultException<FormsException> exception)
                {
                    message = exception.Message;
                    additionalInfo = exception.Source;
                }
                else
                {
                    message = filterContext.Exception.Message;
                }
                new JsonResult
                {
                    ContentType = JSON_APP,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    Data = new ResponseData
                    {
                        Data = message
                    },
                }.ExecuteResult(ControllerContext);
            }
            else
            {
                ViewData.Model = filterContext.Exception;
                ViewBag.IsCustomErrorEnabled = filterContext.HttpContext.IsCustomErrorEnabled;
                View("Error").ExecuteResult(ControllerContext);
            }

            // Fault exception from WCF, exception already logged in the process. 
            if (filterContext.Exception is FaultException && Regex.IsMatch(filterContext.Exception.Message, @"\[LFF\d+-[\w]+\]$"))
                return;

            FormsLoggingService.Current.HandleError(null, filterContext.Exception);
        }
    }
}
