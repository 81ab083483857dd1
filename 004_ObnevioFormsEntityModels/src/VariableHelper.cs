/*
 * Sorts form field type names such as text or date into broad categories and maps them and other
 * enum values to .NET types. Each Is... method is a membership test on one of the public sets, and
 * getPrimitiveDataType runs those tests in a fixed order to pick a primitive_type, with anything
 * unmatched treated as Complex. Further helpers read numbers out of dotted member paths and give
 * the CLR type for report columns and attribute types. One instance is shared through Current.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// This class helps do anything with variables
    /// </summary>
    public class VariableHelper
    {
        /// <summary>
        /// Backs Current and is set once, under the lock.
        /// </summary>
        private static VariableHelper _VariableHelper { get; set; }
        /// <summary>
        /// Guards the first creation of the shared instance.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// The sets are public and mutable, so a change made through the shared instance affects
        /// every caller of the Is... methods.
        /// </summary>
        public HashSet<string> textTypes = new HashSet<string> {
                "text", "longtext", "email", "signature",
            };

        public HashSet<string> dateTypes = new HashSet<string>
            {"date"};

        public HashSet<string> timeTypes = new HashSet<string>
            {"time"};

        /// <summary>
        /// Empty, so IsBoolType returns false and getPrimitiveDataType never yields Boolean unless
        /// entries are added.
        /// </summary>
        public HashSet<string> boolTypes = new HashSet<string>
            {};

        public HashSet<string> floatTypes = new HashSet<string>
            {"number"};

        public HashSet<string> currencyTypes = new HashSet<string>
            { "currency"};

        public HashSet<string> listTypes = new HashSet<string>
            {"checkbox", "radio", "select"};

        public HashSet<string> fileTypes = new HashSet<string>
            {"doc"};

        public HashSet<string> complexTypes = new HashSet<string>
            {"address", "collection", "table", "geolocation"};

        /// <summary>
        /// Only these types count as carrying no data in IsDataType; an unknown type name counts as
        /// data.
        /// </summary>
        public HashSet<string> nonDataTypes = new HashSet<string>
            {"section", "section-end", "collection-end", "table-end", "geolocation-end", "custom", "pagebreak"};

        public HashSet<string> richtextTypes = new HashSet<string>
            {"richtext"};

        internal VariableHelper()
        {
        }

        public static VariableHelper Current
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops a
                // thread that waited on the lock from creating a second instance.
                if (_VariableHelper == null)
                {
                    lock (locker)
                    {
                        if (_VariableHelper == null)
                            _VariableHelper = new VariableHelper();
                    }
                }

                return _VariableHelper;


            }
        }

        /// <summary>
        /// Matches are exact and case-sensitive, so Text is not a text type, and a null type
        /// returns false.
        /// </summary>
        public bool IsTextType(string type)
        {
            return textTypes.Contains(type);
        }

        public bool IsDateType(string type)
        {
            return dateTypes.Contains(type);
        }

        public bool IsTimeType(string type)
        {
            return timeTypes.Contains(type);
        }

        public bool IsFloatType(string type)
        {
            return floatTypes.Contains(type);
        }

        public bool IsBoolType(string type)
        {
            return boolTypes.Contains(type);
        }

        public bool IsListType(string type)
        {
            return listTypes.Contains(type);
        }

        public bool IsFileType(string type)
        {
            return fileTypes.Contains(type);
        }

        /// <summary>
        /// Inverted test: true for every type not in nonDataTypes, including null and unknown
        /// names.
        /// </summary>
        public bool IsDataType(string type)
        {
            return !nonDataTypes.Contains(type);
        }

        public bool IsCurrencyType(string type)
        {
            return currencyTypes.Contains(type);
        }

        public bool IsComplexType(string type)
        {
            return complexTypes.Contains(type);
        }

        public bool IsRichtextType(string type)
        {
            return richtextTypes.Contains(type);
        }

        /// <summary>
        /// True when the path contains an underscore that is not its last character. a_b gives
        /// true, ab_ gives false, and null or empty gives false.
        /// </summary>
        public bool IsInsideCollectionOrTable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            else
            {
                return path.Contains("_") && !path.EndsWith("_");
            }
        }

        /// <summary>
        /// Returns the number at a 1-based position among the dot-separated parts, counted from the
        /// start or, with fromEnd, from the end, after removing underscores. For a._2.b at pos 2,
        /// both directions give 2. Out-of-range positions and parts that don't parse give 0.
        /// </summary>
        public int ParseMemberPath(string path, int pos, bool fromEnd)
        {
            var parts = path.Split('.');
            if (pos < 1 || parts.Length < pos)
            {
                return 0;
            }
            int index = 0;
            if (fromEnd)
            {
                int.TryParse(parts[parts.Length - pos].Replace("_", ""), out index);
            }
            else
            {
                int.TryParse(parts[pos - 1].Replace("_", ""), out index);
            }
            return index;
        }

        /// <summary>
        /// Any column name not listed throws a bad-argument error instead of returning a default.
        /// </summary>
        public Type GetReportRegularColumnType(ReportRegularColumnName columnName)
        {
            switch (columnName)
            {
                case ReportRegularColumnName.APPROVER_LIST:
                    // Returns the open generic List<>, so callers get no element type from it.
                    return typeof(List<>);
                case ReportRegularColumnName.STAGE_NAME:
                case ReportRegularColumnName.STEP_NAME:
                case ReportRegularColumnName.FORM_NAME:
                case ReportRegularColumnName.INITIATOR_IP_ADDRESS:
                case ReportRegularColumnName.TITLE:
                case ReportRegularColumnName.INITIATOR:
                case ReportRegularColumnName.MAIN_STATUS:
                case ReportRegularColumnName.PROCESS_NAME:
                case ReportRegularColumnName.END_STEP_NAME:
                    return typeof(string);
                case ReportRegularColumnName.BP_INSTANCE_ID:
                case ReportRegularColumnName.BP_ID:
                    return typeof(int);
                case ReportRegularColumnName.CYCLE_TIME:
                    return typeof(decimal);
                case ReportRegularColumnName.END_DATE:
                case ReportRegularColumnName.LAST_UPDATED:
                case ReportRegularColumnName.START_DATE:
                case ReportRegularColumnName.UPDATE_DATE:
                    return typeof(DateTime);
                default:
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BadArgument);
            }
        }

        /// <summary>
        /// Unlike the report-column version, this never throws: unlisted values fall to the default
        /// case and get object.
        /// </summary>
        public Type GetAttributeTypeType(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.Address:
                case AttributeType.Checkbox:
                case AttributeType.Email:
                case AttributeType.Longtext:
                case AttributeType.Radio:
                case AttributeType.Select:
                case AttributeType.Signature:
                case AttributeType.Text:
                case AttributeType.Richtext:
                    return typeof(string);
                case AttributeType.Currency:
                case AttributeType.Geolocation:
                case AttributeType.Number:
                    return typeof(decimal);
                case AttributeType.Date:
                    return typeof(DateTime);
                case AttributeType.Time:
                    return typeof(TimeSpan);
                case AttributeType.Doc:
                    return typeof(List<>);
                case AttributeType.Unknown:
                case AttributeType.Collection:
                case AttributeType.CollectionEnd:
                case AttributeType.Table:
                case AttributeType.TableEnd:
                    return typeof(object);
                default:
                    return typeof(object);
            }
        }

        /// <summary>
        /// The tests run in this order and the first match wins. The sets don't overlap, so the
        /// order matters only if entries are added. Complex types, non-data types such as section
        /// and unknown names all land on Complex.
        /// </summary>
        public primitive_type getPrimitiveDataType(string type)
        {
            if (IsTextType(type))
            {
                return primitive_type.Text;
            }
            else if (IsFloatType(type))
            {
                return primitive_type.Float;
            }
            else if (IsDateType(type))
            {
                return primitive_type.DateTime;
            }
            else if (IsTimeType(type))
            {
                return primitive_type.Time;
            }
            else if (IsBoolType(type))
            {
                return primitive_type.Boolean;
            }
            else if (IsListType(type))
            {
                return primitive_type.List;
            }
            else if (IsCurrencyType(type))
            {
                return primitive_type.Currency;
            }
            else if (IsFileType(type))
            {
                return primitive_type.File;
            }
            else if(IsRichtextType(type))
            {
                return primitive_type.RichText;
            }
            return primitive_type.Complex;
        }
    }
}
