using Newtonsoft.Json.Linq;

namespace WebCommonCtrls
{
    /// <summary>
    /// Walks parsed JSON objects.
    /// </summary>
    public static class JSONUtility
    {
        /// <summary>
        /// The object that the key holds in the parent, or null where the parent is null or the key holds no object.
        /// </summary>
        public static JObject GetJObject(JObject parent, string key)
        {
            return parent?[key] as JObject;
        }
    }
}
