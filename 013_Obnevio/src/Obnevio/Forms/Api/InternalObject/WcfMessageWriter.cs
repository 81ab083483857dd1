/*
 * Serializes response objects for WCF web operations as JSON or XML and sets the response content
 * type to match. The format is fixed at construction from a caller-supplied string. WriteObject
 * serializes into a new MemoryStream and records the content type. Unless told not to, it sets
 * that type on WebOperationContext.Current's response, then returns the stream rewound to its
 * start.
 */
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.IO;
using System.Text;
using System;
using System.ServiceModel.Web;

namespace Obnevio.Forms.Api.InternalObject
{
    public class WcfMessageWriter : WcfMessageBaseClass
    {
        /// <summary>
        /// Empty until WriteObject runs. WriteHeaderForOutcomeObject copies whatever it holds, so
        /// it must follow a WriteObject call.
        /// </summary>
        public string OutgoingObjectContentType { get; set; }
       

        
        public string OutgoingObjectSerFormat { get; set; }

        public WcfMessageWriter(string format)
        {
            GetOutcomeObjectSerFormat(format);
        }

        /// <summary>
        /// Null or empty gives JSON; otherwise the value is lowercased, so "XML" selects XML.
        /// </summary>
        public void GetOutcomeObjectSerFormat(string format)
        {


            if (string.IsNullOrEmpty(format))
            {
                OutgoingObjectSerFormat = BasicConstant.JSON;
            }
            else
            {
                OutgoingObjectSerFormat = GetObjectSerFormatByFormat(format.ToLower());
            }
        }



      

        /// <summary>
        /// Writes the HTTP headers for the outgoing response.
        /// </summary>
        public void WriteHeaderForOutcomeObject()
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = 
                OutgoingObjectContentType;
        }
        #region various serialization and deserialization method

        /// <summary>
        /// Serializes the output object to the response stream.
        /// </summary>
        /// <typeparam name="T">The type of data to serialize.</typeparam>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <returns>The outgoing stream with the serialized data.</returns>
        public Stream WriteObject<T>(T objectToSerialize, bool updateHeader = true)
        {
           
            Stream streamResult = new MemoryStream();
            if (OutgoingObjectSerFormat.Equals(BasicConstant.JSON))
            {
                DataContractJsonSerializer serializerJsonOutSta = new DataContractJsonSerializer(typeof(T));
                serializerJsonOutSta.WriteObject(streamResult, objectToSerialize);
                OutgoingObjectContentType = LfHttpHeaderVal.JSON_APP;
            }
            else if (OutgoingObjectSerFormat.Equals(BasicConstant.XML))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                // UTF8Encoding(false) writes no byte order mark, and the custom writer leaves out
                // xsi attributes.
                LfXmlTextWriter xmlTextWriter = new LfXmlTextWriter(streamResult, new UTF8Encoding(false));
                serializer.WriteObject(xmlTextWriter, objectToSerialize);
                // Flush pushes buffered XML into the MemoryStream before its position is reset.
                xmlTextWriter.Flush();
                OutgoingObjectContentType = LfHttpHeaderVal.XML_TXT;
            }

            // Passing false leaves the current response headers untouched.
            if (updateHeader)
            {
                WriteHeaderForOutcomeObject();
            }
            // Rewound so the caller or WCF reads the payload from its first byte.
            streamResult.Position = 0;
            return streamResult;
        }
        #endregion
    }
}
