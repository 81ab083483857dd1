using System.Xml;

namespace WebCommonCtrls.XML_Extensions
{
    /// <summary>
    /// Makes a text usable as an XML element name (a checkbox choice value names an element of the form data).
    /// </summary>
    public static class XmlNameExtensions
    {
        public static string EscapeXmlName(this string name)
        {
            return XmlConvert.EncodeLocalName(name);
        }
    }
}
