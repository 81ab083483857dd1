/*
 * Wraps one string so an AJAX error reply serializes as a JSON object.
 */
namespace FormsConfig.Controllers
{
    internal class ResponseData
    {
        public string Data;
    }
}
