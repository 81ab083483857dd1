/*
 * Reads the element query parameter into ElementsSelected. It stays null when the query collection
 * is null or has no keys.
 */
using Obnevio.Forms.EntityModels;
using System.Xml.Serialization;
using System.Web;
using System.ServiceModel;
using System.Collections.Specialized;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.Models.ParameterOptions
{
    public class FormOptions : IParameterOptions
    {
        public string[] ElementsSelected { get; set; }
        public const string ELEMENT = "element";
        public void ProcessOptions(NameValueCollection queryParameterCollection)
        {
            if ((queryParameterCollection != null) && queryParameterCollection.HasKeys())
            {
                ElementsSelected = QueryParameterHandler.GetListOfValueAsString(queryParameterCollection, ELEMENT);
            }
        }
    }
}
