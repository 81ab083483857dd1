/*
 * Chooses between the XML and JSON serializer formats, with JSON as the default.
 */
namespace Obnevio.Forms.Api.InternalObject
{
    public abstract class WcfMessageBaseClass
    {

        /// <summary>
        /// Any format containing xml picks XML, so "xml" and "text/xml" both do; anything else
        /// gives JSON. The input must not be null.
        /// </summary>
        protected string GetObjectSerFormatByFormat(string format)
        {
            if (format.Contains(BasicConstant.XML))
            {
                return BasicConstant.XML;
            }
            else
            {
                return BasicConstant.JSON;
            }
        }

        /// <summary>
        /// Only the substrings text/xml and application/xml count, case-sensitively.
        /// "application/json; charset=utf-8" and "application/soap+xml" both give JSON.
        /// </summary>
        protected string GetObjectSerFormatByHeader(string contentTypeHeader)
        {
            if (contentTypeHeader.Contains(LfHttpHeaderVal.XML_TXT) ||
                contentTypeHeader.Contains(LfHttpHeaderVal.XML_APP))
            {
                return BasicConstant.XML;
            }
            else
            {
                return BasicConstant.JSON;
            }

        }
    }
}
