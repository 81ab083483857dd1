/*
 * Stand-in for Saxon's .NET API, Saxon.Api (not served): the processor, document builder and XPath compiler the
 * server calls. The XPath 2.0 expressions are compiled and evaluated by the package XPath2.
 */
using System.Xml;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    public class Processor
    {
        public XPathCompiler NewXPathCompiler()
        {
            return new XPathCompiler();
        }

        public DocumentBuilder NewDocumentBuilder()
        {
            return new DocumentBuilder();
        }
    }

    public class DocumentBuilder
    {
        /// <summary>The node as an XDM node, read in place.</summary>
        public XdmNode Wrap(XmlNode node)
        {
            return new XdmNode(node.CreateNavigator());
        }
    }

    public class XPathCompiler
    {
        public XdmValue Evaluate(string expression, XdmItem contextItem)
        {
            return Compile(expression).Load(contextItem).Evaluate();
        }

        /// <summary>The first item of the result, or null when it is empty.</summary>
        public XdmItem EvaluateSingle(string expression, XdmItem contextItem)
        {
            return Compile(expression).Load(contextItem).EvaluateSingle();
        }

        public XPathExecutable Compile(string expression)
        {
            return new XPathExecutable(XPath2Expression.Compile(expression));
        }
    }

    public class XPathExecutable
    {
        private readonly XPath2Expression _Expression;

        internal XPathExecutable(XPath2Expression expression)
        {
            _Expression = expression;
        }

        public XPathSelector Load()
        {
            return new XPathSelector(_Expression, null);
        }

        internal XPathSelector Load(XdmItem contextItem)
        {
            return new XPathSelector(_Expression, contextItem);
        }
    }

    public class XPathSelector
    {
        private readonly XPath2Expression _Expression;
        private readonly XdmItem _ContextItem;

        internal XPathSelector(XPath2Expression expression, XdmItem contextItem)
        {
            _Expression = expression;
            _ContextItem = contextItem;
        }

        public XdmValue Evaluate()
        {
            object result = _ContextItem is XdmNode node
                ? node.Navigator.Clone().XPath2Evaluate(_Expression)
                : _Expression.Evaluate();
            return XdmValue.FromXPath2(result);
        }

        public XdmItem EvaluateSingle()
        {
            foreach (XdmItem item in Evaluate())
            {
                return item;
            }
            return null;
        }
    }
}
