/*
 * Converts between the LINQ to XML and DOM document models by loading one through a reader over
 * the other. A null document gives null.
 */
using System.Xml;
using System.Xml.Linq;

namespace WebCommonCtrls.XML_Extensions
{
    /// <summary>
    /// Conversions between the two XML document models.
    /// </summary>
    public static class XmlDocumentExtensions
    {
        public static XmlDocument ToXmlDocument(this XDocument document)
        {
            if (document == null)
            {
                return null;
            }
            var xmlDocument = new XmlDocument();
            using (XmlReader reader = document.CreateReader())
            {
                xmlDocument.Load(reader);
            }
            // The reader built from the XDocument does not carry its declaration, so the
            // declaration is rebuilt here and placed before every other node.
            if (document.Declaration != null)
            {
                XmlDeclaration declaration = xmlDocument.CreateXmlDeclaration(document.Declaration.Version, document.Declaration.Encoding, document.Declaration.Standalone);
                xmlDocument.InsertBefore(declaration, xmlDocument.FirstChild);
            }
            return xmlDocument;
        }

        public static XDocument ToXDocument(this XmlDocument document)
        {
            if (document == null)
            {
                return null;
            }
            using (var reader = new XmlNodeReader(document))
            {
                // Moving to content skips the declaration, comments and processing instructions
                // before the root, so they do not reach the XDocument.
                reader.MoveToContent();
                return XDocument.Load(reader);
            }
        }
    }
}
