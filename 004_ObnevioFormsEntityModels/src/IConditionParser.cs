/*
 * Declares the contract for evaluating XQuery expressions against a form's XML document. One
 * method reduces the query to a boolean, and the others read its results as a single string, a
 * list of attachment identifiers, or a combined string. For the combined string, multi-valued
 * entries are reported through a list the caller passes by reference.
 */
using System.Collections.Generic;
using System.Xml;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Every member takes the XML and the expression as separate arguments, so the same document
    /// can be checked against many expressions.
    /// </summary>
    public interface IConditionParser
    {
        /// <summary>
        /// The main entry for boolean evaluation
        /// </summary>
        bool ParseCondition(XmlDocument inputXML, string XQueryExpression);

        /// <summary>
        /// Returns the value of the result of the XQuery if only one value is found.  If multiple values are found, then returns empty String
        /// </summary>
        string GetSingleStringValue(XmlDocument inputXML, string XQueryExpression);

        /// <summary>
        /// This method returns the list of attachments that satisfy the condition which is by going through a list of variables that met the criteria.
        /// </summary>
        List<int> GetListAttachments(XmlDocument inputXML, string XQueryExpression);

        /// <summary>
        /// This method returns a string that represents the collection of values that satisifes the condition and a list of values that are multivalue n.
        /// </summary>
        string GetCollectionValuesAsString(XmlDocument inputXML, string XQueryExpression, ref List<string> multiValued, ConvertToLocalDateFormat ConvertToLocalDateFormat = ConvertToLocalDateFormat.OnlySystemVariables, ICollection<cf_fields> fields = null, string numberLocale = null, bool removeGroupSeparators = false, int currentRow = 0);
    }
}
