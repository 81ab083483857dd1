/*
 * Evaluates XPath expressions with the Saxon processor against a form's dataset XML to drive
 * routing. It can test a boolean condition, read one node's text, collect attachment ids from
 * braced macro paths, or build a display string from every matched node. Each public method
 * creates its own Processor and XPathCompiler per call, so no state is shared between calls. Paths
 * that lack "/dataset" get it prepended, so a user can write "/field" for "/dataset/field".
 * GetCollectionValuesAsString formats each node by its type attribute, using field settings,
 * app-setting formats and the current culture. It relies on the static helpers
 * FormatNumberByLocale, CheckIsDateTimeFormat and FormatRtlString.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Provides formulas parser for routing workflow,
    /// can get single value, parse condition statement like ">10".
    /// </summary>
    public class ConditionParser : IConditionParser
    {
        /// <summary>
        /// Returns true only when the expression evaluates to an xs:boolean true. A null expression
        /// returns false before anything is parsed.
        /// </summary>
        public bool ParseCondition(XmlDocument inputXML, string XQueryExpression)
        {
            #region Validate
            bool parseResult = false;

            // if there is no condition provided, return false
            if (XQueryExpression == null)
            {
                return parseResult;
            }
            #endregion
            // parseResult is assigned only in the last step of the delegate, so it stays false
            // unless evaluation gets that far.
            WebCommonCtrls.CommonUtility.IgnoreExceptions(() =>
            {
                // for simplicity, the user could only provide condition content as condition statement, in this case, 
                // this will work as system adds the node path to it automatically.
                if (!XQueryExpression.Contains("/dataset"))
                {
                    // For example, "/age > 10" becomes "/dataset/age > 10". Contains searches the
                    // whole text, so any expression that mentions "/dataset" anywhere is left as
                    // written.
                    XQueryExpression = "/dataset" + XQueryExpression;
                }
                Saxon.Api.Processor processor = new Saxon.Api.Processor();
                Saxon.Api.XPathCompiler compiler = processor.NewXPathCompiler();
                // The XmlDocument is wrapped as a Saxon document node, which is the context item
                // for the expression.
                Saxon.Api.XdmValue parseResult1 = compiler.Evaluate(XQueryExpression, processor.NewDocumentBuilder().Wrap(inputXML));
                // A false value, an empty result or a number does not print as "true", so each of
                // these yields false.
                parseResult = (parseResult1.ToString() == "true");
            });
            return parseResult;
        }

        /// <summary>
        /// parse the XQueryExpression and get single value data from input xml.
        /// </summary>
        /// <param name="inputXML">Input XML doc.</param>
        /// <param name="XQueryExpression">XQuery expression.</param>
        /// <returns>single value data.</returns>
        public string GetSingleStringValue(XmlDocument inputXML, string XQueryExpression)
        {
            // A null expression throws on Contains. That exception, like any evaluation error,
            // lands in the empty catch, and the method returns null.
            try
            {
                // if the user only provide entry path as XQueryExpression, in this case, this will work as system adds 
                // the input node path automatically.
                if (!XQueryExpression.Contains("/dataset"))
                {
                    XQueryExpression = "/dataset" + XQueryExpression;
                }

                Saxon.Api.Processor processor = new Saxon.Api.Processor();
                Saxon.Api.XPathCompiler compiler = processor.NewXPathCompiler();

                // EvaluateSingle yields only the first item of the result, or null when the result
                // is empty.
                Saxon.Api.XdmItem singleXdmValue = compiler.EvaluateSingle(XQueryExpression, processor.NewDocumentBuilder().Wrap(inputXML));
                if (singleXdmValue != null && singleXdmValue.Count == 1)
                {
                    // The cast expects a node. An atomic result such as a number or a string makes
                    // it throw, and the catch turns that into null.
                    return ((Saxon.Api.XdmNode)singleXdmValue).StringValue;
                }
            }
            catch
            {
            }
            // Reached for an empty result and after any caught exception.
            return null;
        }

        /// <summary>
        /// Get attachment id list by the specified path.
        /// </summary>
        /// <param name="inputXML">Input XML doc.</param>
        /// <param name="XQueryExpression">path.</param>
        /// <returns>attachment id list.</returns>
        public List<int> GetListAttachments(XmlDocument inputXML, string XQueryExpression)
        {
            // Ids are added as they are found, so an exception part-way through still returns the
            // ids collected before it.
            List<int> lstAttach = new List<int>();
            try
            {
                Saxon.Api.Processor processor = new Saxon.Api.Processor();
                Saxon.Api.XPathCompiler compiler = processor.NewXPathCompiler();

                // macro
                Regex rex = new Regex(@"\{(/.*?)\}", RegexOptions.IgnoreCase);
                // Each {...} block whose content starts with '/' is one path. For example,
                // "{/files} and {/more}" yields "/files" and then "/more". Text outside braces is
                // ignored, so an expression with no braces returns an empty list.
                for (Match m = rex.Match(XQueryExpression); m.Success; m = m.NextMatch())
                {
                    string queryPath = m.Groups[1].Value;

                    // Group 1 always starts with '/' because of the pattern, so only a bare "{/}"
                    // skips the null check and the /dataset prefix.
                    if (queryPath.Length > 1 && queryPath[0] == '/')
                    {// macro used
                        if (inputXML == null)
                        {
                            // With no document there is nothing to read. This returns at the first
                            // path, while the list is still empty.
                            return lstAttach;
                        }

                        if (!queryPath.Contains("/dataset"))
                        {
                            // for simplicity, the user could only provide entry path as XQueryExpression, in this case, 
                            // this will work as system adds the input node path automatically.
                            queryPath = "/dataset" + queryPath;
                        }
                    }

                    // Each path is evaluated separately against the wrapped document. Every
                    // matched node is then checked for an attachments type.
                    Saxon.Api.XdmValue xmlNode = compiler.Evaluate(queryPath, processor.NewDocumentBuilder().Wrap(inputXML));
                    Saxon.Api.XPathCompiler compilerNode = processor.NewXPathCompiler();

                    foreach (Saxon.Api.XdmNode cNode in xmlNode)
                    {
                        Saxon.Api.QName typeAttrName = new Saxon.Api.QName("type");
                        Saxon.Api.XdmNode attrValueNode = (Saxon.Api.XdmNode)cNode;
                        string eValue = attrValueNode.GetAttributeValue(typeAttrName);
                        // Only nodes whose type attribute parses, ignoring case, to attachments
                        // are read; the switch has no other case.
                        Enum.TryParse(eValue, true, out primitive_type nodeType);
                        switch (nodeType)
                        {
                            case primitive_type.attachments:
                                Saxon.Api.XdmValue valuesOfString = compilerNode.Evaluate("child::node()", attrValueNode);
                                foreach (Saxon.Api.XdmNode c in valuesOfString)
                                {
                                    // Each child node must carry an integer attachment_id
                                    // attribute. Children without one, such as text nodes, are
                                    // skipped.
                                    if (int.TryParse(c.GetAttributeValue(new Saxon.Api.QName("attachment_id")), out int attId))
                                    {
                                        lstAttach.Add(attId);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            return lstAttach;
        }

        /// <summary>
        /// Parse the XQueryExpression and get single value data from input XML.
        /// </summary>
        /// <param name="inputXML">Input XML doc.</param>
        /// <param name="XQueryExpression">XQuery.</param>
        /// <param name="multiValued">Returned multi-valued string.</param>
        /// <param name="ConvertToLocalDateFormat">Format date as .NET ToString convention defined or use Locale short.</param>
        /// <param name="fields">The list of fields from which to retrieve configured date and number formats. If it isn't provided, then it will rely on CurrentUICulture to derive date and number formats.</param>
        /// <param name="numberLocale">The locale number is formatted in. If it's not provided, it will rely on CurrentUICulture to derive the number's format.</param>
        /// <param name="removeGroupSeparators">Whether or not to remove group separators from the number (i.e. use a period for split numbers).</param>
        /// <param name="currentRow">The row number that the currentRowIndicator [row()] resolves to</param>
        /// <returns></returns>
        public string GetCollectionValuesAsString(XmlDocument inputXML, string XQueryExpression, ref List<string> multiValued, ConvertToLocalDateFormat ConvertToLocalDateFormat, ICollection<cf_fields> fields = null, string numberLocale = null, bool removeGroupSeparators = false, int currentRow = 0)
        {
            // Paths that start with '/' and are longer than one character are read from inputXML,
            // and each matched node becomes one entry in multiValued. Anything else is evaluated
            // as a standalone XPath expression. Any exception not handled inside ends in the outer
            // catch, which returns an empty string.
            try
            {
                Saxon.Api.Processor processor = new Saxon.Api.Processor();
                Saxon.Api.XPathCompiler compiler = processor.NewXPathCompiler();
                // index stays -1 unless a trailing [n] or [row()] suffix is recognised. Only a
                // value above 0 later selects a single entry.
                int index = -1;
                if (XQueryExpression.Length > 1 && XQueryExpression[0] == '/')
                {// macro used
                    if (inputXML == null)
                    {
                        // No document to read, so the result is an empty string rather than null.
                        return "";
                    }

                    if (!XQueryExpression.Contains("/dataset"))
                    {
                        // for simplicity, the user could only provide entry path as XQueryExpression, 
                        // in this case, this will work as system adds the input node path automatically.
                        XQueryExpression = "/dataset" + XQueryExpression;
                    }
                    Saxon.Api.XdmNode eXmlNode = processor.NewDocumentBuilder().Wrap(inputXML);
                    // Matches a bracketed suffix at the very end of the path, from the first '['
                    // that reaches the final ']'.
                    Regex rex = new Regex(@"\[(.*?)\]$", RegexOptions.IgnoreCase);
                    Match m = rex.Match(XQueryExpression);
                    if (m.Success)
                    {
                        bool parseOk = false;
                        // "row()" is compared ignoring case and resolves to the caller's
                        // currentRow.
                        if (string.Compare(m.Groups[1].Value, "row()", true) == 0)
                        {
                            index = currentRow;
                            parseOk = true;
                        }
                        else if (int.TryParse(m.Groups[1].Value, out index))
                        {
                            parseOk = true;
                        }

                        if (parseOk)
                        {
                            // Only a recognised suffix is removed. For example,
                            // "/dataset/grid/name[2]" is evaluated as "/dataset/grid/name" with
                            // index 2. A suffix such as "[@id='x']" stays in place as an XPath
                            // predicate.
                            XQueryExpression = XQueryExpression.Remove(m.Index, m.Length);
                        }
                    }

                    Saxon.Api.XdmValue xmlNode = compiler.Evaluate(XQueryExpression, eXmlNode);

                    /* Retrieve formats instead of looping for each node */
                    string dateFormat = FormsResource.Properties.Localization.RetrieveCurrentDateFormat(System.Configuration.ConfigurationManager.AppSettings);
                    string timeFormat = FormsResource.Properties.Localization.RetrieveCurrentTimeFormat(System.Configuration.ConfigurationManager.AppSettings);
                    string dateTimeFormat = FormsResource.Properties.Localization.RetrieveCurrentDateTimeFormat(System.Configuration.ConfigurationManager.AppSettings);

                    Saxon.Api.XPathCompiler compilerNode = processor.NewXPathCompiler();
                    // multiValued is appended to and never cleared, so any entries the caller
                    // passed in stay in front of the new ones.
                    foreach (Saxon.Api.XdmNode cNode in xmlNode)
                    {
                        Saxon.Api.QName typeAttrName = new Saxon.Api.QName("type");
                        Saxon.Api.XdmNode attrValueNode = cNode;
                        string eValue = attrValueNode.GetAttributeValue(typeAttrName);
                        // Declared once per node, so switching its first format for a value with a
                        // time part does not carry over to the next node.
                        string[] dateTimeStrings = { "yyyy-MM-dd" };
                        var valuesOfString = new List<string>();
                        // The type attribute is matched ignoring case. A value that does not parse
                        // leaves nodeType at the enum's default value.
                        Enum.TryParse(eValue, true, out primitive_type nodeType);
                        switch (nodeType)
                        {
                            case primitive_type.date:/* Locale configured. Should only be non-empty. */
                                // An empty value still adds an empty entry, which keeps entries
                                // aligned with nodes so that [n] indexing stays correct.
                                if (!string.IsNullOrEmpty(attrValueNode.StringValue))
                                {
                                    bool dateParseOk = false;

                                    if (fields != null)
                                    {
                                        int fieldId;
                                        // The a_id attribute links the node to its field settings,
                                        // matched against attribute_id in fields.
                                        if (int.TryParse(attrValueNode.GetAttributeValue(new Saxon.Api.QName("a_id")), out fieldId))
                                        {
                                            cf_fields e = fields.FirstOrDefault(c => c.attribute_id == fieldId);
                                            if (e != null)
                                            {
                                                CultureInfo cultureInfo = CultureInfo.InvariantCulture;
                                                // Only the "dd-M-y" format renders in the current
                                                // culture. Every other configured format uses the
                                                // invariant culture, so month and day names come out
                                                // in English.
                                                if (e.format == "dd-M-y")
                                                {
                                                    cultureInfo = CultureInfo.CurrentCulture;
                                                }

                                                // Stored values are ISO-style text, either with a
                                                // time of day or with a date only.
                                                string[] storedDateFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
                                                if (e.ShowTime)
                                                {
                                                    // With ShowTime set, the field format is expected to
                                                    // be a "date,time" pair, which CheckIsDateTimeFormat
                                                    // converts.
                                                    var newFormat = CheckIsDateTimeFormat(e.format);
                                                    // A value matching neither stored format throws
                                                    // here, outside the inner try below. It reaches the
                                                    // outer catch, and the whole call returns an empty
                                                    // string.
                                                    multiValued.Add(DateTime
                                                        .ParseExact(attrValueNode.StringValue, storedDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                                        .ToString(newFormat, cultureInfo));
                                                }
                                                else
                                                {
                                                    multiValued.Add(DateTime
                                                        .ParseExact(attrValueNode.StringValue, storedDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                                        .ToString(WebCommonCtrls.DateTimeFormatConverter.ConvertDateTimeToCSVersion(e.format), cultureInfo));
                                                }
                                                dateParseOk = true;
                                            }
                                        }
                                    }

                                    // Fallback for when fields is null, a_id is missing or not an
                                    // integer, or no field matches.
                                    if (!dateParseOk)
                                    {
                                        try
                                        {
                                            if (ConvertToLocalDateFormat != ConvertToLocalDateFormat.NOT_CONVERT_TO_LOCAL_DATE_FORMAT)
                                            {
                                                string localFormattedDate = "";
                                                // A colon marks a stored time part. It selects the
                                                // "yyyy-MM-dd HH:mm:ss" input format and the
                                                // app-setting date-time format; otherwise the
                                                // date-only pair is used.
                                                if (attrValueNode.StringValue.Contains(":"))
                                                {
                                                    dateTimeStrings[0] = "yyyy-MM-dd HH:mm:ss";
                                                    localFormattedDate = DateTime.ParseExact(attrValueNode.StringValue, dateTimeStrings, CultureInfo.InvariantCulture, DateTimeStyles.None).ToString(dateTimeFormat, Thread.CurrentThread.CurrentCulture);
                                                }
                                                else
                                                {
                                                    localFormattedDate = DateTime.ParseExact(attrValueNode.StringValue, dateTimeStrings, CultureInfo.InvariantCulture, DateTimeStyles.None).ToString(dateFormat, Thread.CurrentThread.CurrentCulture);
                                                }

                                                // Insert left-to-right seperations
                                                if (localFormattedDate != null)
                                                {
                                                    // In right-to-left cultures, right-to-left marks are
                                                    // added so that the separated date parts display in
                                                    // order.
                                                    localFormattedDate = (System.Globalization.CultureInfo.CurrentCulture.TextInfo.IsRightToLeft == true ? ConditionParser.FormatRtlString(localFormattedDate) : localFormattedDate);
                                                }

                                                multiValued.Add(localFormattedDate);
                                            }
                                            else
                                            {
                                                multiValued.Add(attrValueNode.StringValue);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A value that cannot be parsed is kept raw and a
                                            // warning is logged, so one bad node does not lose the
                                            // others.
                                            multiValued.Add(attrValueNode.StringValue);
                                            FormsLoggingService.Current.HandleWarning(FormsTaskFactory.threadStaticFormsAppContext, ex);
                                        }
                                    }
                                }
                                else
                                {
                                    multiValued.Add(string.Empty);
                                }
                                break;
                            case primitive_type.time:/* Locale configured. Should only be non-empty. */
                                if (!string.IsNullOrEmpty(attrValueNode.StringValue))
                                {
                                    string[] dateTimeStrings2 = { "HH:mm:ss" };
                                    bool dateParseOk = false;

                                    if (fields != null)
                                    {
                                        int fieldId;
                                        if (int.TryParse(attrValueNode.GetAttributeValue(new Saxon.Api.QName("a_id")), out fieldId))
                                        {
                                            cf_fields e = fields.FirstOrDefault(c => c.attribute_id == fieldId);
                                            if (e != null)
                                            {
                                                // The "a" marker is mapped to the .NET AM/PM
                                                // specifier "tt", so "h:mm:ss a" becomes "h:mm:ss
                                                // tt". Any other format is passed to ToString as
                                                // written, which formats with the current culture.
                                                string format = string.Equals("h:mm:ss a", e.format) ? "h:mm:ss tt" : string.Equals("hh:mm:ss a", e.format) ? "hh:mm:ss tt" : e.format;
                                                // As with dates, a value that is not "HH:mm:ss"
                                                // throws outside the inner try and makes the whole
                                                // call return an empty string.
                                                multiValued.Add(DateTime
                                                    .ParseExact(attrValueNode.StringValue, dateTimeStrings2, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                                    .ToString(format));
                                                dateParseOk = true;
                                            }
                                        }
                                    }

                                    if (!dateParseOk)
                                    {
                                        try
                                        {
                                            if (ConvertToLocalDateFormat != ConvertToLocalDateFormat.NOT_CONVERT_TO_LOCAL_DATE_FORMAT)
                                            {

                                                string localFormattedDate = DateTime.ParseExact(attrValueNode.StringValue, dateTimeStrings2, CultureInfo.InvariantCulture, DateTimeStyles.None).ToString(timeFormat, Thread.CurrentThread.CurrentCulture);
                                                multiValued.Add(localFormattedDate);
                                            }
                                            else
                                            {
                                                multiValued.Add(attrValueNode.StringValue);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            multiValued.Add(attrValueNode.StringValue);
                                            FormsLoggingService.Current.HandleWarning(FormsTaskFactory.threadStaticFormsAppContext, ex);
                                        }
                                    }
                                }
                                else
                                {
                                    multiValued.Add(string.Empty);
                                }
                                break;
                            case primitive_type.attachments:
                            case primitive_type.mchoice:
                                // child::node() returns text nodes as well as elements. Each
                                // child's string value becomes one item; number items are
                                // reformatted for numberLocale without group separators. Two
                                // children "A" and "B" give "A, B".
                                Saxon.Api.XdmValue choices = compilerNode.Evaluate("child::node()", attrValueNode);
                                foreach (Saxon.Api.XdmNode c in choices)
                                {
                                    string v = c.StringValue;
                                    string type = c.GetAttributeValue(typeAttrName);
                                    Enum.TryParse(type, true, out primitive_type itemType);
                                    if (itemType == primitive_type.number)
                                    {
                                        v = ConditionParser.FormatNumberByLocale(v, numberLocale, false);
                                    }
                                    valuesOfString.Add(v);
                                }
                                multiValued.Add(string.Join(", ", valuesOfString));
                                break;
                            case primitive_type.schoice:
                                // "*" counts element children only. Their presence marks a list of
                                // choice elements.
                                Saxon.Api.XdmValue schildren = compilerNode.Evaluate("*", attrValueNode);
                                if (schildren.Count > 0)
                                {
                                    string otherStr = "";
                                    // Each selected choice is an element whose text is exactly
                                    // "checked".
                                    Saxon.Api.XdmValue schoices = compilerNode.Evaluate("*[text()='checked']", attrValueNode);
                                    foreach (Saxon.Api.XdmNode c in schoices)
                                    {
                                        // The element name itself is the choice value. Children
                                        // <red>checked</red><blue/><_other>checked</_other><_other_data>teal</_other_data>
                                        // give "red, teal".
                                        if (((Saxon.Api.QName)c.NodeName).ToString() == "_other")
                                        {
                                            var otherInput = (Saxon.Api.XdmNode)compilerNode.Evaluate("_other_data", c.Parent);
                                            // The typed-in text comes from the sibling _other_data
                                            // element. An empty entry shows the STR_OTHER_BLANK
                                            // resource text instead.
                                            otherStr = string.IsNullOrEmpty(otherInput.StringValue) ? FormsResource.Properties.Resources.STR_OTHER_BLANK : otherInput.StringValue;
                                        }
                                        else
                                        {
                                            valuesOfString.Add(((Saxon.Api.QName)c.NodeName).ToString());
                                        }
                                    }

                                    // The other text is always placed last, whatever its position
                                    // in the document.
                                    if (!string.IsNullOrEmpty(otherStr))
                                    {
                                        valuesOfString.Add(otherStr);
                                    }
                                    multiValued.Add(string.Join(", ", valuesOfString));
                                }
                                else
                                { // An existing schoice value with no children indicates a “none” selection
                                    multiValued.Add(attrValueNode.StringValue);
                                }
                                break;
                            case primitive_type.number:
                            case primitive_type.currency:
                                string content = attrValueNode.StringValue;

                                bool showGroupSeparators = false;
                                if (fields != null)
                                {
                                    if (int.TryParse(attrValueNode.GetAttributeValue(new Saxon.Api.QName("a_id")), out int fieldId))
                                    {
                                        // Group separators follow the matched field's
                                        // IsSeparatorEnabled. A missing a_id or no matching field
                                        // means no separators.
                                        showGroupSeparators = fields.FirstOrDefault(c => c.attribute_id == fieldId)?.IsSeparatorEnabled ?? false;
                                    }
                                }
                                // removeGroupSeparators overrides the field setting, so with it
                                // set the number never gets group separators.
                                content = ConditionParser.FormatNumberByLocale(content, numberLocale, !removeGroupSeparators && showGroupSeparators);

                                multiValued.Add(content);
                                break;
                            default:
                                // Signature image data is replaced by the STR_SIGNATURE_SIGNED
                                // resource text. The prefix is compared ignoring case and needs a
                                // value longer than its 21 characters.
                                if (attrValueNode.StringValue.Length > 21 && String.Compare(attrValueNode.StringValue.Substring(0, 21), "data:image/png;base64", true) == 0)
                                {
                                    multiValued.Add(FormsResource.Properties.Resources.STR_SIGNATURE_SIGNED);
                                }
                                else
                                {
                                    multiValued.Add(attrValueNode.StringValue);
                                }
                                break;
                        }
                    }
                    // index is 1-based over the whole multiValued list. With three entries, index
                    // 2 returns the second entry and index 5 returns an empty string.
                    if (index > 0)
                    {
                        return multiValued.Count >= index ? multiValued[index - 1] : "";
                    }
                    // No entries gives null; otherwise the entries are joined with "; ", so "A"
                    // and "B" give "A; B".
                    return multiValued.Count == 0 ? null : string.Join("; ", multiValued.ToArray());
                }
                else
                {
                    try
                    {
                        // Evaluated with no context document, so only context-free expressions
                        // succeed. For example, "1+2" returns "3".
                        var node = compiler.Compile(XQueryExpression)
                            .Load()
                            .EvaluateSingle();

                        return node.ToString();
                    }
                    catch (Exception)
                    {
                        // Anything that fails to compile or evaluate, including an empty result,
                        // is returned unchanged as literal text.
                        return XQueryExpression;
                    }
                }
            }
            catch
            {
                // Any error in the path branch, including a date or time value in an unexpected
                // format, yields an empty string.
                return "";
            }
        }

        /// <summary>
        /// Format nodeValue to the format defined by the locale.
        /// Will perform no formatting if the number locale is undefined or not in the LocaleToNumberFormatDict.
        /// </summary>
        /// <returns></returns>
        public static string FormatNumberByLocale(string nodeValue, string numberLocale, bool enableSeparator)
        {
            // Reformats only when there is a value and numberLocale is a key of
            // LocaleToNumberFormatDict; otherwise the value is returned unchanged.
            if (!string.IsNullOrEmpty(nodeValue) && !string.IsNullOrEmpty(numberLocale) && WebCommonCtrls.LocaleNumberFormat.LocaleToNumberFormatDict.Keys.Contains(numberLocale))
            {
                WebCommonCtrls.LocaleNumberFormatObject numberFormat = WebCommonCtrls.LocaleNumberFormat.LocaleToNumberFormatDict[numberLocale];

                // Input uses '.' as its decimal point. Splitting gives the integer part and, if
                // present, the fraction.
                string[] split = nodeValue.Split('.');

                /* 
                 * Database will only pass in standardized numbers (9946.12159). 
                 * This checks for any number with more than one decimal seperator
                 */
                if (split.Count() <= 2)
                {
                    // Commas already in the integer part are removed first, so the separators
                    // added next are not doubled.
                    split[0] = split[0].Replace(",", string.Empty);

                    if (enableSeparator)
                    {
                        split[0] = WebCommonCtrls.LocaleNumberFormat.AddThousandsSeparators(split[0], numberFormat.ThousandsSeparator);
                    }
                    // For example, "1,234.5" with separators disabled becomes "1234", then the
                    // locale's decimal separator, then "5".
                    nodeValue = (split.Count() == 2) ? split[0] + numberFormat.DecimalSeparator + split[1]
                                                     : split[0];
                }
            }

            return nodeValue;
        }

        /// <summary>
        /// Splits the format on commas, takes the first piece as the date part and the second as
        /// the time part, and converts the date part with DateTimeFormatConverter. A time part
        /// ending in "a" is trimmed and every "a" becomes "tt". So "dd-M-y, h:mm:ss a" gives the
        /// converted date part, a space, then "h:mm:ss tt".
        /// </summary>
        public static string CheckIsDateTimeFormat(string Format)
        {
            var FormatSplit = Format.Split(new char[] { ',' });
            if (FormatSplit[1].Substring(FormatSplit[1].Length - 1).Equals("a"))
            {
                FormatSplit[1] = FormatSplit[1].Trim().Replace("a", "tt");
            }
            return WebCommonCtrls.DateTimeFormatConverter.ConvertDateTimeToCSVersion(FormatSplit[0]) + " " + FormatSplit[1].Trim();
        }

        /// <summary>
        /// Puts the Unicode right-to-left mark U+200F at the start and after every '/'. For
        /// example, "1/2" becomes RLM "1/" RLM "2".
        /// </summary>
        public static string FormatRtlString(string val)
        {
            return '\u200F' + val.Replace("/", "/" + '\u200F'); ;
        }
    }
}
