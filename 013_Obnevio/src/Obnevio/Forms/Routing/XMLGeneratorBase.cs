/*
 * Builds and updates the XML dataset that routing scripts read for a business-process instance.
 * The public generate, prepare and update entry points throw NotSupportedException here, and the
 * protected helpers do the work. AddMemberData merges the bp data of the given submissions,
 * letting later rows replace earlier ones per member path, sorts them with DataComparer and hands
 * each to AddDataToXML. AddDataToXML walks the dot-separated member path from the root, creates
 * one element per member and writes the value through a pluggable inner-XML generator, and
 * ValidateEntity can afterwards add placeholder elements for variables missing from the data.
 * Other helpers write initiator, submission, step, payment, saved-form and user-task details,
 * appending new elements or updating existing ones depending on _PreferNewToken, while memberCache
 * keeps members for the generator's lifetime and AddMemberData preloads them in one query before
 * the per-path lookups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using WebCommonCtrls;
using System.Globalization;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using FormsResource.Properties;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Data.Entity;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels.Services;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Helper class to generate the input xml file for routing script based on the current business process.
    /// </summary>
    public abstract class XMLGeneratorBase
    {
        /// <summary>
        /// A helper class to enhance the performance of file data sorting phase.
        /// </summary>
        protected class DataComparer : IComparer<cf_bp_data>
        {
            /// <summary>
            /// Zero-pads to eight digits every run of characters that sits between an underscore
            /// and a dot, which is the repeat id of a non-final path token, so plain string
            /// comparison orders repeats numerically. Example: "100_2.200" becomes
            /// "100_00000002.200" and "100_10.200" becomes "100_00000010.200", so repeat 2 sorts
            /// before repeat 10. A repeat id at the very end of a path has no following dot and is
            /// left unpadded.
            /// </summary>
            public string Transform(string data)
            {

                return Regex.Replace(data, "(?<=_)[^._]+(?=\\.)", match => match.ToString().PadLeft(8, '0'));
            }

            /// <summary>
            /// Both paths are transformed again on every comparison, so sorting n rows runs the
            /// regex on the order of n log n times; the default string comparer then orders the
            /// padded forms.
            /// </summary>
            public int Compare(cf_bp_data a, cf_bp_data b)
            {
                string A = Transform(a.member_path);
                string B = Transform(b.member_path);
                return Comparer<string>.Default.Compare(A, B);
            }
        }

        /// <summary>
        /// Projection of one attachment row. Id holds the attachment id, or -1 when the row is
        /// marked deleted, and Size holds the stored length already converted to a string, ready to
        /// be written as an XML attribute.
        /// </summary>
        protected struct AttachmentData
        {
            public int Id { get; set; }
            public string FileName { get; set; }
            public string Size { get; set; }

        }

        /// <summary>
        /// Object context for current connection
        /// </summary>
        protected IEntityContext _AppContext;

        /// <summary>
        /// Database for internal queries
        /// </summary>
        protected IFormsEntities _DbContext;

        /// <summary>
        /// Accessor for BP related queries
        /// </summary>
        protected IBusinessProcessRepository _BpRepository;

        /// <summary>
        /// Accessor for submission related queries
        /// </summary>
        protected ISubmissionRepository _SubmissionRepository;

        /// <summary>
        /// Accessor for form related queries
        /// </summary>
        protected IFormRepository _FormRepository;

        /// <summary>
        /// Accessor for member related queries
        /// </summary>
        protected IMemberRepository _MemberRepository;

        /// <summary>
        /// URL for Participant form accessing
        /// </summary>
        protected string _FormsHost;

        /// <summary>
        /// Determines if the translated xml structure should fill up missing data with a default value
        /// Currently only supports <see cref="float"/> and <see cref="currency"/> which it fills in <see cref="int.MaxValue"/>
        /// </summary>
        public bool FillInUndefinedNumberData { get; set; }
        /// <summary>
        /// When true, GenerateCheckboxDictionary leaves the "_other" key out entirely for checkbox
        /// data without an "&lt;other&gt;" section. When false it records "_other" as false, so
        /// such checkbox elements still get an _other child marked unchecked.
        /// </summary>
        public bool ExcludeOtherCheckboxValueIfNotPresent { get; set; }

        /// <summary>
        /// Cache the dataset because the number of instances investigated may be large.
        /// </summary>
        protected List<cf_bp_dataset> datasetCache = new List<cf_bp_dataset>();

        /// <summary>
        /// Cache the member because the number of instances investigated may be large.
        /// </summary>
        protected Dictionary<int, member> memberCache = new Dictionary<int, member>();

        /// <summary>
        /// Sets the previous token to false to deprecate the old location for value tags
        /// </summary>
        private bool _PreferNewToken = false;
        /// <summary>
        /// Builds the repositories on the given context and requires the persistence context to be
        /// the concrete entity set used for direct queries, throwing ArgumentException otherwise.
        /// The forms host used in task links is read once here and kept for the generator's
        /// lifetime. preferNewToken defaults to true, unlike the field's initial value.
        /// </summary>
        public XMLGeneratorBase(IEntityContext appContext, bool preferNewToken = true)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            _AppContext = appContext;
            _BpRepository = new BusinessProcessRepository(_AppContext);
            _FormRepository = new FormRepository(_AppContext);
            _MemberRepository = new MemberRepository(_AppContext);
            _SubmissionRepository = new SubmissionRepository(_AppContext);
            _DbContext = appContext.GetPersistenceContext() as CymeTixEntities;
            if (_DbContext == null)
            {
                throw new ArgumentException();
            }
            _FormsHost = new OptionRepository(_DbContext).GetFormsServerForEmail();
            this._PreferNewToken = preferNewToken;
        }

        //for unit test
        public XMLGeneratorBase(IEntityContext appContext, IBusinessProcessRepository bpRepository, IFormRepository formRepository,
            IMemberRepository memberRepository, IOptionRepository optionRepository, bool preferNewToken = true)
        {
            // Takes the repositories as supplied and performs no argument checks. When the
            // persistence context is not of the expected type, _DbContext is left null, and only
            // the submission repository is still built from the context.
            _AppContext = appContext;
            _BpRepository = bpRepository;
            _FormRepository = formRepository;
            _MemberRepository = memberRepository;
            _SubmissionRepository = new SubmissionRepository(_AppContext);
            _DbContext = _AppContext.GetPersistenceContext() as CymeTixEntities;
            _FormsHost = optionRepository.GetFormsServerForEmail();
            this._PreferNewToken = preferNewToken;
        }


        /// <summary>
        /// This method will first search the dataset cache first, then go to the db if no match found.
        /// </summary>
        protected cf_bp_dataset FindDataset(string path)
        {
            // Linear search of the cache by exact member path. A miss falls through to a database
            // lookup whose result is returned without being stored in datasetCache.
            cf_bp_dataset dataset = datasetCache.FirstOrDefault(d => d.member_path == path);

            if (dataset != null)
            {
                return dataset;
            }

            return cf_bp_dataset.GetDatasetByPath(_AppContext, path);
        }

        /// <summary>
        /// This method will first search the member cache first, then go to the db if no match found.
        /// </summary>
        protected member FindMember(int member_id)
        {
            if (memberCache.Keys.Contains(member_id))
            {
                return memberCache[member_id];
            }

            // Because the key check comes first, Add never meets a duplicate id. A null result
            // from the repository is cached too, so a missing member id is looked up only once.
            var mem = _MemberRepository.Find(member_id);
            memberCache.Add(member_id, mem);
            return mem;
        }

        protected member FindMember(int member_id, params Expression<Func<member, object>>[] includes)
        {
            // The cache does not record which navigation properties were included. A member cached
            // earlier through the overload without includes is returned as is, with no fresh query
            // for the requested includes.
            if (memberCache.Keys.Contains(member_id))
            {
                return memberCache[member_id];
            }

            var mem = _MemberRepository.FindIncludingOptimized(member_id, includes);
            memberCache.Add(member_id, mem);
            return mem;
        }

        /// <summary>
        /// Collects the member id of every path token (the part before any underscore) that is not
        /// cached yet, fetches all of them in one repository call together with entity_associated,
        /// and merges them into memberCache. Example: paths "10_1.20" and "10_2.30" collect ids 10,
        /// 20, 10 and 30 before the query. Paths containing "_." are skipped, as AddMemberData
        /// skips them too.
        /// </summary>
        protected void PreLoadMemberToCacheByAttributeDataSet(IEnumerable<string> memberPaths)
        {
            // Load member all at once to avoid multiple N+1 queries.
            List<int> membersInPath = new List<int>();

            foreach (var dataSetMemberPath in memberPaths)
            {
                if (dataSetMemberPath.Contains("_."))
                {
                    continue;
                }
                var path = dataSetMemberPath.Split('.');
                foreach (var token in path)
                {
                    // int.Parse throws FormatException for a token whose id part is not numeric,
                    // which aborts the whole preload.
                    int memberId = int.Parse(token.Split('_')[0]);
                    if (!memberCache.ContainsKey(memberId))
                    {
                        membersInPath.Add(memberId);
                    }
                }
            }

            //Just load this one from the db once - later items will use the cache.
            if (membersInPath.Count() > 0)
            {
                // When we load members here, include member.entity_associated too for our later logic. 
                var members = _MemberRepository.FindIncludingOptimized(membersInPath, m => m.entity_associated)
                    .ToDictionary(f => f.id);

                // Concat plus ToDictionary replaces memberCache with a new dictionary holding the
                // old entries and the fetched ones. The ids were filtered against the cache above,
                // so fetched keys do not clash with existing ones.
                memberCache = memberCache.Concat(members).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
        }

        /// <summary>
        /// Get attachmentdata.
        /// </summary>
        /// <param name="attachmentIds"></param>
        /// <returns></returns>
        protected List<AttachmentData> GetAttachmentDataById(List<int> attachmentIds)
        {
            // Filters attachment data rows by the given ids in the database. Ids with no row are
            // absent from the result, and the result is not reordered to match attachmentIds.
            var attachmentDataQueryable = (this._DbContext as CymeTixEntities).cf_bp_attachment_data.Where(ad => attachmentIds.Contains(ad.attachment_id)); ;
            // Only the four needed columns are fetched. Deleted rows keep their file name and
            // length but get Id -1 below, so GenerateFileInnerXml writes attachment_id="-1" for
            // them.
            var x = attachmentDataQueryable.Select(z => new { z.attachment_id, z.file_name, z.length, z.is_deleted }).ToList();
            List<AttachmentData> res = new List<AttachmentData>(x.Count());
            foreach (var a in x)
            {
                res.Add(new AttachmentData()
                {
                    Id = a.is_deleted ? -1 : a.attachment_id,
                    FileName = a.file_name,
                    Size = a.length.ToString()
                });
            }
            return res;
        }

        /// <summary>
        /// Add the variable from Collection type.
        /// </summary>
        protected void AddExtendedCollection<T>(XDocument doc, int attributeId, string member_path, T value, int submissionId, Action<XElement, T> innerXmlGenerator = null, bool addValue = true, short? indexedOrderInSummary = null)
        {
            // Writes a value under a single _extendedInfo element below the root instead of
            // following the member path. Only the id before the first underscore is used, so
            // "10044_" selects member 10044. An empty or null path returns without changes. An
            // existing entry for the same member is removed and rebuilt, so the last call for a
            // member wins.
            if ((member_path == null) || (member_path.Length == 0))
            {
                return;
            }
            string[] path = member_path.Split('_');
            member mem = FindMember(int.Parse(path[0]), m => m.entity_associated);
            // In case of error, like wrong member path number, discard silently.
            if (mem == null) return;

            XElement parent = doc.Root;
            XElement ext = parent.XPathSelectElement("_extendedInfo");
            if (ext == null)
            {
                ext = new XElement("_extendedInfo");
                parent.Add(ext);
            }

            string subpath = string.Format("./*[@m_id={0}]", path[0]);
            XElement elem = ext.XPathSelectElement(subpath);
            if (elem != null)
            {
                elem.Remove();
            }

            StringBuilder additionAttrs = new StringBuilder();
            additionAttrs.Append(GenerateAttrString("a_id", attributeId));

            // Repeat id 0 is passed, so the element carries repeat_id="0" as an attribute and,
            // until a value replaces its content, as a child element too.
            elem = CreateElementFromMember(mem, 0, additionAttrs);
            ext.Add(elem);

            // indexedOrderInSummary is written only when it is positive; null or zero leaves the
            // attribute off.
            if (indexedOrderInSummary != null && (indexedOrderInSummary.GetValueOrDefault() > 0))
            {
                elem.SetAttributeValue("indexedOrderInSummary", indexedOrderInSummary);
            }

            _addValue(elem, value, innerXmlGenerator);
            return;
        }

        /// <summary>
        /// Generate the xml inner string for common value (numeric and text).
        /// </summary>
        protected void GenerateCommonInnerXml(XElement element, object value)
        {
            // Requires a "type" attribute on the element, which CreateElementFromMember adds;
            // without it the lookup below throws NullReferenceException. A null value sets
            // isNull="true" and leaves the content untouched.
            if (value != null)
            {
                string type = element.Attribute("type").Value;
                string val = value.ToString();
                // Only an empty string counts as undefined. With FillInUndefinedNumberData on, an
                // empty float or currency value becomes int.MaxValue, 2147483647, while any
                // non-empty value is written as given.
                if (FillInUndefinedNumberData && (type == "float" || type == "currency") && string.IsNullOrEmpty(val))
                {
                    element.Value = int.MaxValue.ToString();
                }
                else
                {
                    // Assigning Value replaces all child nodes with text. The repeat_id child
                    // element added by CreateElementFromMember disappears here, and only the
                    // repeat_id attribute remains.
                    element.Value = StringUtility.GetValidXmlString(value.ToString());
                }
            }
            else
            {
                element.SetAttributeValue("isNull", "true");
            }
        }

        /// <summary>
        /// Generate the xml inner string for checkbox.
        /// </summary>
        protected void GenerateCheckboxInnerXml(XElement element, string choices)
        {
            // Each dictionary entry becomes a child element named after the choice. True and false
            // become "checked" and "unchecked", and the "_other_data" string is written as its
            // text.
            foreach (KeyValuePair<string, object> pair in GenerateCheckboxDictionary(choices))
            {
                // A choice whose text is not a valid XML element name, such as one containing a
                // space, makes the XElement constructor throw XmlException. That choice is skipped
                // and the rest are still added. fieldType is set only after a successful Add, so
                // an element with no valid choice gets no fieldType attribute.
                try
                {
                    element.Add(new XElement(pair.Key, pair.Value is bool ? ((bool)pair.Value == false ? "unchecked" : "checked") : pair.Value));
                    element.SetAttributeValue("fieldType", "checkbox");
                }
                catch (System.Xml.XmlException) { }
            }
        }
        protected void GenerateFileInnerXml(XElement element, List<AttachmentData> attachments)
        {
            // i is the 1-based position in the list and advances even when an attachment is
            // skipped, so element names follow list position rather than the count of written
            // elements. An attachment whose id is already present under the element is skipped,
            // which also means only the first deleted attachment (Id -1) is written.
            int i = 1;
            foreach (var attachment in attachments.ToList())
            {
                if (element.XPathSelectElement(string.Format("./*[@attachment_id={0}]", attachment.Id)) == null)
                {
                    // STR_XPATH_FILE is used as a format string with the position as its only
                    // argument to name the element. The file name becomes its text, and the id and
                    // size become attributes.
                    element.Add(new XElement(string.Format(NoTranslate.STR_XPATH_FILE, i), attachment.FileName, new XAttribute("attachment_id", attachment.Id), new XAttribute("length", attachment.Size)));
                }
                i++;
            }
        }
        /// <summary>
        /// Add the variable input to the template xml.
        /// </summary>
        protected Tuple<XElement, int?> AddDataToXML<T>(XDocument doc, int attributeId, string member_path, T value, int submissionId, Action<XElement, T> innerXmlGenerator = null, bool addValue = true, short? indexedOrderInSummary = null, XMLExtDataInfo extData = null)
        {
            // Walks the dot-separated member path from the document root, one token per level. At
            // each level it reuses an existing child with the same m_id, and the same repeat_id if
            // the token has one, or creates that child. For a non-complex final element with
            // addValue set, the value is written and null is returned. Otherwise the method
            // returns the final element's parent together with the element's position among its
            // siblings, or the element itself with a null position when it sits directly under the
            // root.
            if ((member_path == null) || (member_path.Length == 0))
            {
                return null;
            }
            var path = member_path.Split('.');
            XElement parent = doc.Root;
            string subpath = "";
            int? parentRepeatId = null;
            foreach (var token in path)
            {
                var combNumber = token.Split('_');
                int? repeatId = null;
                XElement elem;
                string xpath = String.Format("./*[@m_id={0}]", combNumber[0]);
                // A token like "10_" has an empty repeat part. It is matched without a repeat
                // filter but still gets the underscore in subpath.
                if (combNumber.Length == 2 && combNumber[1] != "")
                {
                    // Repeated
                    repeatId = Int32.Parse(combNumber[1]);
                    // parentRepeatId keeps the most recent repeat id seen along the path and
                    // carries it into later, non-repeated tokens. There it is used for address
                    // paths and for the checkbox choice lookup.
                    parentRepeatId = repeatId;
                    xpath += String.Format("[@repeat_id={0}]", combNumber[1]);
                }
                subpath = subpath + (subpath.Length == 0 ? "" : ".") + combNumber[0] + (combNumber.Length == 2 ? "_" : "");
                elem = parent.XPathSelectElement(xpath);
                if (elem == null)
                {
                    int? attributeIdFromBpDataSet = null;
                    string memberPathFromBpDataSet = null;
                    //Create an element - use "token" - which is the element path, or treated like element path in seach string
                    //Don't use "member_path" param - which is the attribute path for insertion
                    member mem = FindMember(Int32.Parse(combNumber[0]), m => m.entity_associated);

                    // A member id with no member aborts the walk and returns null. Elements
                    // already created for earlier tokens stay in the document.
                    if (mem == null)
                    {
                        return null;
                    }
                    //Currently we only support Section & Auto Complete&Table in the BP Data set, and the generated string is "(id)(s|a|t)_xxx[_yyy]".
                    //e.g. 10044s_,10044a_123,10044t_,10044t_xxx
                    if (mem.GetPrimitiveType() == primitive_type.ctFormsSection)
                    {
                        // For a section being created, the dataset row for the path walked so far
                        // supplies the attribute id and member path written on the element. If no
                        // row is found, the caller's attributeId and member_path are used.
                        var attributeInfoPair = FindDataset(subpath);
                        if (attributeInfoPair != null)
                        {
                            attributeIdFromBpDataSet = (int)attributeInfoPair.attribute_id;
                            //Get the memberpath from cf_bq_dataset. For address member, repeatId must be inserted in the correct place(last section). 
                            if (attributeInfoPair.attribute_type == "address")
                            {
                                // Address paths get the current repeat id inserted right after
                                // their last underscore, so "5_" with parentRepeatId 2 becomes
                                // "5_2". With no underscore, or no repeat id seen yet, the stored
                                // path is used unchanged.
                                var index = attributeInfoPair.member_path.LastIndexOf("_");
                                if (index != -1 && parentRepeatId != null)
                                {
                                    memberPathFromBpDataSet = attributeInfoPair.member_path.Insert(index + 1, parentRepeatId.ToString());
                                }
                                else
                                {
                                    memberPathFromBpDataSet = attributeInfoPair.member_path;
                                }
                            }
                            else
                            {
                                memberPathFromBpDataSet = attributeInfoPair.member_path;
                            }
                        }
                    }
                    // A new element gets its attributes in this order: extended info attributes,
                    // a_id, m_path, the optional indexedOrderInSummary and choice, then m_id,
                    // repeat_id, type and e_id from CreateElementFromMember. The string is parsed
                    // as XML, so a repeated attribute name would make the parse fail.
                    StringBuilder additionAttrs = new StringBuilder();
                    if (extData != null)
                    {
                        additionAttrs.Append(GenerateXElementAttributeStringFromExtDataInfo(extData));
                    }
                    additionAttrs.Append(GenerateAttrString("a_id", attributeIdFromBpDataSet ?? attributeId));
                    additionAttrs.Append(GenerateAttrString("m_path", memberPathFromBpDataSet ?? member_path));
                    if (indexedOrderInSummary != null && (indexedOrderInSummary.GetValueOrDefault() > 0))
                    {
                        additionAttrs.Append(GenerateAttrString("indexedOrderInSummary", indexedOrderInSummary));
                    }

                    // For checkbox members of a real submission, the saved choice list is looked
                    // up by repeat id (0 when no repeated token was seen) and by the caller's
                    // attributeId. It is written escaped in a choice attribute, and an empty
                    // choice string adds nothing.
                    if (submissionId > 0)
                    {
                        if (mem.GetPrimitiveType() == primitive_type.ctFormsCheckBox)
                        {
                            SubmissionChoiceData choice = extData?._Choices?.Values.FirstOrDefault(item => item.RepeatId == parentRepeatId.GetValueOrDefault() && item.AttributeId == attributeId);  //key for dictionary is memberId_repeatId
                            if (!string.IsNullOrEmpty(choice?.Choices))
                            {
                                additionAttrs.Append(GenerateAttrStringEscaped("choice", choice?.Choices));
                            }
                        }
                    }
                    elem = CreateElementFromMember(mem, repeatId, additionAttrs);
                    parent.Add(elem);
                }
                // Descends into the found or created element. Every element along the path gets
                // s_id set to the submission id, so a later call for another submission overwrites
                // it on shared parents.
                parent = elem;
                // Set submission id breadcrumbs on dataset sub-elements
                if (submissionId > 0)
                {
                    parent.SetAttributeValue("s_id", submissionId);
                }
            }

            var attrtype = parent.Attribute("type");

            // Complex elements never receive a value here. They, and any element when addValue is
            // false, are returned so the caller can attach nested content. Example: a complex
            // element that is the third child of its parent returns (parent, 2).
            if ((attrtype == null || attrtype.Value != "complex") && addValue)
            {
                _addValue<T>(parent, value, innerXmlGenerator);
                return null;
            }
            else if (parent.Parent.Parent != null)
            {
                return Tuple.Create(parent.Parent, (int?)parent.ElementsBeforeSelf().Count());
            }
            else
            {
                return Tuple.Create(parent, (int?)null);
            }
        }

        /// <summary>
        /// Add the value to the template xml.
        /// </summary>
        protected void _addValue<T>(XElement elem, T val, Action<XElement, T> innerXmlGenerator = null)
        {
            // The generator decides how the value becomes XML content. Without one,
            // GenerateCommonInnerXml writes the value's string form or marks it null.
            if (innerXmlGenerator != null)
            {
                innerXmlGenerator(elem, val);
            }
            else
            {
                GenerateCommonInnerXml(elem, val);
            }
        }

        /// <summary>
        /// Generate the string used to be append in xml start tag.
        /// Will produce (attrName=value).
        /// </summary>
        protected string GenerateAttrString(string attrName, object value)
        {
            // No escaping is done, and a null value yields empty quotes. Example: ("a_id", 5)
            // gives ' a_id="5"' with a leading space. Values must be free of quotes, '<' and '&'
            // because CreateElementFromMember parses the result as XML.
            return " " + attrName + "=\"" + value + "\"";
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities, so free text
        /// such as names can sit in the attribute string without breaking the later XML parse.
        /// </summary>
        protected string GenerateAttrStringEscaped(string attrName, string value)
        {
            return " " + attrName + "=\"" + System.Security.SecurityElement.Escape(value) + "\"";
        }

        /// <summary>
        /// Generate the string used to be append in xml start tag from XMLExtDataInfo.
        /// </summary>
        protected string GenerateXElementAttributeStringFromExtDataInfo(XMLExtDataInfo extDataInfo)
        {
            // Each non-null field of the extended info adds one attribute. Names go through the
            // escaped variant, while ids, time, sid and field type are written raw.
            var builder = new StringBuilder();
            if (extDataInfo._UserId != null)
            {
                builder.Append(GenerateAttrString("u_id", extDataInfo._UserId));
            }
            if (extDataInfo._UserName != null)
            {
                builder.Append(GenerateAttrStringEscaped("u_name", extDataInfo._UserName));
            }
            if (extDataInfo._SnapshotId != null)
            {
                builder.Append(GenerateAttrString("snap_id", extDataInfo._SnapshotId));
            }
            if (extDataInfo._SnapshotName != null)
            {
                builder.Append(GenerateAttrStringEscaped("snap_name", extDataInfo._SnapshotName));
            }
            if (extDataInfo._TimeSubmission != null)
            {
                builder.Append(GenerateAttrString("sub_time", extDataInfo._TimeSubmission));
            }
            if (extDataInfo._UserSid != null)
            {
                builder.Append(GenerateAttrString("sid", extDataInfo._UserSid));
            }
            if (extDataInfo._FieldType != null)
            {
                builder.Append(GenerateAttrString("f_type", extDataInfo._FieldType));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Created dummy xml element for those are not filled and exist only in BP definition.
        /// </summary>
        protected XElement CreateDummyXmlElement(member mem, int attribute_id, int? repeatId, string member_path, short? isUserInSummary, XMLExtDataInfo extData = null)
        {
            // Builds a placeholder for a variable defined in the process but absent from the data.
            // The repeat id is forced to at least 1, and indexedOrderInSummary is written even
            // when null, as an empty attribute. The content goes through GenerateCommonInnerXml
            // with an empty string, so float and currency placeholders get int.MaxValue when
            // FillInUndefinedNumberData is on.
            if ((repeatId == null) || (repeatId < 1))
            {
                repeatId = 1;
            }

            StringBuilder additionAttrs = new StringBuilder();
            if (extData != null)
            {
                additionAttrs.Append(GenerateXElementAttributeStringFromExtDataInfo(extData));
            }
            additionAttrs.Append(GenerateAttrString("a_id", attribute_id));
            additionAttrs.Append(GenerateAttrString("m_path", member_path));
            additionAttrs.Append(GenerateAttrString("indexedOrderInSummary", isUserInSummary));
            var element = CreateElementFromMember(mem, repeatId, additionAttrs);
            GenerateCommonInnerXml(element, "");
            return element;
        }

        /// <summary>
        /// Createda the xml element based on the member.
        /// </summary>
        protected XElement CreateElementFromMember(member mem, int? repeatId, StringBuilder additionAttrString)
        {
            // Appends m_id, repeat_id when given, type and, for members linked to an entity, e_id
            // to the caller's builder, which is therefore modified, then parses the whole start
            // tag. mem.name must be a valid XML element name or XElement.Parse throws
            // XmlException. Example: a member named Amount with id 7, repeat 2 and data type
            // string float gives <Amount ... m_id="7" repeat_id="2" type="float"> with a repeat_id
            // child holding 2.
            additionAttrString.Append(GenerateAttrString("m_id", mem.id));
            if (repeatId != null)
            {
                additionAttrString.Append(GenerateAttrString("repeat_id", repeatId));
            }

            if (mem.entity_associated == null)
            {
                additionAttrString.Append(GenerateAttrString("type", mem.GetDataTypeString()));
            }
            else
            {
                additionAttrString.Append(GenerateAttrString("type", mem.GetDataTypeString()));
                additionAttrString.Append(GenerateAttrString("e_id", mem.entity_associated_id));
            }

            var element = XElement.Parse("<" + mem.name + additionAttrString + "></" + mem.name + ">");

            if (repeatId != null)
            {
                element.Add(new XElement("repeat_id", repeatId));
            }

            return element;
        }

        /// <summary>
        /// Get the xpath token for getting the element according to the given member_path.
        /// </summary>
        protected string GenerateXPathFromMemberPath(string memberPath)
        {
            var path = memberPath.Split('.');
            string xpath = "/dataset";
            foreach (var token in path)
            {
                var combNumber = token.Split('_');
                xpath += string.Format("/*[@m_id={0}]", combNumber[0]);
                if (combNumber.Length == 2)
                {
                    xpath += string.Format("[@repeat_id={0}]", combNumber[1]);
                }
            }
            return xpath;
        }

        /// <summary>
        /// Convert the check box data into dictionary.
        /// </summary>
        protected Dictionary<string, object> GenerateCheckboxDictionary(string data)
        {

            // Parses stored checkbox text of the form "<checked>a,b<unchecked>c<other>text" into
            // choice names mapped to true or false, plus "_other" and "_other_data" for the
            // free-text part. That input yields _other=true, _other_data="text", a=true, b=true
            // and c=false. Empty input gives an empty dictionary, and input lacking either list
            // marker keeps only the _other entries.
            var checkBoxes = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(data))
            {
                return checkBoxes;
            }
            string rest = data;
            var otherIndex = data.IndexOf("<other>");
            if (otherIndex != -1)
            {
                checkBoxes["_other"] = true;
                // Everything after the seven characters of "<other>" is the free text, and only
                // the part before it is parsed for choices.
                checkBoxes["_other_data"] = data.Substring(otherIndex + 7);
                rest = data.Substring(0, otherIndex);
            }
            else if (!ExcludeOtherCheckboxValueIfNotPresent)
            {
                checkBoxes["_other"] = false;
            }

            var checkedIndex = rest.IndexOf("<checked>");
            var uncheckedIndex = rest.IndexOf("<unchecked>");

            if (checkedIndex == -1 || uncheckedIndex == -1)
            {
                return checkBoxes;
            }

            // The checked list is read from position 9, the length of "<checked>", so the marker
            // must start the string, as the regex in AddMemberData requires before choosing this
            // parser.
            string checkStr = rest.Substring(9, uncheckedIndex - 9);
            if (checkStr.Trim() != "")
            {
                // Names already in the dictionary are filtered out. A duplicate therefore keeps
                // its first state, a name listed both checked and unchecked stays checked, and a
                // choice named "_other" cannot overwrite the other flag. Empty names from stray
                // commas are skipped.
                var checkedData = checkStr.Split(',').Where(item => checkBoxes.All(cb => !cb.Key.Equals(item)));
                foreach (var c in checkedData)
                {
                    if (!string.IsNullOrEmpty(c))
                    {
                        checkBoxes[c] = true;
                    }
                }
            }

            // The unchecked list runs from after the eleven characters of "<unchecked>" to the end
            // of the remaining text.
            string uncheckStr = rest.Substring(uncheckedIndex + 11);
            if (uncheckStr.Trim() != "")
            {
                var uncheckedData = uncheckStr.Split(',').Where(item => checkBoxes.All(cb => !cb.Key.Equals(item)));
                foreach (var u in uncheckedData)
                {
                    if (!string.IsNullOrEmpty(u))
                    {
                        checkBoxes[u] = false;
                    }
                }
            }

            return checkBoxes;
        }

        /// <summary>
        /// Formats an offset given as a sign plus absolute hours and minutes, zero-padding each to
        /// two digits; a zero offset gives just "(UTC)". Example: "+", 5, 30 takes the hr &lt; 10
        /// branch and gives "(UTC+05:30)", and 10, 0 gives "(UTC+10:00)".
        /// </summary>
        private string GenerateTimeCard(string sign, int hr, int min)
        {
            if (hr == 0 && min == 0)
            {
                return "(UTC)";
            }
            if (min < 10 && hr < 10)
            {
                return String.Format("(UTC{0}0{1}:0{2})", sign, hr, min);
            }
            if (hr < 10)
            {
                return String.Format("(UTC{0}0{1}:{2})", sign, hr, min);
            }
            if (min < 10)
            {
                return String.Format("(UTC{0}{1}:0{2})", sign, hr, min);
            }
            return String.Format("(UTC{0}{1}:{2})", sign, hr, min);
        }

        /// <summary>
        /// Generate time zone token for XML
        /// </summary>
        /// <param name="process_time_zone">Time zone</param>
        protected String GenerateTimeZoneToken(string process_time_zone)
        {
            // A null zone falls back to the server time zone from the options. Only the base
            // offset is used, so daylight saving time is not reflected, and an unknown id makes
            // FindSystemTimeZoneById throw TimeZoneNotFoundException.
            process_time_zone = process_time_zone ?? cf_options.RetrieveServerTimeZone(_AppContext);

            int hr = TimeZoneInfo.FindSystemTimeZoneById(process_time_zone).BaseUtcOffset.Hours;
            int min = TimeZoneInfo.FindSystemTimeZoneById(process_time_zone).BaseUtcOffset.Minutes;
            // The sign comes from the hour part, and both parts are passed as absolute values.
            // Example: an offset of -3:30 has Hours -3 and Minutes -30, giving "(UTC-03:30)".
            string sign = hr >= 0 ? "+" : "-";
            return this.GenerateTimeCard(sign, Math.Abs(hr), Math.Abs(min));
        }

        /// <summary>
        /// Generate the required string format for DateTime storage.
        /// </summary>
        protected String GeneratDateTimeToken(DateTime? dateTime)
        {
            // Null becomes an empty string. Otherwise the value is printed as stored, with seven
            // fractional digits and a literal Z, in the invariant culture; no time-zone conversion
            // happens and the DateTime Kind is ignored.
            if (dateTime == null)
            {
                return String.Empty;
            }
            return dateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Pull the latest information of the business process from database.
        /// </summary>
        protected cf_bp_main_instances GetLatestData(int bpInstanceId, XMLListingMode updateMode)
        {
            // Translates listing flags into preload flags for the repository query. Instance data
            // and null-variable data load the instance, submission data loads submissions,
            // variable data loads instance, BP variables and steps, and null-variable data also
            // loads steps. The flags combine, and with no matching flag the mode stays 0.
            InstancePreloadingMode preloadMode = 0;
            if (updateMode.HasFlag(XMLListingMode.INSTANCEDATA))
            {
                preloadMode |= InstancePreloadingMode.Instance;
            }
            if (updateMode.HasFlag(XMLListingMode.SUBMISSIONDATA))
            {
                preloadMode |= InstancePreloadingMode.Submission;
            }
            if (updateMode.HasFlag(XMLListingMode.VARIABLEDATA))
            {
                preloadMode |= InstancePreloadingMode.Instance;
                preloadMode |= InstancePreloadingMode.BPVariable;
                preloadMode |= InstancePreloadingMode.Steps;
            }
            if (updateMode.HasFlag(XMLListingMode.NULLVARIABLEDATA))
            {
                preloadMode |= InstancePreloadingMode.Instance;
                preloadMode |= InstancePreloadingMode.Steps;
            }

            return _BpRepository.FindInstanceByInstanceId(bpInstanceId, preloadMode);
        }

        protected void SetElementNonNullValue(XElement parentElement, string name, object value)
        {
            // With the new token preference, every call appends a fresh element, so two calls with
            // the same name leave two elements. Otherwise the first element of that name without
            // an a_id attribute is updated in place, so variable elements built by AddDataToXML,
            // which carry a_id, are never overwritten, and a new element is appended only when
            // none matches. A null value is written as an empty string.
            if (_PreferNewToken)
            {
                parentElement.Add(new XElement(name, value ?? string.Empty));
                return;
            }

            var defaultDataSetElement = parentElement.XPathSelectElement($"{name}[not(@a_id)]");
            if (defaultDataSetElement != null)
            {
                defaultDataSetElement.SetValue(value??string.Empty);
                return;
            }
            parentElement.Add(new XElement(name, value ?? string.Empty));

        }

        /// <summary>
        /// Update the user instance in xml file.
        /// </summary>
        protected void AddInitiator(ref XElement parentElement, cf_user_snapshot initiator = null, DateTime? initiatedTime = null)
        {
            // Does nothing without an initiator, and the time element is added only when a time is
            // given. The ref parameter is not reassigned, so the caller's reference stays the
            // same.
            if (initiator == null)
            {
                return;
            }
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_VALUE, initiator.username);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_DISPLAYNAME_VALUE, initiator.displayname);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_USER_ID, initiator.user_id);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_USER_SID, initiator.sid);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_EMAIL_VALUE, initiator.email);
            if (initiatedTime != null)
            {
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_INITIATOR_TIME_VALUE, GeneratDateTimeToken(initiatedTime));
            }
        }

        /// <summary>
        /// Update form data in xml file.
        /// </summary>
        protected void AddFormSubmissionData(XElement parentElement, cf_submissions submission)
        {
            // The submission must have a non-null cf_user_snapshot, since its fields are read
            // directly. A null date_created becomes an empty time value through
            // GeneratDateTimeToken.
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMISSION_ID, submission.submission_id.ToString());
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMISSION_IP_ADDRESS, submission.ip_address);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_ACTION_VALUE, submission.action);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_ACTION_COMMENT, submission.comment);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMITTER, submission.cf_user_snapshot.username);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMITTER_DISPLAYNAME_VALUE, submission.cf_user_snapshot.displayname);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMITTER_EMAIL_VALUE, submission.cf_user_snapshot.email);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMISSION_TIME_VALUE, GeneratDateTimeToken(submission.date_created));
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMITTER_USER_ID, submission.cf_user_snapshot.id);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_FS_SUBMITTER_USER_SID, submission.cf_user_snapshot.sid);

        }

        /// <summary>
        /// Update the simple user instance in xml file.
        /// </summary>
        protected void AddSubmissionData(XElement parentElement, cf_submissions submission)
        {
            // Submitter fields are written only when a user snapshot exists, and the time only
            // when date_created is set. Action, comment, submission id and IP address are written
            // in every case, with nulls as empty text.
            var submissionDate = submission.date_created;

            if (submission.cf_user_snapshot != null)
            {
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMITTER, submission.cf_user_snapshot.username);
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMITTER_DISPLAYNAME_VALUE, submission.cf_user_snapshot.displayname);
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMITTER_EMAIL_VALUE, submission.cf_user_snapshot.email);
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMITTER_USER_ID, submission.cf_user_snapshot.id);
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMITTER_USER_SID, submission.cf_user_snapshot.sid);
            }

            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_ACTION_VALUE, submission.action);

            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_ACTION_COMMENT, submission.comment);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMISSION_ID, submission.submission_id.ToString());
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMISSION_IP_ADDRESS, submission.ip_address);
            if (submissionDate != null)
            {
                SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_SUBMISSION_TIME_VALUE, GeneratDateTimeToken(submissionDate));
            }

        }

        /// <summary>
        /// Update the step with the new submission instance in xml file.
        /// </summary>
        protected void AddStepSubmissionData(XElement parentElement, cf_bp_steps step, cf_submissions latestStepSubmission)
        {
            // Builds a fresh step element, keyed by step id and name, for the latest submission of
            // that step; a missing step or submission adds nothing. Only form submissions add
            // extra details. User tasks and message start events get action and comment, while
            // user tasks, any start event and workflow service tasks get submitter, ids, email and
            // time. Other step types, and non-form submissions, keep just the submission id and IP
            // address.
            if (latestStepSubmission == null || step == null)
            {
                return;
            }
            bool stepHasTimeCommentAction = false;
            bool stepHasTimeNameEmail = false;
            if (latestStepSubmission != null && latestStepSubmission is cf_form_submissions)
            {
                // The pair means the latest submission is (step with type "userTask" and last action comes with time + comment + action)
                //                                          OR
                //                                          (step with type "startEvent" and sub type "message" and last action comes with time + comment + action)
                if ((step.step_type == "userTask")
                    || (step.step_type == "startEvent" && step.step_sub_type == "message"))
                {
                    stepHasTimeCommentAction = true;
                }
                // The pair means the latest submission is (step with type "userTask" and last action comes with time + comment + action)
                //                                          OR
                //                                          (step with type "startEvent" and sub type "message" and last action comes with time + comment + action)
                //                                          OR
                //                                          (step with type "serviceTask" and sub type "workflow" and last action comes with time + name + email)
                if ((step.step_type == "userTask")
                    || (step.step_type == "startEvent")
                    || (step.step_type == "serviceTask" && step.step_sub_type == "workflow"))
                {
                    stepHasTimeNameEmail = true;
                }
            }

            var step_element = new XElement(NoTranslate.STR_XPATH_STEP);
            step_element.Add(new XAttribute(NoTranslate.STR_XPATH_STEP_ID, step.step_id), new XAttribute(NoTranslate.STR_XPATH_STEP_NAME, step.name));
            step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMISSION_ID, latestStepSubmission.submission_id.ToString()));
            step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMISSION_IP_ADDRESS, latestStepSubmission.ip_address));
            if (stepHasTimeCommentAction)
            {
                step_element.Add(new XElement(NoTranslate.STR_XPATH_ACTION_VALUE, latestStepSubmission.action));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_ACTION_COMMENT, latestStepSubmission.comment ?? ""));
            }
            if (stepHasTimeNameEmail)
            {
                // These lines require a user snapshot on the submission.
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMITTER, latestStepSubmission.cf_user_snapshot.username));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMITTER_DISPLAYNAME_VALUE, latestStepSubmission.cf_user_snapshot.displayname));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMITTER_USER_ID, latestStepSubmission.cf_user_snapshot.user_id));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMITTER_USER_SID, latestStepSubmission.cf_user_snapshot.sid));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMITTER_EMAIL_VALUE, latestStepSubmission.cf_user_snapshot.email));
                step_element.Add(new XElement(NoTranslate.STR_XPATH_SUBMISSION_TIME_VALUE, GeneratDateTimeToken(latestStepSubmission.date_created)));
            }

            // In the older token mode, an existing element for the same step id is removed first,
            // so each step appears once with its latest submission. With the new token preference,
            // step elements accumulate.
            if (!this._PreferNewToken)
            {
                var matchedStepElement = parentElement.XPathSelectElement(string.Format("./{0}[@{1}={2}]", NoTranslate.STR_XPATH_STEP, NoTranslate.STR_XPATH_STEP_ID, step.step_id));
                matchedStepElement?.Remove();
            }

            parentElement.Add(step_element);
        }

        /// <summary>
        /// Allow add payment history data into XML.
        /// </summary>
        protected void AppendPaymentXMLData(ref XElement xml, cf_payment_history formData)
        {
            // This is to know if the status code is "failure" -- for status in Square, Failed status == 3; For status in Stripe, Unassigned status == 7.
            short statusFailureCode = (short)(formData.Payment_gateway_type == PaymentGateway.Stripe ? 7 : 3);
            // statusBypassedCode also depends on the gateway type and is compared for equality
            // below.
            short statusBypassedCode = (short)(formData.Payment_gateway_type == PaymentGateway.Stripe ? 14 : 24);

            // Each field becomes one element named by its token through AppendPaymentDetailedData,
            // which picks formatting from the argument's compile-time type. payment_gateway must
            // be loaded, because its name is read directly.
            AppendPaymentDetailedData(xml, formData.amount, NoTranslate.STR_XPATH_PAYMENT_PRICE);
            AppendPaymentDetailedData(xml, formData.currency, NoTranslate.STR_XPATH_PAYMENT_CURRENCY);
            AppendPaymentDetailedData(xml, formData.Payment_gateway_type, NoTranslate.STR_XPATH_PAYMENT_GATEWAY_TYPE);
            AppendPaymentDetailedData(xml, formData.merchant_id, NoTranslate.STR_XPATH_PAYMENT_MERCHANTID);
            AppendPaymentDetailedData(xml, formData.transaction_id, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONID);
            AppendPaymentDetailedData(xml, formData.transaction_status, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONSTATUS);
            AppendPaymentDetailedData(xml, formData.payment_gateway.name, NoTranslate.STR_XPATH_PAYMENT_GATEWAY_NAME);

            //Prepend the "True/False" of payment using the transaction status
            if (formData.transaction_status < statusFailureCode)
            {
                // The branches are checked in order, so any status below the failure code counts
                // as success even if it equals a later code. The under-review branch applies only
                // to PaymentGateway.Square and compares against two StripeTransactionStatus
                // values. Everything else maps to the failure text.
                AppendPaymentDetailedData(xml, global::FormsResource.Properties.Resources.STR_PAYMENT_PICK_STATUS_SUCCESS, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONSTATUSTF);
            }
            else if (formData.transaction_status == statusBypassedCode)
            {
                AppendPaymentDetailedData(xml, global::FormsResource.Properties.Resources.STR_PAYMENT_PICK_STATUS_IGNORED, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONSTATUSTF);
            }
            else if (formData.Payment_gateway_type == PaymentGateway.Square && (formData.transaction_status == (short)StripeTransactionStatus.UnderReview || formData.transaction_status == (short)StripeTransactionStatus.InRefund))
            {
                AppendPaymentDetailedData(xml, global::FormsResource.Properties.Resources.STR_PAYMENT_PICK_STATUS_UNDER_REVIEW, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONSTATUSTF);
            }
            else
            {
                AppendPaymentDetailedData(xml, global::FormsResource.Properties.Resources.STR_PAYMENT_PICK_STATUS_FAIL, NoTranslate.STR_XPATH_PAYMENT_TRANSACTIONSTATUSTF);
            }

        }

        /// <summary>
        /// Allow add one single field of any data type into XML.
        /// </summary>
        protected void AppendPaymentDetailedData<T>(XElement xml, T formData, string name)
        {
            // Chooses formatting by the compile-time type T. A Dictionary<string, object> is read
            // at the key equal to name, with KeyNotFoundException if it is absent. A decimal is
            // printed with the invariant culture, so 12.5 stays "12.5" on comma-decimal systems.
            // Anything else uses ToString, which requires formData to be non-null; a decimal?
            // argument makes T Nullable<decimal> and also takes this last branch.
            if (typeof(T) == typeof(Dictionary<string, object>))
            {
                SetElementNonNullValue(xml, name, ((Dictionary<string, object>)(object)formData)[name].ToString());
            }
            else if (typeof(T) == typeof(decimal))
            {
                SetElementNonNullValue(xml, name, (Convert.ToDecimal(formData)).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                SetElementNonNullValue(xml, name, formData.ToString());
            }
        }

        /// <summary>
        /// Add element with step id and process id (if not existing) or update the value.
        /// </summary>
        private void AddElementWithStepIdAndProcessId(XElement dataset, string token, int stepId, int processId, string value)
        {
            // Upserts one element keyed by both the step id and process id attributes. The first
            // match gets its value replaced; otherwise a new element with both attributes is
            // appended. A null value is stored as empty text, so the element exists even when
            // there is nothing to show.
            var matchedElement = dataset.XPathSelectElement(token + string.Format("[@{0}={1} and @{2}={3}]", NoTranslate.STR_XPATH_STEP_ID, stepId, NoTranslate.STR_XPATH_PROCESS_ID, processId));
            if (matchedElement != null)
            {
                matchedElement.SetValue(value ?? string.Empty);
            }
            else
            {
                matchedElement = new XElement(token, value ?? string.Empty);
                matchedElement.SetAttributeValue(NoTranslate.STR_XPATH_STEP_ID, stepId);
                matchedElement.SetAttributeValue(NoTranslate.STR_XPATH_PROCESS_ID, processId);
                dataset.Add(matchedElement);
            }
        }

        /// <summary>
        /// Add element with step id = -1 (if not existing) or update the value. This will alway point to the latest external task.
        /// </summary>
        protected void AddElementWithStepIdBeingCurrent(XElement dataset, string token, string value)
        {
            // The same upsert keyed only on a step id attribute of -1, so there is one current
            // entry per token, which each call overwrites.
            var matchedElement = dataset.XPathSelectElement(token + "[@" + NoTranslate.STR_XPATH_STEP_ID + "=-1]");
            if (matchedElement != null)
            {
                matchedElement.SetValue(value ?? string.Empty);
            }
            else
            {
                matchedElement = new XElement(token, value ?? string.Empty);
                matchedElement.SetAttributeValue(NoTranslate.STR_XPATH_STEP_ID, "-1");
                dataset.Add(matchedElement);
            }
        }

        /// <summary>
        /// Update email info (snapshot for now) in user form xml.
        /// </summary>
        public void UpdateEmailNotificationInfo(XDocument routingXML, string approvalUrl, string mobileUrl, cf_bp_worker_instnc_to_resume stepToResume)
        {
            // Works only when the root element is named dataset; otherwise nothing changes. Task
            // and mobile links are refreshed on every call, while time, due date, priority and
            // assignee are refreshed only when a step to resume is given.
            var bpDataset = routingXML.Element("dataset");

            if (bpDataset != null)
            {
                AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_TASK_LINK, approvalUrl);
                AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_MOBILE_TASK_LINK, mobileUrl);

                if (stepToResume != null)
                {
                    AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_TASK_TIME_VALUE, GeneratDateTimeToken(stepToResume.date_created));
                    AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_TASK_DUE_DATE, GeneratDateTimeToken(stepToResume.due_date));
                    // Priority.NotSet becomes an empty string rather than a display name, which
                    // clears the element.
                    var priority = stepToResume.current_priority == (int)Priority.NotSet ? string.Empty : ((Priority)stepToResume.current_priority).AsDisplayString();
                    AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_TASK_PRIORITY, priority);

                    string taskAssignedTo = new TaskAssignmentService(_AppContext).GetUserTaskAssignedTo(stepToResume);
                    AddElementWithStepIdBeingCurrent(bpDataset, NoTranslate.STR_XPATH_TASK_ASSIGNED_TO, taskAssignedTo);
                }
            }
        }

        /// <summary>
        /// Update user task with a specific step id. Existing user task info will be replaced.
        /// </summary>
        protected void UpdateSingleUserTaskInfo(XElement dataset, int stepId, int processId, int bpInstanceId, XMLUserTaskInfo stepToResume)
        {
            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_RESUME_ID, stepId, processId, stepToResume.ResumeId);

            var taskUrl = String.Format(NoTranslate.STR_USER_TASK_FORMS_FORMAT, _FormsHost, stepToResume.ResumeId);
            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_LINK, stepId, processId, taskUrl);

            var mobileTaskUrl = String.Format(NoTranslate.STR_USER_TASK_MOBILE_FORMAT, _FormsHost.Replace("http://", "").Replace("https://", ""), stepToResume.ResumeId, bpInstanceId);
            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_MOBILE_TASK_LINK, stepId, processId, mobileTaskUrl);

            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_TIME_VALUE, stepId, processId, GeneratDateTimeToken(stepToResume.CreateDate));
            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_DUE_DATE, stepId, processId, GeneratDateTimeToken(stepToResume.DueDate));
            var priority = stepToResume.Priority == (int)Priority.NotSet ? string.Empty : ((Priority)stepToResume.Priority).AsDisplayString();
            AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_PRIORITY, stepId, processId, priority);

            // The assignee comes from the active resume row when present, otherwise from the
            // archived one. With neither, any existing assignee element for the pair is left as it
            // was.
            if (stepToResume.StepToResume != null)
            {
                var taskAssignedTo = new TaskAssignmentService(_AppContext).GetUserTaskAssignedTo(stepToResume.StepToResume);
                AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_ASSIGNED_TO, stepId, processId, taskAssignedTo);
            }
            else if (stepToResume.StepToResumeArchive != null)
            {
                var taskAssignedTo = new TaskAssignmentService(_AppContext).GetUserTaskAssignedTo(stepToResume.StepToResumeArchive);
                AddElementWithStepIdAndProcessId(dataset, NoTranslate.STR_XPATH_TASK_ASSIGNED_TO, stepId, processId, taskAssignedTo);
            }
        }

        /// <summary>
        /// Update all user task with different steps (in case of multi-path task). 
        /// First collect the latest task in each step (in case of loop), then replace existing user task info with the effective user task if any.
        /// </summary>
        protected void AddAllUserTaskInfo(XElement parentElement, cf_bp_main_instances mainInstance)
        {
            // Builds one XMLUserTaskInfo per (process id, step id) pair and then writes them all.
            // Active resume rows of the instance are loaded into memory and grouped by that pair,
            // and the newest by date_created wins. History entries for non-deleted user-task steps
            // can then add or replace entries with archived assignee info.
            this._AppContext.TraceMethodEnter<XMLGeneratorBase>($"instance {mainInstance.bp_instance_id}", nameof(AddAllUserTaskInfo));
            Dictionary<Tuple<int, int>, XMLUserTaskInfo> activeWorkerInstanceById = new Dictionary<Tuple<int, int>, XMLUserTaskInfo>();
            // Find the latest users being assigned to which step in the running instance
            var allAssignedUserList = _DbContext.cf_bp_worker_instnc_to_resume.
                Where(wr => wr.cf_bp_worker_instances.bp_instance_id == mainInstance.bp_instance_id)
                .ToList().GroupBy(wr => Tuple.Create(wr.cf_bp_worker_instances.current_process_id, wr.step_id));
            foreach (var group in allAssignedUserList)
            {
                var latestInstance = group.OrderByDescending(wih => wih.date_created).FirstOrDefault();
                if (latestInstance != null)
                {
                    _AppContext.TraceInfo("Find active task " + latestInstance.resume_id, "AddAllUserTaskInfo");
                    activeWorkerInstanceById[group.Key] = new XMLUserTaskInfo(latestInstance);
                }
            }

            // From history table, find the user to be assigned after the step completed (having step assigned invidually), or the step completed time and next step arrival time are the same for combination(having step assigned in the combination).
            // This is to avoid the result is the next step after the step assigned 1 minute ago but the next step is a long process (like 10 days) with completion time unknown yet.
            var archivedhistoryList = _DbContext.cf_bp_worker_instance_history.
                Where(wih => wih.cf_bp_worker_instances.bp_instance_id == mainInstance.bp_instance_id
                && wih.cf_bp_steps.step_type == "userTask"
                && wih.cf_bp_steps.is_deleted == 0)
                .ToList().GroupBy(wra => Tuple.Create(wra.process_id, wra.step_id));
            foreach (var group in archivedhistoryList)
            {
                //There are multiple routing after a workflow -> use the route that is created first (ordered by datetime and then by entry id for those with same time)
                //Note: This is routing - not BPVariable (thus a difference over the behavior in AppendBPExternalTasksInfo).
                //This is because this is designed to populate the routing script for users to get the latest info
                //With GroupBy this should group set of records that belong to the same group that identifies the same step with multiple step handlers
                var endMostHistory = group.OrderByDescending(wih => wih.task_first_assigned_date).ThenByDescending(wih => wih.history_id).FirstOrDefault();
                if (endMostHistory != null)
                {
                    if (activeWorkerInstanceById.ContainsKey(group.Key) && activeWorkerInstanceById[group.Key].WorkerInstanceId == endMostHistory.instance_id)
                    {
                        //If the same worker is the end history of the step, don't replace the
                        _AppContext.TraceInfo($"Find same history as active task", "AddAllUserTaskInfo");
                    }
                    else
                    {
                        // Among the archived resume rows for that worker instance and step, the
                        // one with the highest id is taken.
                        var userInfo = _DbContext.cf_bp_worker_instnc_to_resume_archive.
                            Where(wra => wra.worker_instance_id == endMostHistory.instance_id && wra.step_id == group.Key.Item2)
                            .OrderByDescending(wra => wra.id).FirstOrDefault();
                        if (userInfo != null)
                        {
                            if (activeWorkerInstanceById.ContainsKey(group.Key))
                            {
                                // Equal dates also keep the active entry. With nullable dates, a
                                // null on either side makes the lifted comparison false, so the
                                // active entry is kept as well.
                                if (!(activeWorkerInstanceById[group.Key].CreateDate < endMostHistory.task_first_assigned_date))
                                {
                                    // If the create date of the active task is larger than the archive create date, don't update the active assignee info.
                                    continue;
                                }
                            }
                            _AppContext.TraceInfo($"Find archived task " + userInfo.resume_id, "AddAllUserTaskInfo");
                            // it is necessary to use worker info instead of user info to better support group task.
                            activeWorkerInstanceById[group.Key] = new XMLUserTaskInfo(userInfo, endMostHistory);
                        }
                    }
                }
            }

            // Entries are written ordered by process id only; ties keep their dictionary
            // enumeration order.
            if (activeWorkerInstanceById.Count > 0)
            {
                // Update user info into routing xml, need handle task new version, because the step is separate.
                foreach (var stepToResumeById in activeWorkerInstanceById.OrderBy(kv => kv.Key.Item1))
                {
                    UpdateSingleUserTaskInfo(parentElement, stepToResumeById.Key.Item2, stepToResumeById.Key.Item1, mainInstance.bp_instance_id, stepToResumeById.Value);
                }
            }
            this._AppContext.TraceMethodExit<XMLGeneratorBase>(nameof(AddAllUserTaskInfo));
        }

        /// <summary>
        /// Add member data in for generation of xml.
        /// </summary>
        protected void AddMemberData(ref XDocument doc, ref IEnumerable<cf_submissions> submissions, int submissionIdInUse, bool OnlySingleSubmission, bool OnlySummaryVariables, XMLExtDataInfo.Options ExtDataInfoOptions)
        {

            // Collects the bp data rows that will appear in the XML and writes them in padded path
            // order. A row from a later submission replaces earlier rows with the same member
            // path. Doc rows are kept apart so repeated attachment sets can be reduced to one row,
            // and in single-submission mode non-doc rows come only from submissionIdInUse. Each
            // row is then dispatched by value and member type to the matching inner-XML generator.
            List<cf_bp_data> finalDataList = new List<cf_bp_data>();
            List<cf_bp_data> docsDataList = new List<cf_bp_data>();
            // Checkbox choices are stored per submission id and later looked up by each row's
            // submission id.
            Dictionary<int, Dictionary<string, SubmissionChoiceData>> submissionChoicesById = new Dictionary<int, Dictionary<string, SubmissionChoiceData>>();
            foreach (var submission in submissions)
            {

                // With OnlySingleSubmission, the loop stops at the first submission whose id
                // exceeds submissionIdInUse, so entries after it are skipped even if their ids are
                // lower.
                if (OnlySingleSubmission && submission.submission_id > submissionIdInUse)
                {
                    break;
                }

                var choices = RetrieveSubmissionChoices(submission);
                if (choices != null)
                {
                    // Dictionary.Add throws ArgumentException if the same submission id appears
                    // twice in the sequence.
                    submissionChoicesById.Add(submission.submission_id, choices);
                }
                foreach (var d in submission.cf_bp_data)
                {
                    /// Apply default-value precedence:
                    ///     1) Data from all forms submitted, or
                    ///     2) Data submitted earlier when "Data Reuse" enabled
                    finalDataList.RemoveAll(ds => ds.member_path == d.member_path);
                    // Removal happens before the row is classified, so a later row for the same
                    // path clears the earlier value even when the later row is not added itself,
                    // for example a null value in all-submissions mode.
                    docsDataList.RemoveAll(ds => ds.member_path == d.member_path);
                    if (OnlySingleSubmission)
                    {
                        // In single-submission mode, doc rows come from any submission read so
                        // far, and all other rows, including null values, only from the current
                        // submission.
                        if (d.cf_bp_dataset != null && d.cf_bp_dataset.member != null && d.cf_bp_dataset.attribute_type == "doc"
                            && submission.submission_id <= submissionIdInUse)
                        {
                            docsDataList.Add(d);
                        }
                        else if (submission.submission_id == submissionIdInUse)
                        {
                            finalDataList.Add(d);
                        }
                    }
                    else
                    {
                        // In all-submissions mode, rows with a null value or without a dataset and
                        // member are left out.
                        if (d.value != null && d.cf_bp_dataset != null && d.cf_bp_dataset.member != null)
                        {
                            if (d.cf_bp_dataset.attribute_type == "doc")
                            {
                                docsDataList.Add(d);
                            }
                            else
                            {
                                finalDataList.Add(d);
                            }
                        }
                    }
                }
            }

            var currentSubmission = submissions.Where(s => s.submission_id == submissionIdInUse).FirstOrDefault();
            if (currentSubmission != null
                && OnlySingleSubmission)
            {
                // All DOC variables MUST already be in process or this form submission, 
                // or be a selection re/submitted previously, we ignore others.

                var attrIdList = currentSubmission.cf_bp_data.Select(x => x.attribute_id);
                // Example: if the current submission has data for attributes 4 and 9, a doc row
                // for attribute 6 from an earlier submission is dropped.
                docsDataList = docsDataList.Where(d => attrIdList.Contains(d.attribute_id)).ToList();
            }

            // Sorting first makes the group selection below keep, for each attachment set, the row
            // with the lowest padded member path.
            docsDataList.Sort(new DataComparer());
            var db = this._DbContext as CymeTixEntities;
            // Each doc row is checked with its own database query for linked attachment data. Rows
            // without any attachment skip the grouping.
            var docDataListWithAttachment = docsDataList.Where(d =>
                db.cf_bp_data.Where(bd => bd.bp_data_id == d.bp_data_id).SelectMany(bd => bd.cf_bp_attachment_data).Count() > 0).ToList();
            // Rows whose attachment id lists are identical, joined in ascending order such as
            // "4,7", collapse to their first row. Rows without attachments are added back
            // unchanged, and Union also removes duplicate rows.
            docsDataList = docDataListWithAttachment
                .GroupBy(d => string.Join(",", db.cf_bp_data.Where(bd => bd.bp_data_id == d.bp_data_id).SelectMany(bd => bd.cf_bp_attachment_data.Select(ad => ad.attachment_id).OrderBy(id => id))))
                .Select(g => g.First())
                .Union(docsDataList.Where(d => !docDataListWithAttachment.Any(a => a.bp_data_id == d.bp_data_id)))
                .ToList();

            finalDataList.AddRange(docsDataList);
            finalDataList.Sort(new DataComparer());

            // Preloading here lets the deleted-member checks and the AddDataToXML lookups below
            // hit memberCache instead of querying once per member.
            PreLoadMemberToCacheByAttributeDataSet(finalDataList.Select(d => d.member_path));

            // With OnlySummaryVariables set, a row is kept only if its dataset member is deleted
            // or its is_user_in_summary is at least 1. Without the flag, all rows pass.
            foreach (var bpData in finalDataList.Where(a => !OnlySummaryVariables || a.cf_bp_dataset.member.is_deleted || (a.cf_bp_dataset.is_user_in_summary ?? 0) >= 1))
            {
                // A path with "_." has an empty repeat id before a further token and is not
                // written.
                if (bpData.member_path.Contains("_."))
                {
                    continue;
                }

                // Each Item1 of the parsed path is a member id. If any member on the path is
                // marked deleted, the row is skipped.
                var memIds = WebCommonCtrls.VariableXPathBuilder.Current.ParseMemberPath(bpData.member_path);

                bool memberIsDeleted = false;
                foreach (var m in memIds)
                {
                    if (FindMember(m.Item1).is_deleted)
                    {
                        memberIsDeleted = true;
                        break;
                    }
                }
                if (memberIsDeleted)
                {
                    continue;
                }
                submissionChoicesById.TryGetValue(bpData.submission_id, out Dictionary<string, SubmissionChoiceData> submissionChoices);
                // The dispatch order matters. Null values come first and are written as isNull,
                // then checkbox text starting with the checked marker, attachments, parseable
                // currency values on datasets with fields, and plain paths. Paths ending in an
                // underscore come last and go to _extendedInfo.
                if (bpData.value == null)
                {
                    AddDataToXML<string>(doc, bpData.attribute_id, bpData.member_path, null, bpData.cf_submissions.submission_id, null, true, bpData.cf_bp_dataset.IsUserInSummary, new XMLExtDataInfo(bpData, ExtDataInfoOptions, submissionChoices));
                }
                else if (bpData.cf_bp_dataset != null && bpData.cf_bp_dataset.member.GetPrimitiveType() == primitive_type.ctFormsCheckBox
                    && Regex.IsMatch(bpData.value, "^<checked>.*<unchecked>"))
                {
                    AddDataToXML<string>(doc, bpData.attribute_id, bpData.member_path, bpData.value, bpData.cf_submissions.submission_id, GenerateCheckboxInnerXml, true, bpData.cf_bp_dataset.IsUserInSummary, new XMLExtDataInfo(bpData, ExtDataInfoOptions, submissionChoices));
                }
                else if (bpData.cf_bp_dataset != null && (bpData.cf_bp_dataset.member.GetPrimitiveType() == primitive_type.ctAttachment))
                {
                    // Attachment ids for this row are read from the database, keeping those with
                    // no deleted_on value or one greater than submissionIdInUse. They are then
                    // turned into AttachmentData for GenerateFileInnerXml.
                    var attachmentIds =
                        db.cf_bp_data.Where(bd => bd.bp_data_id == bpData.bp_data_id)
                              .SelectMany(bd => bd.cf_bp_attachment_data.Where(a => a.deleted_on == null || a.deleted_on > submissionIdInUse).Select(z => z.attachment_id))
                              .ToList();

                    List<AttachmentData> tupInnerAttachmentItems = GetAttachmentDataById(attachmentIds);

                    AddDataToXML(doc, bpData.attribute_id, bpData.member_path, tupInnerAttachmentItems, bpData.cf_submissions.submission_id, GenerateFileInnerXml, true, bpData.cf_bp_dataset.IsUserInSummary, new XMLExtDataInfo(bpData, ExtDataInfoOptions, submissionChoices));
                }
                else if (bpData.cf_bp_dataset != null && bpData.cf_bp_dataset.member.GetPrimitiveType() == primitive_type.ctCurrency
                    && double.TryParse(bpData.value, out double datapoint)
                    && bpData.cf_bp_dataset.cf_fields != null && bpData.cf_bp_dataset.cf_fields.Count != 0)
                {
                    var isSubmissionDraftSave = (bpData.cf_submissions is cf_form_submissions ? bpData.cf_submissions as cf_form_submissions : null);
                    if (isSubmissionDraftSave != null && isSubmissionDraftSave.cf_bp_step_form_mapping != null && isSubmissionDraftSave.cf_bp_step_form_mapping.cf_forms != null)
                    {
                        cf_fields fmt = isSubmissionDraftSave.cf_bp_step_form_mapping.cf_forms.cf_fields.FirstOrDefault(f =>
                            f.cf_bp_dataset == bpData.cf_bp_dataset);
                    }

                    // The value is split on dots and rebuilt from its integer part and at most one
                    // fraction part, so "12.50" stays "12.50" and "12" stays "12".
                    string[] formatInformation = bpData.value.Split('.');
                    string fmtex1 = formatInformation[0];
                    string fmtex2 = formatInformation.Length == 2 ? formatInformation[1] : String.Empty;
                    string bpDataStr = String.IsNullOrEmpty(fmtex2) ? fmtex1 : fmtex1 + "." + fmtex2;

                    AddDataToXML<string>(doc, bpData.attribute_id, bpData.member_path, bpDataStr, bpData.cf_submissions.submission_id, null, true, bpData.cf_bp_dataset.IsUserInSummary, new XMLExtDataInfo(bpData, ExtDataInfoOptions, submissionChoices));
                }
                else if (bpData.member_path.LastOrDefault() != '_')
                {
                    // Plain values go through GenerateCommonInnerXml, because no generator is
                    // passed.
                    AddDataToXML<string>(doc, bpData.attribute_id, bpData.member_path, bpData.value, bpData.cf_submissions.submission_id, null, true, bpData.cf_bp_dataset.IsUserInSummary, new XMLExtDataInfo(bpData, ExtDataInfoOptions, submissionChoices));
                }
                else
                {
                    AddExtendedCollection<string>(doc, bpData.attribute_id, bpData.member_path, bpData.value, bpData.cf_submissions.submission_id, null, true, bpData.cf_bp_dataset.IsUserInSummary);
                }
            }
        }

        /// <summary>
        /// Validate the completeness of the xml according to the values in member definition.
        /// </summary>
        protected void ValidateEntity(XElement entityElement, entity entityToValidate, string memberPath, List<cf_bp_dataset> attributePool, bool OnlySummaryVariables, XMLListingMode ListingMode, XMLExtDataInfo.Options ExtDataInfoOptions)
        {
            // Recursively checks an entity element against the dataset pool. For each non-deleted
            // attribute of the entity under memberPath, it looks for child elements with that a_id
            // and adds placeholders for missing ones when null-variable listing is on. For
            // repeatable members it fills missing repeat ids, and it recurses into sections. A
            // null entity ends the recursion.
            if (entityToValidate == null)

            {
                return;
            }

            foreach (var subAttribute in attributePool.Where(s => entityToValidate.members.Contains(s.member) && s.member_path.StartsWith(memberPath) && !s.member.is_deleted))
            {
                if (OnlySummaryVariables && ((subAttribute.IsUserInSummary == null) || (subAttribute.IsUserInSummary == 0)))
                {
                    //Allow the variables missing if there's a different summary variable 
                    //when there's a non-summary-variable in an entity
                    //but there's no other variables in same entity for emails etc
                    //Single in-entity check would be i.e. if there's an entity missing field X who's xml-element always ordred before summary variable Y
                    //Currently it ignores missing X but RetrieveDataColumns works since the entity is not complete.

                    //Really there can be a case where xml translation will fail if there's no summary variable in the hierarchy
                    if (!attributePool.Any(a => a.member_path.StartsWith(subAttribute.member_path) &&
                                                (a.is_user_in_summary ?? 0) >= 1))
                    {
                        continue;
                    }
                }

                // Elements are matched by a_id directly under the entity element, not by member
                // id.
                var subEntitySearchStr = string.Format("./*[@a_id={0}]", subAttribute.attribute_id);
                var elements = entityElement.XPathSelectElements(subEntitySearchStr);
                if (!elements.Any())
                {
                    if (ListingMode.HasFlag(XMLListingMode.NULLVARIABLEDATA))
                    {
                        // A missing section gets a placeholder whose type attribute is overwritten
                        // with the section enum name, and its nested attributes are validated into
                        // it before it is attached. member.multiplicity is passed as the repeat
                        // id, so a null or non-positive multiplicity becomes 1 in
                        // CreateDummyXmlElement.
                        if (subAttribute.member.GetPrimitiveType() == primitive_type.ctFormsSection)
                        {
                            XElement temp = CreateDummyXmlElement(subAttribute.member, subAttribute.attribute_id, subAttribute.member.multiplicity, subAttribute.member_path, subAttribute.IsUserInSummary);
                            temp.SetAttributeValue("type", primitive_type.ctFormsSection.ToString());
                            ValidateEntity(temp, subAttribute.member.entity_associated, subAttribute.member_path, attributePool, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                            entityElement.Add(temp);
                        }
                        else
                        {
                            // Non-section placeholders carry the dataset's extended info
                            // attributes, while the section placeholders above are built without
                            // them.
                            entityElement.Add(CreateDummyXmlElement(subAttribute.member, subAttribute.attribute_id, subAttribute.member.multiplicity, subAttribute.member_path, subAttribute.IsUserInSummary, new XMLExtDataInfo(subAttribute, ExtDataInfoOptions)));
                        }
                    }
                }
                else
                {
                    // A non-null multiplicity marks a repeatable member. Every matching element
                    // must then carry an integer repeat_id attribute; otherwise an exception from
                    // the forms exception factory is thrown.
                    if (subAttribute.member.multiplicity != null)
                    {

                        var repeatIds = new HashSet<int>();
                        foreach (var element in elements)
                        {
                            var subAttributeRepeatId = element.Attribute("repeat_id")?.Value;
                            if (subAttributeRepeatId == null)
                            {
                                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.WithoutRepeatIdForRepeatableSubAttribute);
                            }
                            int number;

                            if (!int.TryParse(subAttributeRepeatId.ToString(), out number))
                            {
                                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.WithoutRepeatIdForRepeatableSubAttribute);

                            }
                            // Existing repeats are descended into only when null-variable listing
                            // is on.
                            if (ListingMode.HasFlag(XMLListingMode.NULLVARIABLEDATA))
                            {
                                ValidateAttribute(element, subAttribute, attributePool, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                            }
                            repeatIds.Add(number);
                        }

                        if (repeatIds.Count > 0)
                        {
                            // Missing repeat ids between 1 and the highest one present get
                            // placeholders, so ids {1, 4} add 2 and 3; nothing is created above
                            // the maximum. These placeholders are validated whatever the listing
                            // mode.
                            for (int i = repeatIds.Max(), j = 1; j < i; j++)
                            {
                                if (!repeatIds.Contains(j))
                                {
                                    XElement newElem = CreateDummyXmlElement(subAttribute.member, subAttribute.attribute_id, (int?)j, subAttribute.member_path, subAttribute.IsUserInSummary);
                                    ValidateAttribute(newElem, subAttribute, attributePool, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                                    entityElement.Add(newElem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-repeatable member validates only its first matching element.
                        ValidateAttribute(elements.FirstOrDefault(), subAttribute, attributePool, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                    }
                }
            }

        }

        /// <summary>
        /// Validate the completeness of the multiple sub entity xml.
        /// </summary>
        protected void ValidateAttribute(XElement attributeElement, cf_bp_dataset attribute, List<cf_bp_dataset> attributePool, bool OnlySummaryVariables, XMLListingMode ListingMode, XMLExtDataInfo.Options ExtDataInfoOptions)
        {
            // Only sections have nested content to check; other primitive types need nothing
            // further.
            var dataType = attribute.member.GetPrimitiveType();
            switch (dataType)
            {
                case primitive_type.ctFormsSection:
                    ValidateEntity(attributeElement, attribute.member.entity_associated, attribute.member_path, attributePool, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Additional processing for conversion of Draft submission objects into ordinary submission objects
        /// </summary>
        /// <param name="submissions">A collection of form submission objects</param>
        protected void CleanUpDraftSubmissions(IEnumerable<cf_submissions> submissions)
        {
            // Each draft submission is converted back to bp data and committed on its own, so a
            // failure for one is logged and the loop continues with the rest. Non-form submissions
            // and forms without draft content are left alone.
            foreach (cf_submissions submission in submissions)
            {
                if (submission is cf_form_submissions && ((cf_form_submissions)submission).draft_contains != null)
                {
                    // This is a draft submission object that was converted for viewing - convert it back into bp_data
                    try
                    {
                        _SubmissionRepository.ConvertDraftTypeToBpData((cf_form_submissions)submission);
                        // Commit the changes to the database
                        _AppContext.Commit();
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(_AppContext, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves submission choices of the checkbox variables across all forms.
        /// </summary>
        /// <param name="submission">Submission</param>
        /// <returns>The choices of the submission, or null if there are none.</returns>
        private Dictionary<string, SubmissionChoiceData> RetrieveSubmissionChoices(cf_submissions submission)
        {
            // Deserializes the submission's extended choice JSON into a dictionary. A null
            // submission, missing extended data or empty choice text gives null. Malformed JSON
            // makes JsonConvert throw, and this method does not catch it.
            if (submission == null)
            {
                return null;
            }

            var extendedData = submission.submission_extended_data;

            if (string.IsNullOrEmpty(extendedData?.choice)) return null;

            return JsonConvert.DeserializeObject<Dictionary<string, SubmissionChoiceData>>(extendedData.choice);

        }
        protected void AddSavedFormData(XElement parentElement, global::FormsModel.RoutingModels.SaveToObnevioHistoryContext data)
        {
            // Writes the last saved form and folder details. Both path values are escaped with
            // SecurityElement.Escape before being stored, and the id collections are joined with
            // commas, so ids 3 and 8 become "3,8".
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FORM_ID, data.DocumentId);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FORM_NAME, data.DocumentName);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FORM_PATH, System.Security.SecurityElement.Escape(data.DocumentPath));
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_ATTACHMENT_LIST, String.Join(",", data.AttachmentIds));
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FOLDER_ID, data.FolderId);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FOLDER_NAME, data.FolderName);
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FOLDER_PATH, System.Security.SecurityElement.Escape(data.FolderPath));
            SetElementNonNullValue(parentElement, NoTranslate.STR_XPATH_LAST_STR_FOLDER_ATTACHMENT_LIST, String.Join(",", data.AttachmentFolderIds));
        }

        /// <summary>
        /// Generate an empty xml with no bp instance data.
        /// </summary>
        /// <param name="formId"></param>
        /// <returns></returns>
        public virtual XDocument GenerateEmptyXml(int? formId)
        {
            // The base class supports none of the public generation and update entry points. Each
            // throws NotSupportedException here, and a subclass that provides one overrides it.
            throw new NotSupportedException();
        }

        /// <summary>
        ///  Generate an xml string based on the given business process instance.
        /// </summary>
        public virtual XDocument GenerateXml(int bpInstanceId, int? formId, cf_user_snapshot initiator = null, int? submissionId = -1, DateTime? initiatedTime = null, DateTime? taskTime = null, int viewedSubmissionId = -1)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prepare routing xml based on a existing bp instance.
        /// </summary>
        public virtual XDocument PrepareRoutingXMLString(int bpInstanceId, XMLListingMode listingMode = XMLListingMode.ALL, bool resetRoutingXml = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This overload for a specific submission has no default behavior either.
        /// </summary>
        public virtual XDocument PrepareRoutingXMLString(int bpInstanceId, int submissionId, XMLListingMode listingMode = XMLListingMode.ALL)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update the xml based on the given bp instance and update mode.
        /// </summary>
        public virtual void UpdateRoutingXml(XDocument routingXML, XMLListingMode updateMode, int bpInstanceId, cf_submissions latestSubmission, cf_bp_steps submissionStep)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update Due date in Routing XML.
        /// </summary>
        public virtual void UpdateDueDateTimeInRoutingXml(XDocument routingXML, int bpInstanceId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update Form in Routing XML.
        /// </summary>
        public virtual void UpdateFormInRoutingXml(XDocument routingXML, int formId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update Task in Routing XML.
        /// </summary>
        public virtual void UpdateTaskInRoutingXml(XDocument routingXML, int bpInstanceId, cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update Save Form History in Routing XML.
        /// </summary>
        public virtual void UpdateSavedFormInRoutingXml(XDocument routingXML, global::FormsModel.RoutingModels.SaveToObnevioHistoryContext historyContext)
        {
            throw new NotSupportedException();
        }
    }
}
