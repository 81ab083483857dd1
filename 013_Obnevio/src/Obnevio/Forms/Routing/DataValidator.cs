using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Obnevio.Forms.Routing
{
    // This class is to verify data validations and make modifications to data
    // For example, previous flow designer client can generate a floating number when changing z-index, so we need to fix it.
    internal class DataValidator
    {
        private static DataValidator validator;
        private JavaScriptSerializer jsSerializer;
        public static DataValidator Instance
        {
            get
            {
                if (validator == null)
                {
                    validator = new DataValidator();
                }
                return validator;
            }
        }

        public string VisitStepStyleJson(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return json;
            }
            var jsonNorm = json.Trim();
            var data = GetDataFromJson(jsonNorm);
            bool isModified = false;
            var key = "y";
            // There was an issue with floating point values, so truncate to nearest int
            if (data.ContainsKey(key) && !(data[key] is int))
            {
                data[key] = Convert.ToInt32(data[key]);
                isModified = true;
            }

            if (isModified)
            {
                return GetJsonFromData(data);
            }
            return jsonNorm;
        }

        public string VisitProcessStyleJson(string json)
        {
            return json;
        }

        private Dictionary<string, object> GetDataFromJson(string json)
        {
            if (jsSerializer == null)
            {
                jsSerializer = new JavaScriptSerializer
                {
                    MaxJsonLength = Int32.MaxValue
                };
            }

            try
            {
                // The JSON deserializer does not handle a float well, so it is treated as a nested dictionary
                // causing a cast error when accessing the key "y" in the dictionary
                return jsSerializer.Deserialize<Dictionary<string, object>>(json);
            }
            catch
            {
                // Invalid value, just return empty dictionary
                return new Dictionary<string, object>();
            }
        }

        private string GetJsonFromData(Dictionary<string, object> data)
        {
            if (jsSerializer == null)
            {
                jsSerializer = new JavaScriptSerializer
                {
                    MaxJsonLength = Int32.MaxValue
                };
            }
            return jsSerializer.Serialize(data);
        }
    }
}
