/*
 * Reads incoming WCF web request bodies. They are deserialized with the JSON or XML data contract
 * serializer chosen from the request's Content-Type, or parsed as URL-encoded form data. The
 * format is worked out in the constructor from WebOperationContext.Current, so an instance must be
 * created during a web operation. A missing or empty header means JSON.
 */
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.IO;
using System;
using System.Collections.Specialized;
using System.Web;
using System.ServiceModel.Web;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils.Exceptions;
namespace Obnevio.Forms.Api.InternalObject
{
    /// <summary>
    /// wcf message reader
    /// </summary>
    public class WcfMessageReader : WcfMessageBaseClass
    {

        protected string IncomingObjectSerFormat { get; set;}

        private string IncomingObjectContentType { get; set; }
        
        public StreamReader sr { get; set; }


        public WcfMessageReader()
        {
            GetIncomeObjectSerFormat();
        }


        protected void GetIncomeObjectSerFormat()
        {

            string incomeHeader = WebOperationContext.Current.IncomingRequest.ContentType;

            if (string.IsNullOrEmpty(incomeHeader))
            {
                IncomingObjectSerFormat = BasicConstant.JSON;
            }
            else
            {
                // Lowercased first because the base class matches its XML media types
                // case-sensitively.
                IncomingObjectSerFormat = GetObjectSerFormatByHeader(incomeHeader.ToLower());
            }
        }

        public T ReadObject<T>(System.IO.Stream stream)
        {
            // Falls back to reading the request header again when the format is empty.
            if (string.IsNullOrEmpty(IncomingObjectSerFormat))
            {
                GetIncomeObjectSerFormat();
            }

            if (IncomingObjectSerFormat.Equals(BasicConstant.JSON))
            {
                // read in object from json
                DataContractJsonSerializer serializerIncomeObject = new DataContractJsonSerializer(typeof(T));
                return (T)serializerIncomeObject.ReadObject(stream);
            }
            else
            {
                // read in object from xml
                DataContractSerializer serializerIncomeObject = new DataContractSerializer(typeof(T));
                // Every format other than JSON is read as XML.
                return (T)serializerIncomeObject.ReadObject(stream);
            }
            
        }

        /// <summary>
        /// Reads the whole body as text and parses it as &amp;-joined name=value pairs, decoding
        /// URL escapes; "a=1&amp;b=x%20y" gives a=1 and b="x y". Returns null for a null stream or
        /// an empty body. The StreamReader is kept in sr and not disposed here.
        /// </summary>
        public NameValueCollection GetFormData(System.IO.Stream stream)
        {
            if (stream != null)
            {
                sr = new StreamReader(stream);
                string formData = sr.ReadToEnd();

                if (!string.IsNullOrEmpty(formData))
                {
                    NameValueCollection nv = HttpUtility.ParseQueryString(formData);
                    return nv;
                }
                
            }

            return null;
        }
   }
}
