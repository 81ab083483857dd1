/*
 * XmlTextWriter that drops each attribute started with a null namespace or the XML Schema instance
 * namespace, such as xsi:nil or xsi:type. It also drops that attribute's value and end.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace Obnevio.Forms.Api.InternalObject
{
    public class LfXmlTextWriter : XmlTextWriter
    {
        /// <summary>
        /// True between a dropped attribute's start and end, so its value text is swallowed too.
        /// </summary>
        private bool ignoreEndAttrCall = false;

        public LfXmlTextWriter(Stream w, Encoding encoding) : base(w, encoding)
        {

        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            if (ns == null || ns == "http://www.w3.org/2001/XMLSchema-instance")
            {
                ignoreEndAttrCall = true;
            }
            else
            {
                base.WriteStartAttribute(prefix, localName, ns);
            }
        }

        public override void WriteString(string text)
        {
            if (ignoreEndAttrCall)
            {
                return;
            }
            base.WriteString(text);
        }

        /// <summary>
        /// Clears the flag without writing, so the next attribute or text is written normally.
        /// </summary>
        public override void WriteEndAttribute()
        {
            if (ignoreEndAttrCall)
            {
                ignoreEndAttrCall = false;
                return;
            }
            base.WriteEndAttribute();
        }
    }
}
