/*
 * Checks ConditionParser against one small dataset document. A condition evaluates to a boolean
 * over the field values. A missing field, a truncated expression or a null condition all come out
 * false rather than throwing. GetSingleStringValue returns a field's text, or null when the field
 * is absent.
 */
using System.Xml;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Gateway conditions (XPath 2.0) over an instance's dataset XML, as ConditionParser evaluates them.
    /// </summary>
    public class ConditionParserTests
    {
        /// <summary>
        /// Builds a new document on each call, so no assertion works on a document that an earlier
        /// call was given.
        /// </summary>
        private static XmlDocument Dataset()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<dataset><amount type=\"number\" a_id=\"3\">150</amount><status type=\"string\" a_id=\"4\">Approved</status></dataset>");
            return xml;
        }

        [Fact]
        public void ConditionTakesTheFieldValueAndAMissingFieldOrBadExpressionIsFalse()
        {
            ConditionParser parser = new ConditionParser();

            // Paths such as /amount are written without the dataset root, yet they reach the field
            // just as /dataset/amount does in the third condition. With amount 150, "> 100" is
            // true and "> 200" is false.
            Assert.True(parser.ParseCondition(Dataset(), "/amount > 100"));
            Assert.False(parser.ParseCondition(Dataset(), "/amount > 200"));
            Assert.True(parser.ParseCondition(Dataset(), "/dataset/status = 'Approved' and /dataset/amount < 1000"));
            Assert.False(parser.ParseCondition(Dataset(), "/discount > 10"));
            Assert.False(parser.ParseCondition(Dataset(), "/amount >"));
            Assert.False(parser.ParseCondition(Dataset(), null));
            Assert.Equal("Approved", parser.GetSingleStringValue(Dataset(), "/status"));
            Assert.Null(parser.GetSingleStringValue(Dataset(), "/discount"));
        }
    }
}
