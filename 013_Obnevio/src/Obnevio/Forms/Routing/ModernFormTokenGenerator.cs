/*
 * Turns a submitted form's XML data set, the current step and the submitting user into a
 * dictionary that maps brace-wrapped path keys such as {/dataset/name} to display strings.
 * GenerateFromXml adds step tokens, then user tokens, then walks the dataset element recursively,
 * choosing a formatter for each element from its type attribute, the form's field definitions and
 * the configured locale and date settings. Repeatable rows and user-task elements are not written
 * during the walk; they are held in two instance caches and merged into combined tokens only after
 * the walk ends. Finally, each system time and date key pair from the shared mapping gets an empty
 * value if the data set did not supply it.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using FormsResource.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Linq;
using System.Configuration;
using WebCommonCtrls;
using Obnevio.Forms.Api.DataContract;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Generates tokens from XML data
    /// </summary>
    public class ModernFormTokenGenerator
    {
        /// <summary>
        /// Locale name handed to ConditionParser.FormatNumberByLocale for every number token and
        /// for integer children inside list tokens.
        /// </summary>
        private string _numberLocale;
        /// <summary>
        /// When this is ConvertToLocalDateFormat.None, date and time values without a matching form
        /// field are emitted raw; any other value reformats them with the configured defaults in
        /// the current thread culture.
        /// </summary>
        private ConvertToLocalDateFormat _convertToLocalDateFormat;
        /// <summary>
        /// The three default patterns are read once in the constructor from application settings;
        /// the date-time pattern serves system date-time values and local dates containing a colon,
        /// the date pattern serves plain local dates and derived system date tokens, and the time
        /// pattern serves local times.
        /// </summary>
        private string _defaultDateTimeFormat;
        private string _defaultDateFormat;
        private string _defaultTimeFormat;
        /// <summary>
        /// Form field definitions, matched by an element's a_id attribute; may be null, in which
        /// case every field-specific formatting branch is skipped.
        /// </summary>
        private Form _form;
        /// <summary>
        /// Repeatable rows keyed by the repeatable element's path, then by repeat index, then by
        /// the tokens built for that row; filled during the walk and read by BuildRepeatableToken.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<string, string>>> _repeatableTokenCache;
        /// <summary>
        /// User-task elements keyed by a path that includes the step id, then by the process id
        /// attribute value; filled during the walk and read by BuildUserTaskToken.
        /// </summary>
        private Dictionary<string, Dictionary<string, XmlElement>> _userTaskTokenCache;
        private static readonly string StepIdAttributeName = "_step_id";
        private static readonly string ProcessIdAttributeName = "_process_id";

        /// <summary>
        /// Initializes a new instance of the <see cref="ModernFormTokenGenerator"/> class.
        /// Takes in the necessary parameters for parsing, but does not store context or db references.
        /// </summary>
        /// <param name="numberLocale">The locale for number formatting</param>
        /// <param name="convertToLocalDateFormat">Whether to convert the date and time to local format.</param>
        /// <param name="form">Workflow form info</param>
        public ModernFormTokenGenerator(string numberLocale, ConvertToLocalDateFormat convertToLocalDateFormat, Form form)
        {
            this._numberLocale = numberLocale;
            this._convertToLocalDateFormat = convertToLocalDateFormat;
            this._form = form;
            _repeatableTokenCache = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();
            _userTaskTokenCache = new Dictionary<string, Dictionary<string, XmlElement>>();
            // The defaults come from ConfigurationManager.AppSettings at construction, so later
            // changes to the settings are not seen by this instance.
            this._defaultDateTimeFormat = Localization.RetrieveCurrentDateTimeFormat(ConfigurationManager.AppSettings);
            this._defaultDateFormat = Localization.RetrieveCurrentDateFormat(ConfigurationManager.AppSettings);
            this._defaultTimeFormat = Localization.RetrieveCurrentTimeFormat(ConfigurationManager.AppSettings);
        }


        /// <summary>
        /// Generates a dictionary of token/values from XML data
        /// </summary>
        /// <param name="xml">XML data containing token/values</param>
        /// <param name="submitter">Submitter's information</param>
        /// <param name="options">Other necessary variables for token parsing</param>
        /// <returns>Key-value Tokens+Data</returns>
        public Dictionary<string, string> GenerateFromXml(XmlDocument xml, cf_users submitter, ParseTokenOptions options)
        {
            // One dictionary is passed by reference through every builder; its keys are the
            // NoTranslate constants or the brace-wrapped paths from BuildTokenKey.
            Dictionary<string, string> tokenDict = new Dictionary<string, string>();

            // Step tokens come first, then user tokens, then data-set tokens; the data-set phase
            // ends with the system date and time placeholders, so those only fill gaps left by the
            // data.
            BuildStepTokens(options, ref tokenDict);

            BuildCurrentUserTokens(submitter, options, ref tokenDict);

            BuildDataSetTokens(xml, ref tokenDict);

            return tokenDict;
        }
        
        /// <summary>
        /// Constructs step name and step ID token/value pairs.
        /// </summary>
        /// <param name="options">Necessary variables for parsing</param>
        /// <param name="tokenDict">Parsing result containing token/values</param>
        private void BuildStepTokens(ParseTokenOptions options, ref Dictionary<string, string> tokenDict)
        {
            // A null options object or a null StepName yields no step-name token; an empty string
            // still produces one.
            if (options != null && options.StepName != null)
            {
                tokenDict.Add(NoTranslate.STR_TOKEN_CURRENTSTEP_NAME, options.StepName);
            }

            // A step id of 0 is treated like a missing one and writes no token; an id of 42
            // becomes the string "42".
            if (options != null && options.StepId.HasValue && options.StepId.Value != 0)
            {
                tokenDict.Add(NoTranslate.STR_TOKEN_CURRENTSTEP_ID, options.StepId.Value.ToString());
            }
        }

        /// <summary>
        /// Writes the four logon-user keys (SID, user name, email, display name) on every path;
        /// only their values depend on the submitter.
        /// </summary>
        private void BuildCurrentUserTokens(cf_users submitter, ParseTokenOptions options, ref Dictionary<string, string> tokenDict)
        {
            if (submitter != null)
            {
                tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER_SID, submitter.sid);
                // For the sid value compared here, the user name and display tokens get the
                // anonymous resource text and the email is empty; the SID token itself keeps the
                // raw sid in both branches.
                if (submitter.sid != "NO_SID_002")
                {
                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER, submitter.username);
                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_EMAIL, submitter.email);
                    string userDisplayTokenVal = submitter.GetDisplayName();
                    if (string.IsNullOrEmpty(userDisplayTokenVal))
                    {
                        userDisplayTokenVal = submitter.username;
                        if (options != null && options.FixUserNameBackspace)
                        {
                            userDisplayTokenVal = userDisplayTokenVal.Replace(@"\", @"/");
                        }
                    }

                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER_DISPLAY, userDisplayTokenVal);
                }
                else
                {
                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER, Resources.STR_ANONYMOUS);
                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_EMAIL, string.Empty);
                    tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER_DISPLAY, Resources.STR_ANONYMOUS);
                }
            }
            else
            {
                tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER_SID, string.Empty);
                tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER, string.Empty);
                tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_EMAIL, string.Empty);
                tokenDict.Add(NoTranslate.STR_TOKEN_LOGON_USER_DISPLAY, string.Empty);
            }
        }

        /// <summary>
        /// Entry point for building data set tokens from XML data
        /// </summary>
        /// <param name="xml">XML data containing tokens and data values</param>
        /// <param name="tokenDict">Token/Data pairs</param>
        private void BuildDataSetTokens(XmlDocument xml, ref Dictionary<string, string> tokenDict)
        {
            // Only the first element named dataset in the document is used; the walk starts at
            // that element, so its own path is /dataset and a child name gets /dataset/name.
            XmlNode dataSetNode = xml.GetElementsByTagName("dataset").Item(0);
            BuildChildenTokens(dataSetNode, string.Empty, ref tokenDict);
            // insertion of repeatable data and user task tokens only occurs after all tokens are generated
            // so the repeatable/user task values can be combined properly
            BuildRepeatableToken(ref tokenDict);
            BuildUserTaskToken(ref tokenDict);

            // Runs last and only adds keys that are still absent, so values built from the data
            // are never replaced by these empty placeholders.
            BuildSystemDateTimeTokenIfMissing(ref tokenDict);
        }

        /// <summary>
        /// Constructs token/values for a node and its following siblings.  
        /// </summary>
        /// <param name="node">XmlNode</param>
        /// <param name="parentXPath">The xpath of the parent of the current node</param>
        /// <param name="tokenDict">The dictionary holding token/values</param>
        private void BuildChildenTokens(XmlNode node, string parentXPath, ref Dictionary<string, string> tokenDict)
        {
            // Handles the given node and then each following sibling; a node that is not an
            // element, such as the text inside <name>Ann</name>, becomes a single value token
            // under the parent's path, giving {/dataset/name} = Ann.
            XmlElement currentElement = node as XmlElement;
            if (currentElement != null)
            {
                while (currentElement != null)
                {
                    // User-task elements are only cached here and produce no token during the
                    // walk; BuildUserTaskToken emits them afterwards.
                    if (!CheckAndCacheUserTaskToken(currentElement, parentXPath))
                    {
                        string xPath = ConstructXPath(parentXPath, currentElement);
                        // An element with no child nodes, such as <note/>, gets a token with an
                        // empty value.
                        if (!currentElement.HasChildNodes)
                        {
                            BuildSingleValueToken(currentElement, xPath, ref tokenDict);
                        }
                        else
                        {
                            string type = currentElement.GetAttribute("type");
                            primitive_type curType;
                            // The type attribute is matched to primitive_type ignoring case; a
                            // missing or unknown type falls through to a plain recursive walk of
                            // the children.
                            if (!string.IsNullOrEmpty(type) && Enum.TryParse<primitive_type>(type, true, out curType))
                            {
                                switch (curType)
                                {
                                    case primitive_type.bp_string:
                                        string curVal = currentElement.InnerText;
                                        // A string longer than 21 characters whose first 21
                                        // characters match the PNG base64 data-URI prefix,
                                        // ignoring case, is treated as a signature rather than
                                        // copied as text.
                                        if (curVal.Length > 21 &&
                                            string.Equals(curVal.Substring(0, 21), "data:image/png;base64", StringComparison.OrdinalIgnoreCase))
                                        {
                                            BuildSignatureToken(xPath, ref tokenDict);
                                        }
                                        else
                                        {
                                            // Other strings use the first child's InnerText,
                                            // normally the element's text node.
                                            BuildSingleValueToken(currentElement.FirstChild, xPath, ref tokenDict);
                                        }

                                        break;
                                    case primitive_type.bp_integer:
                                    case primitive_type.bp_double:
                                        // Integers and doubles share one formatter, which applies
                                        // the number locale and the field's separator setting.
                                        BuildNumberToken(currentElement, xPath, ref tokenDict);
                                        break;
                                    case primitive_type.bp_date:
                                        BuildDateToken(currentElement, xPath, ref tokenDict);
                                        break;
                                    case primitive_type.bp_time:
                                        BuildTimeToken(currentElement, xPath, ref tokenDict);
                                        break;
                                    case primitive_type.bp_boolean:
                                        // the current element may be in a checkbox or a checkboxgroup, build token based on this information first
                                        string fieldType = currentElement.GetAttribute("fieldType");
                                        // Without fieldType the first child's text is used as is;
                                        // with fieldType checkbox the element gets a comma list of
                                        // checked options and each option also gets its own token
                                        // from the recursive walk; any other fieldType produces no
                                        // token for this element or its children.
                                        if (string.IsNullOrEmpty(fieldType))
                                        {
                                            BuildSingleValueToken(currentElement.FirstChild, xPath, ref tokenDict);
                                        }
                                        else if (string.Equals(fieldType, "checkbox", StringComparison.OrdinalIgnoreCase))
                                        {
                                            BuildAllCheckedToken(currentElement, xPath, ref tokenDict);
                                            BuildChildenTokens(currentElement.FirstChild, xPath, ref tokenDict);
                                        }

                                        break;
                                    case primitive_type.bp_file_attachment:
                                        // A file attachment becomes one token joining every child
                                        // element's text with a comma and a space.
                                        BuildOverallToken(currentElement, xPath, ref tokenDict);
                                        break;
                                    case primitive_type.bp_repeatable:
                                        string repeatId = currentElement.GetAttribute("repeat_id");
                                        // A repeatable element without repeat_id gets an overall
                                        // comma-joined token plus tokens for its children; with
                                        // repeat_id its children are cached so rows can be merged
                                        // later.
                                        if (string.IsNullOrEmpty(repeatId))
                                        {
                                            BuildOverallToken(currentElement, xPath, ref tokenDict);
                                            BuildChildenTokens(currentElement.FirstChild, xPath, ref tokenDict);
                                        }
                                        else
                                        {
                                            int repeatInd;
                                            // A repeat_id that is not an integer, or that equals
                                            // 0, drops the whole row: nothing is written or cached
                                            // for it.
                                            if (!int.TryParse(repeatId, out repeatInd) ||
                                                repeatInd == 0)
                                            {
                                                break;
                                            }

                                            // we merge values for a repeatable field
                                            ConstructRepeatableTokenCache(currentElement, xPath, repeatInd);
                                        }

                                        break;
                                    default:
                                        BuildSingleValueToken(currentElement.FirstChild, xPath, ref tokenDict);
                                        break;
                                }
                            }
                            else
                            {
                                // An untyped element with children contributes only through its
                                // descendants, unless its first child is a text node, which then
                                // yields the element's own token.
                                BuildChildenTokens(currentElement.FirstChild, xPath, ref tokenDict);
                            }
                        }
                    }

                    // The sibling walk stops at the first following sibling that is not an
                    // element, such as a comment or text node.
                    currentElement = currentElement.NextSibling as XmlElement;
                }
            }
            else
            {
                BuildSingleValueToken(node, parentXPath, ref tokenDict);
            }
        }

        /// <summary>
        /// Returns true for user-task elements so the walk skips them; the cached element is
        /// rendered later by BuildUserTaskToken.
        /// </summary>
        private bool CheckAndCacheUserTaskToken(XmlElement current, string parentXPath)
        {
            // Only elements carrying both attributes count; one with just _step_id is walked
            // normally, with the step id placed in its path by ConstructXPath.
            bool result = current.HasAttributes &&
                current.Attributes[StepIdAttributeName] != null &&
                current.Attributes[ProcessIdAttributeName] != null;

            if (result)
            {
                string currentStepId = current.Attributes[StepIdAttributeName].Value;
                // The key matches what ConstructXPath builds: parent /dataset, element approval
                // and _step_id 7 give /dataset/approval[@_step_id=7].
                string xPath = parentXPath + "/" + current.Name + "[@" + StepIdAttributeName + "=" + currentStepId + "]";
                string currentProcId = current.Attributes[ProcessIdAttributeName].Value;
                if (!_userTaskTokenCache.ContainsKey(xPath))
                {
                    _userTaskTokenCache[xPath] = new Dictionary<string, XmlElement>();
                }

                // Elements with the same path but different process ids are kept side by side; a
                // repeated process id replaces the earlier element.
                _userTaskTokenCache[xPath][currentProcId] = current;
            }

            return result;
        }

        private string ConstructXPath(string parentXPath, XmlElement current)
        {
            // Only _step_id changes the path and other attributes are ignored, so two same-named
            // siblings without a step id map to the same path.
            if (current.HasAttributes && current.Attributes[StepIdAttributeName] != null)
            {
                string stepId = current.Attributes[StepIdAttributeName].Value;
                return parentXPath + "/" + current.Name + "[@" + StepIdAttributeName + "=" + stepId + "]";
            }

            return parentXPath + "/" + current.Name;
        }

        #region Build token/values
        private string BuildSingleValueToken(XmlNode node, string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            string sVal = node.InnerText;
            // For a system date-time path the value is reparsed and reformatted with the default
            // date-time pattern in the current culture, and the matching system date token is
            // written from the same raw text.
            if (AttributeToken.Current.IsSystemDateTimeVariable(xPath))
            {
                sVal = FormatSystemDateTime(node.InnerText, this._defaultDateTimeFormat, Thread.CurrentThread.CurrentCulture);
                // map system$datetime to system$date and system$time for accurate date/time/datetime token values
                BuildSystemDateTokenFromTimeToken(token, node.InnerText, ref tokenDict);
            }

            // Unlike most builders, this one overwrites an existing key, so a later element with
            // the same path wins.
            if (!tokenDict.ContainsKey(token))
            {
                tokenDict.Add(token, sVal);
            }
            else
            {
                tokenDict[token] = sVal;
            }

            // The stored value is returned so BuildUserTaskToken can join it into the combined
            // user-task token.
            return sVal;
        }

       

        /// <summary>
        /// The token records only that a signature exists; the base64 image is never put into the
        /// dictionary.
        /// </summary>
        private void BuildSignatureToken(string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            tokenDict.Add(token, Resources.STR_SIGNATURE_SIGNED);
        }

        private void BuildNumberToken(XmlElement current, string xPath, ref Dictionary<string, string> tokenDict)
        {
            int attributeId = 0;
            string token = BuildTokenKey(xPath);
            string tokenVal = current.InnerText;
            string t_aId = current.GetAttribute("a_id");
            // The a_id attribute links the element to a form field; only a parsable id with a
            // matching field can turn on the field's separator option, and otherwise the number is
            // formatted with separators off.
            if (!string.IsNullOrEmpty(t_aId) && int.TryParse(t_aId, out attributeId))
            {
                bool isSeparatorEnabled = false;
                if (_form?.Fields != null)
                {
                    Field field = _form.Fields.FirstOrDefault(f => f.AttributeId == attributeId);
                    if (field != null)
                    {
                        isSeparatorEnabled = field.IsSeparatorEnabled;
                    }
                }

                string tokenValueNewLocale = ConditionParser.FormatNumberByLocale(tokenVal, this._numberLocale, isSeparatorEnabled);
                tokenDict.Add(token, tokenValueNewLocale);
            }
            else
            {
                tokenDict.Add(token, ConditionParser.FormatNumberByLocale(tokenVal, this._numberLocale, false));
            }
        }

        private void BuildDateToken(XmlElement current, string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            string tokenVal = current.InnerText;
            // An empty value produces an empty token without any formatting.
            if (!string.IsNullOrEmpty(tokenVal))
            {
                // Formatting precedence: the form field's own format when a_id matches a field,
                // then the configured local defaults, then the raw text.
                if (_form?.Fields != null)
                {
                    int attributeId;
                    string t_aId = current.GetAttribute("a_id");
                    if (!string.IsNullOrEmpty(t_aId) && int.TryParse(t_aId, out attributeId))
                    {
                        Field field = _form.Fields.FirstOrDefault(f => f.AttributeId == attributeId);
                        if (field != null)
                        {
                            // Convert the date value to the designed format.
                            // Use current culture for dd-M-y, otherwise use invariant culture.
                            CultureInfo culture = field.Format == "dd-M-y" ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
                            string tokenValueNewFormat;

                            // ShowTime decides the expected input, yyyy-MM-dd HH:mm:ss with time
                            // and yyyy-MM-dd without; a value not in exactly that shape comes back
                            // unchanged from FormatDateTime.
                            if (field.ShowTime) // with time
                            {
                                string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                                // convert dd-M-y to the format recognized by .net
                                string newFormat = ConditionParser.CheckIsDateTimeFormat(field.Format);
                                tokenValueNewFormat = FormatDateTime(tokenVal, formats, newFormat, culture);
                            }
                            else // without time
                            {
                                string[] formats = { "yyyy-MM-dd" };
                                string newFormat = DateTimeFormatConverter.ConvertDateTimeToCSVersion(field.Format);
                                tokenValueNewFormat = FormatDateTime(tokenVal, formats, newFormat, culture);
                            }

                            tokenDict.Add(token, tokenValueNewFormat);

                            return;
                        }
                    }
                }

                // Reached when there is no form, no usable a_id or no matching field.
                if (this._convertToLocalDateFormat != ConvertToLocalDateFormat.None)  // the local format setting if enabled
                {
                    string tokenValueNewFormat;

                    // check for datetime format
                    if (tokenVal.Contains(":"))
                    {
                        // Any colon in the raw value selects the date-time input pattern and the
                        // default date-time output; otherwise the date-only pattern and the
                        // default date output are used.
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        tokenValueNewFormat = FormatDateTime(tokenVal, formats, this._defaultDateTimeFormat, Thread.CurrentThread.CurrentCulture);
                    }
                    else // date format
                    {
                        string[] formats = { "yyyy-MM-dd" };
                        tokenValueNewFormat = FormatDateTime(tokenVal, formats, this._defaultDateFormat, Thread.CurrentThread.CurrentCulture);
                    }

                    if (!string.IsNullOrEmpty(tokenValueNewFormat))
                    {
                        // In a right-to-left culture the value passes through
                        // ConditionParser.FormatRtlString; this happens only on this local-default
                        // path, not on the field-format path.
                        if (Thread.CurrentThread.CurrentCulture.TextInfo.IsRightToLeft)
                        {
                            tokenValueNewFormat = ConditionParser.FormatRtlString(tokenValueNewFormat);
                        }
                    }
                    
                    tokenDict.Add(token, tokenValueNewFormat);
                }
                else // lastly, the non-localized format
                {
                    tokenDict.Add(token, tokenVal);
                }
            }
            else
            {
                tokenDict.Add(token, string.Empty);
            }
        }

        private string FormatDateTime(string rawDateTimeStr, string[] formats, string newFormat, CultureInfo culture)
        {
            try
            {
                // Parsing always uses the invariant culture and the exact patterns given, while
                // output uses the culture passed in; any parse or format failure is logged as a
                // warning and the raw string is returned, so a bad value still yields a token.
                DateTime newDateTime = DateTime.ParseExact(rawDateTimeStr, formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                return newDateTime.ToString(newFormat, culture);
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleWarning(FormsTaskFactory.threadStaticFormsAppContext, e);
                return rawDateTimeStr;
            }
        }

        private void BuildTimeToken(XmlElement current, string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            string tokenVal = current.InnerText;
            if (!string.IsNullOrEmpty(tokenVal))
            {
                // Raw times are expected as 24-hour HH:mm:ss; 14:05:00 with the field format
                // h:mm:ss a becomes 2:05:00 PM in a culture whose PM designator is PM.
                const string origFormat = "HH:mm:ss";                              
                if (_form?.Fields != null)
                {
                    int attributeId;
                    string t_aId = current.GetAttribute("a_id");
                    if (!string.IsNullOrEmpty(t_aId) && int.TryParse(t_aId, out attributeId))
                    {
                        Field field = _form.Fields.FirstOrDefault(f => f.AttributeId == attributeId);
                        if (field != null)
                        {
                            const string h_based12HourFormat = "h:mm:ss a";
                            const string hh_based12HourFormat = "hh:mm:ss a";

                            string newFormat;
                            // The a marker in the two 12-hour field formats is mapped to the tt
                            // specifier; any other field format is handed to DateTime.ToString
                            // unchanged.
                            if (string.Equals(h_based12HourFormat, field.Format, StringComparison.Ordinal))
                            {
                                newFormat = "h:mm:ss tt";
                            }
                            else if (string.Equals(hh_based12HourFormat, field.Format, StringComparison.Ordinal))
                            {
                                newFormat = "hh:mm:ss tt";
                            }
                            else
                            {
                                newFormat = field.Format;
                            }

                            // No culture is passed here, so ToString uses the current thread
                            // culture.
                            string tokenValueNewFormat = FormatTime(tokenVal, origFormat, newFormat);
                            tokenDict.Add(token, tokenValueNewFormat);

                            return;
                        }
                    }
                }

                if (this._convertToLocalDateFormat != ConvertToLocalDateFormat.None)  // the local format setting if enabled
                {
                    // The local-default path passes the current thread culture explicitly along
                    // with the configured default time pattern.
                    string tokenValueNewFormat = FormatTime(tokenVal, origFormat,
                                                           this._defaultTimeFormat,
                                                           Thread.CurrentThread.CurrentCulture);
                    tokenDict.Add(token, tokenValueNewFormat);
                }
                else // lastly, the non-localized format
                {
                    tokenDict.Add(token, tokenVal);
                }
            }
            else
            {
                tokenDict.Add(token, string.Empty);
            }
        }

        private string FormatTime(string rawTimeStr, string format, string newFormat, CultureInfo culture = null)
        {
            try
            {
                // Both branches parse with the invariant culture; they differ only in whether the
                // output culture is given or taken from the current thread.
                if (culture == null)
                {
                    DateTime newTime = DateTime.ParseExact(rawTimeStr, format, CultureInfo.InvariantCulture);
                    return newTime.ToString(newFormat);
                }
                else
                {
                    return DateTime.ParseExact(rawTimeStr, format, CultureInfo.InvariantCulture, DateTimeStyles.None)
                        .ToString(newFormat, culture);
                }
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleWarning(FormsTaskFactory.threadStaticFormsAppContext, e);
                // On failure the raw text is kept and a warning is logged through the
                // thread-static app context.
                return rawTimeStr;
            }
        }

        private void BuildOverallToken(XmlElement current, string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            List<string> tokenVal = RetrieveChildrenValues(current);
            // Children with texts 1, 2 and 3 give "1, 2, 3"; an element without child elements
            // gives an empty string.
            tokenDict.Add(token, string.Join(", ", tokenVal));
        }

        private List<string> RetrieveChildrenValues(XmlElement parentElement)
        {
            List<string> tokenVal = new List<string>();
            // Walks only the leading run of element children, stopping at the first non-element
            // sibling, and takes each child's whole InnerText.
            XmlElement childElement = parentElement.FirstChild as XmlElement;
            while (childElement != null)
            {
                string val = childElement.InnerText;
                string type = childElement.GetAttribute("type");
                primitive_type curType;
                if (!string.IsNullOrEmpty(type) && Enum.TryParse<primitive_type>(type, true, out curType))
                {
                    // Only bp_integer children are reformatted with the number locale, with
                    // separators off; doubles and other types keep their raw text.
                    if (curType == primitive_type.bp_integer)
                    {
                        string tokenValueNewLocale = ConditionParser.FormatNumberByLocale(val, this._numberLocale, false);
                        tokenVal.Add(tokenValueNewLocale);
                    }
                    else
                    {
                        tokenVal.Add(val);
                    }
                }
                else
                {
                    tokenVal.Add(val);
                }

                childElement = childElement.NextSibling as XmlElement;
            }

            return tokenVal;
        }

        private void BuildAllCheckedToken(XmlElement current, string xPath, ref Dictionary<string, string> tokenDict)
        {
            string token = BuildTokenKey(xPath);
            List<string> tokenVal = RetrieveAllCheckedOptions(current);
            tokenDict.Add(token, string.Join(", ", tokenVal));
        }

        private List<string> RetrieveAllCheckedOptions(XmlElement parentElement)
        {
            // Children red, _other and blue all holding "checked", plus _other_data holding teal,
            // give red, blue, teal.
            List<string> result = new List<string>();
            XmlElement checkboxElement = parentElement.FirstChild as XmlElement;
            string otherChecked = null;
            while (checkboxElement != null)
            {
                // An option counts as checked only when its text is exactly "checked", case
                // sensitive; the option's element name, not its text, becomes the listed value.
                if (string.Equals(checkboxElement.InnerText, "checked", StringComparison.Ordinal))
                {
                    if (string.Equals(checkboxElement.Name, "_other", StringComparison.Ordinal))
                    {
                        string otherValue = RetrieveOtherValue(parentElement);
                        // A checked _other option shows the text of the _other_data child, or the
                        // blank-other resource text when that text is empty or missing.
                        otherChecked = string.IsNullOrEmpty(otherValue) ? Resources.STR_OTHER_BLANK : otherValue;
                    }
                    else
                    {
                        result.Add(checkboxElement.Name);
                    }
                }

                checkboxElement = checkboxElement.NextSibling as XmlElement;
            }

            // add '*other*' at the end in case it's inside the middle option rather than at the end
            if (!string.IsNullOrEmpty(otherChecked))
            {
                result.Add(otherChecked);
            }

            return result;
        }

        private string RetrieveOtherValue(XmlElement parentElement)
        {
            // Scans all child nodes, not just elements, and returns the text of the first one
            // named _other_data, or an empty string when there is none.
            for (XmlNode node = parentElement.FirstChild; node != null; node = node.NextSibling)
            {
                if (string.Equals(node.Name, "_other_data", StringComparison.Ordinal))
                {
                    return node.InnerText;
                }
            }

            return string.Empty;
        }

        #endregion

        #region Repeatable
        private void ConstructRepeatableTokenCache(XmlElement current, string xPath, int repeatInd)
        {
            if (!this._repeatableTokenCache.ContainsKey(xPath))
            {
                this._repeatableTokenCache.Add(xPath, new Dictionary<int, Dictionary<string, string>>());
            }

            Dictionary<int, Dictionary<string, string>> indTokenVal = this._repeatableTokenCache[xPath];
            // Only the first row with a given path and index is kept and later duplicates are
            // ignored; row tokens go into a separate dictionary, so nothing reaches the main
            // dictionary until BuildRepeatableToken runs.
            if (!indTokenVal.ContainsKey(repeatInd))
            {
                Dictionary<string, string> newTokenDict = new Dictionary<string, string>();
                // Row paths do not include the index, so every row yields the same keys, such as
                // {/dataset/items/qty}, which is what lets rows be merged by key.
                BuildChildenTokens(current.FirstChild, xPath, ref newTokenDict);
                indTokenVal.Add(repeatInd, newTokenDict);
            }
        }

        private void BuildRepeatableToken(ref Dictionary<string, string> tokenDict)
        {
            // For each repeatable path, values with the same token key across rows are joined with
            // a semicolon and a space; qty 3 in row 1 and 5 in row 2 give {/dataset/items/qty} =
            // 3; 5.
            foreach (KeyValuePair<string, Dictionary<int, Dictionary<string, string>>> curXPathRepeatInd in this._repeatableTokenCache)
            {
                Dictionary<int, Dictionary<string, string>> indTokenValPair = curXPathRepeatInd.Value;
                Dictionary<string, List<string>> tokenDataValPair = new Dictionary<string, List<string>>();

                // Rows are taken in the order the index dictionary yields them, without sorting by
                // index; a key missing from a row contributes no entry for that row.
                foreach(Dictionary<string, string> curIndVal in indTokenValPair.Values)
                { 
                    foreach (KeyValuePair<string, string> curTokenVal in curIndVal)
                    {
                        if (!tokenDataValPair.ContainsKey(curTokenVal.Key))
                        {
                            tokenDataValPair.Add(curTokenVal.Key, new List<string>());
                        }

                        tokenDataValPair[curTokenVal.Key].Add(curTokenVal.Value);
                    }                   
                }

                foreach (KeyValuePair<string, List<string>> curPair in tokenDataValPair)
                {
                    tokenDict.Add(curPair.Key, string.Join("; ", curPair.Value));
                }
            }
        }
        #endregion Repeatable

        #region User task
        private void BuildUserTaskToken(ref Dictionary<string, string> tokenDict)
        {
            foreach (KeyValuePair<string, Dictionary<string, XmlElement>> curXPathProcVal in _userTaskTokenCache)
            {
                Dictionary<string, List<string>> tokenDataValPair = new Dictionary<string, List<string>>();
                // Process ids are ordered numerically, with non-numeric ids after all numeric ones
                // and ordered by text among themselves; 12, 3 and abc become 3, 12, abc.
                List<KeyValuePair<string, XmlElement>> sortedProcVal =
                    curXPathProcVal.Value.OrderBy(kv => long.TryParse(kv.Key, out long procId) ? procId : long.MaxValue).ThenBy(kv => kv.Key).ToList();
                string baseXPathWithStepId = curXPathProcVal.Key;
                for (int i = 0; i < sortedProcVal.Count(); i++)
                {
                    XmlElement element = sortedProcVal[i].Value;
                    // Each element gets a one-based indexed token such as
                    // {/dataset/approval[@_step_id=7][1]}, written through BuildSingleValueToken
                    // so it overwrites any existing key.
                    string xPath = baseXPathWithStepId + string.Format("[{0}]", i + 1);
                    // The element's whole InnerText is used, so nested child elements are not
                    // tokenized on their own.
                    string tokenVal = BuildSingleValueToken(element, xPath, ref tokenDict);
                    if (!tokenDataValPair.ContainsKey(baseXPathWithStepId))
                    {
                        tokenDataValPair.Add(baseXPathWithStepId, new List<string>());
                    }

                    tokenDataValPair[baseXPathWithStepId].Add(tokenVal);
                }

                foreach (KeyValuePair<string, List<string>> curPair in tokenDataValPair)
                {
                    string tokenKey = BuildTokenKey(curPair.Key);
                    // The combined key without an index joins every process's value in sorted
                    // order, so values yes and no give {/dataset/approval[@_step_id=7]} = yes; no.
                    tokenDict.Add(tokenKey, string.Join("; ", curPair.Value));
                }
            }
        }

        #endregion User task

        #region Date and time formatting

        /// <summary>
        /// Formats a system DateTime into a properly localized value.  
        /// </summary>
        /// <param name="rawDateTimeStr">The raw date time string.</param>
        /// <param name="newFormat">The desired format.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        private string FormatSystemDateTime(string rawDateTimeStr, string newFormat, CultureInfo culture)
        {
            try
            {
                // Parsing uses the invariant culture with no fixed pattern; text that does not
                // parse is returned unchanged rather than emptied.
                if (DateTime.TryParse(rawDateTimeStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDateTime))
                {
                    return parsedDateTime.ToString(newFormat, culture);
                }

                return rawDateTimeStr;
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleWarning(FormsTaskFactory.threadStaticFormsAppContext, e);
                return rawDateTimeStr;
            }
        }

        /// <summary>
        /// Builds the system date token that corresponds to a the given system time token.
        /// </summary>
        /// <param name="timeToken">The system time token, e.g. {/dataset/submitted_date_time@9.3$system$time}
        /// </param>
        /// <param name="rawValue">The raw datetime value of the token</param>
        /// <param name="tokenDict">The token dict, which is an out parameter</param>
        private void BuildSystemDateTokenFromTimeToken(string timeToken, string rawValue, ref Dictionary<string, string> tokenDict)
        {
            Dictionary<string, string> systemTimeDateTokenMapping = AttributeToken.Current.GetSystemTimeDateTokenMapping();
            // The first mapping key found inside the token is replaced by its mapped value to form
            // the date token; a token containing no key produces nothing.
            if (systemTimeDateTokenMapping.Keys.Any(k => timeToken.Contains(k)))
            {
                string timeMappingToken = systemTimeDateTokenMapping.Keys.First(k => timeToken.Contains(k));
                string dateToken = timeToken.Replace(timeMappingToken, systemTimeDateTokenMapping[timeMappingToken]);

                // The date value is reformatted from the same raw text with the default date
                // pattern and overwrites any value already stored under that key.
                string tokenVal = FormatSystemDateTime(rawValue, this._defaultDateFormat, Thread.CurrentThread.CurrentCulture);

                if (!tokenDict.ContainsKey(dateToken))
                {
                    tokenDict.Add(dateToken, tokenVal);
                }
                else
                {
                    tokenDict[dateToken] = tokenVal;
                }
            }
        }

        private void BuildSystemDateTimeTokenIfMissing(ref Dictionary<string, string> tokenDict)
        {
            foreach (KeyValuePair<string, string> curKvp in AttributeToken.Current.GetSystemTimeDateTokenMapping())
            {
                // Keys here are built as direct children of /dataset: a mapping pair K to V makes
                // sure {/dataset/K} and {/dataset/V} exist, empty when the data set gave no value.
                string timeToken = "{/dataset/" + curKvp.Key + "}";
                if (!tokenDict.ContainsKey(timeToken))
                {
                    tokenDict.Add(timeToken, string.Empty);
                }

                string dateToken = "{/dataset/" + curKvp.Value + "}";
                if (!tokenDict.ContainsKey(dateToken))
                {
                    tokenDict.Add(dateToken, string.Empty);
                }
            }
        }

        #endregion Date and time formatting

        /// <summary>
        /// Builds the token key.
        /// </summary>
        /// <param name="xPath">The xpath.</param>
        /// <returns></returns>
        private string BuildTokenKey(string xPath)
        {
            // Wraps a path in braces, so /dataset/name becomes {/dataset/name}; most data-set keys
            // are produced through this method.
            return "{" + xPath + "}";
        }
    }
}
