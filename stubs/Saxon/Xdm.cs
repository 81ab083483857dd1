/*
 * Stand-in for Saxon's .NET API, Saxon.Api (not served): the XDM values the server reads (XdmValue, XdmItem,
 * XdmNode, XdmAtomicValue, QName). Nodes are System.Xml XPathNavigators; atomic values are those that the package
 * XPath2 hands back, written out as XPath 2.0 writes them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    /// <summary>A sequence of items; an item is a sequence of one.</summary>
    public class XdmValue : IEnumerable<XdmItem>
    {
        private readonly List<XdmItem> _Items;

        internal XdmValue(IEnumerable<XdmItem> items)
        {
            _Items = items.ToList();
        }

        protected XdmValue()
        {
            _Items = null;
        }

        public int Count => _Items?.Count ?? 1;

        public IEnumerator<XdmItem> GetEnumerator()
        {
            return (_Items ?? new List<XdmItem> { (XdmItem)this }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return string.Join(" ", this.Select(i => i.ToString()));
        }

        /// <summary>The XDM value of what XPath2 returned: one item stands alone, as Saxon hands it back.</summary>
        internal static XdmValue FromXPath2(object result)
        {
            List<XdmItem> items = new List<XdmItem>();
            if (result is XPath2NodeIterator iterator)
            {
                foreach (XPathItem item in iterator)
                {
                    items.Add(item.IsNode ? (XdmItem)new XdmNode(((XPathNavigator)item).Clone()) : new XdmAtomicValue(item.TypedValue));
                }
            }
            else if (result != null && !(result is Undefined))
            {
                items.Add(new XdmAtomicValue(result));
            }
            return items.Count == 1 ? items[0] : new XdmValue(items);
        }
    }

    public abstract class XdmItem : XdmValue
    {
    }

    public class XdmAtomicValue : XdmItem
    {
        internal XdmAtomicValue(object value)
        {
            Value = value;
        }

        internal object Value { get; }

        public override string ToString()
        {
            return XPath2Convert.ToString(Value);
        }
    }

    public class XdmNode : XdmItem
    {
        internal XdmNode(XPathNavigator navigator)
        {
            Navigator = navigator;
        }

        internal XPathNavigator Navigator { get; }

        public string StringValue => Navigator.Value;

        public QName NodeName => string.IsNullOrEmpty(Navigator.LocalName) ? null : new QName(Navigator.Prefix, Navigator.NamespaceURI, Navigator.LocalName);

        public XdmNode Parent
        {
            get
            {
                XPathNavigator parent = Navigator.Clone();
                return parent.MoveToParent() ? new XdmNode(parent) : null;
            }
        }

        /// <summary>The attribute's value, or null when the node has no such attribute.</summary>
        public string GetAttributeValue(QName name)
        {
            XPathNavigator attribute = Navigator.Clone();
            return attribute.MoveToAttribute(name.LocalName, name.Uri) ? attribute.Value : null;
        }

        /// <summary>An attribute as name="value", a text node as its text, any other node as its XML.</summary>
        public override string ToString()
        {
            switch (Navigator.NodeType)
            {
                case XPathNodeType.Attribute:
                    return Navigator.Name + "=\"" + Navigator.Value + "\"";
                case XPathNodeType.Text:
                case XPathNodeType.Whitespace:
                case XPathNodeType.SignificantWhitespace:
                    return Navigator.Value;
                default:
                    return Navigator.OuterXml;
            }
        }
    }

    public class QName
    {
        public QName(string localName) : this("", "", localName)
        {
        }

        internal QName(string prefix, string uri, string localName)
        {
            Prefix = prefix ?? "";
            Uri = uri ?? "";
            LocalName = localName;
        }

        public string Prefix { get; }
        public string Uri { get; }
        public string LocalName { get; }

        public override string ToString()
        {
            return Prefix.Length == 0 ? LocalName : Prefix + ":" + LocalName;
        }
    }
}
