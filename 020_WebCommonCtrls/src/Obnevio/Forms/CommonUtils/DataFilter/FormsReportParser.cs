using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    using Expression = System.Linq.Expressions.Expression;

    /// <summary>
    /// Turns the DataFilter of a report into a condition on main instances. ConvertFilterToLinq gives the
    /// condition the database runs; CreatePostProcessingExpression gives the whole condition, run in memory
    /// on the instances that query returned. A condition the SQL provider can't translate (the cycle time,
    /// the text of a date in the user's time zone, whose offset changes over the year) is left to the
    /// post-processing: the query lets every instance it might hold pass, and requiresPostProcessing is set.
    /// DATE values are the user's wall-clock time in the time zone tz; the instances' dates are UTC.
    /// Variable values are compared as they are stored.
    /// </summary>
    public class FormsReportParser
    {
        /// <summary>How the text of a date is matched by CONTAINS.</summary>
        public const string DATE_TEXT_FORMAT = "yyyy-MM-dd HH:mm:ss";

        private readonly IEntityContext _appContext;
        private ParameterExpression _instance;
        private TimeZoneInfo _timeZone;
        private bool _forQuery;
        private bool _requiresPostProcessing;

        /// <summary>
        /// One column of a condition: Value over the instance, or over each Element of a Collection of it.
        /// </summary>
        private class ColumnAccess
        {
            public Expression Value;
            public Expression Collection;
            public ParameterExpression Element;
            public Expression ElementFilter;
            public Type EnumType;
            public bool IsUtcDate = true;
            public bool PostProcessingOnly;
        }

        public FormsReportParser(IEntityContext appContext)
        {
            _appContext = appContext;
        }

        /// <summary>
        /// The variable ids of each attributes grouping key among the columns.
        /// </summary>
        public Dictionary<Guid, List<int>> GetAttrGrpIDToAttrListDic(List<ColumnParameter> columns)
        {
            return (columns ?? new List<ColumnParameter>()).Where(c => c.AttributesGroupingId.HasValue)
                .Select(c => c.AttributesGroupingId.Value).Distinct()
                .ToDictionary(key => key, key => GetAttributeIds(key));
        }

        /// <summary>
        /// The condition the database runs; every instance passes a null filter.
        /// </summary>
        public Expression<Func<T, bool>> ConvertFilterToLinq<T>(DataFilter filter, string tz) where T : cf_bp_main_instances
        {
            return Convert<T>(filter?.RootOperator, tz, true, out _);
        }

        /// <summary>
        /// The whole condition, to run in memory; requiresPostProcessing tells whether the query leaves part of it out.
        /// </summary>
        public Expression<Func<T, bool>> CreatePostProcessingExpression<T>(DataFilterOperator rootOperator, string tz, out bool requiresPostProcessing) where T : cf_bp_main_instances
        {
            return Convert<T>(rootOperator, tz, false, out requiresPostProcessing);
        }

        private Expression<Func<T, bool>> Convert<T>(DataFilterNode root, string tz, bool forQuery, out bool requiresPostProcessing)
        {
            _instance = Expression.Parameter(typeof(T), "mi");
            _timeZone = string.IsNullOrEmpty(tz) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(tz);
            _forQuery = forQuery;
            _requiresPostProcessing = false;
            var body = root == null ? Expression.Constant(true) : ConvertNode(root, true);
            requiresPostProcessing = _requiresPostProcessing;
            return Expression.Lambda<Func<T, bool>>(body, _instance);
        }

        /// <summary>
        /// positive is false under an odd number of negations: a condition left to the post-processing
        /// then lets the query pass what it might hold as true or as false.
        /// </summary>
        private Expression ConvertNode(DataFilterNode node, bool positive)
        {
            if (!(node is DataFilterOperator op))
            {
                throw CymeTixExceptionFactory.Current.BadArgument("A data filter field stands where a condition is expected.");
            }
            if (op.Operator == OperatorType.AND || op.Operator == OperatorType.OR)
            {
                var left = ConvertNode(op.LeftChild, positive != op.Negated);
                var right = ConvertNode(op.RightChild, positive != op.Negated);
                Expression joined = op.Operator == OperatorType.AND ? Expression.AndAlso(left, right) : Expression.OrElse(left, right);
                return op.Negated ? Expression.Not(joined) : joined;
            }

            var column = op.LeftChild as DataFilterField;
            var value = op.RightChild as DataFilterField;
            if (column == null || value == null)
            {
                throw CymeTixExceptionFactory.Current.BadArgument("A comparison needs a column and a value.");
            }
            var access = GetColumn(column, op.Operator, value.Type);
            var valueType = Nullable.GetUnderlyingType(access.Value.Type) ?? access.Value.Type;
            if (access.PostProcessingOnly || op.Operator == OperatorType.CONTAINS && valueType == typeof(DateTime) && access.IsUtcDate)
            {
                _requiresPostProcessing = true;
                if (_forQuery && access.PostProcessingOnly)
                {
                    return Expression.Constant(positive);
                }
            }

            var predicate = Compare(access, op.Operator, value, positive != op.Negated);
            if (op.Negated)
            {
                predicate = Negate(predicate);
            }
            if (access.Collection == null)
            {
                return predicate;
            }
            // a collection's column holds when any element holds, or with UseAllOperator when none fails
            // (as NOT ANY: MySql.Data.Entity fails to write SQL for All over a negated text comparison)
            if (op.UseAllOperator)
            {
                predicate = Negate(predicate);
            }
            var elementFilter = access.ElementFilter ?? Expression.Constant(true);
            var any = Expression.Call(typeof(Enumerable), "Any", new[] { access.Element.Type }, access.Collection,
                Expression.Lambda(Expression.AndAlso(elementFilter, predicate), access.Element));
            return op.UseAllOperator ? Expression.Not(any) : (Expression)any;
        }

        private static Expression Negate(Expression condition)
        {
            return condition.NodeType == ExpressionType.Not ? ((UnaryExpression)condition).Operand : Expression.Not(condition);
        }

        private ColumnAccess GetColumn(DataFilterField column, OperatorType operatorType, FieldType valueType)
        {
            switch (column.Type)
            {
                case FieldType.REGULAR_COLUMN:
                    var name = (ReportRegularColumnName)Enum.Parse(typeof(ReportRegularColumnName), System.Convert.ToString(column.Value, CultureInfo.InvariantCulture), true);
                    return GetRegularColumn(name, valueType);
                case FieldType.GUID:
                    return GetVariableColumn(GetAttributeIds(Guid.Parse(System.Convert.ToString(column.Value, CultureInfo.InvariantCulture))), operatorType, valueType);
                case FieldType.FORM_VARIABLE_LIST:
                case FieldType.VARIABLE_GROUP:
                    var ids = ((IEnumerable)column.Value).Cast<object>().Select(id => System.Convert.ToInt32(id, CultureInfo.InvariantCulture)).ToList();
                    return GetVariableColumn(ids, operatorType, valueType);
                default:
                    throw CymeTixExceptionFactory.Current.BadArgument("A comparison's column is a " + column.Type + " field.");
            }
        }

        private ColumnAccess GetRegularColumn(ReportRegularColumnName name, FieldType valueType)
        {
            switch (name)
            {
                case ReportRegularColumnName.TITLE:
                    return Scalar("title");
                case ReportRegularColumnName.STATUS:
                    var status = Scalar("status");
                    status.EnumType = typeof(RoutingMainInstanceStatus);
                    return status;
                case ReportRegularColumnName.INITIATOR:
                    return Scalar(valueType == FieldType.NUMBER ? "cf_user_snapshot.user_id" : "cf_user_snapshot.displayname");
                case ReportRegularColumnName.START_DATE:
                    return Scalar("start_date");
                case ReportRegularColumnName.END_DATE:
                    return Scalar("end_date");
                case ReportRegularColumnName.LAST_UPDATED:
                    return Scalar("lastacted_date");
                case ReportRegularColumnName.PROCESS_NAME:
                    return Scalar("bp_name");
                case ReportRegularColumnName.BP_ID:
                    return Scalar("cf_bp_processes.bp_id");
                case ReportRegularColumnName.BP_INSTANCE_ID:
                    return Scalar("bp_instance_id");
                case ReportRegularColumnName.INITIATOR_IP_ADDRESS:
                    return Scalar("main_instance_data.initiator_ip_address");
                case ReportRegularColumnName.CYCLE_TIME:
                    return new ColumnAccess
                    {
                        Value = Expression.Call(typeof(FormsReportParser).GetMethod(nameof(CycleTimeMinutes)), _instance),
                        PostProcessingOnly = true
                    };
                case ReportRegularColumnName.STEP_NAME:
                    return Elements("cf_bp_worker_instances", "cf_bp_steps.name");
                case ReportRegularColumnName.STAGE_NAME:
                case ReportRegularColumnName.MilestoneName:
                    return Elements("cf_bp_worker_instances", "cf_bp_steps.cf_bp_milestones.name");
                case ReportRegularColumnName.UPDATE_DATE:
                    return Elements("cf_bp_worker_instances", "update_date");
                case ReportRegularColumnName.TaskStatus:
                    var taskStatus = Elements("cf_bp_worker_instances", "status");
                    taskStatus.EnumType = typeof(RoutingInstanceStatus);
                    return taskStatus;
                case ReportRegularColumnName.FORM_NAME:
                    return Elements("main_instance_data.worker_instance_data", "form_name");
                case ReportRegularColumnName.APPROVER:
                    return Elements("main_instance_data.worker_instance_data", "task_owner_displayname");
                default:
                    throw CymeTixExceptionFactory.Current.BadArgument("No condition can be set on the column " + name + ".");
            }
        }

        /// <summary>
        /// The instance's values of the variables: a number, a date or else the text, as the value compared is.
        /// </summary>
        private ColumnAccess GetVariableColumn(List<int> attributeIds, OperatorType operatorType, FieldType valueType)
        {
            var variable = Expression.Parameter(typeof(formatted_variables), "fv");
            var member = operatorType == OperatorType.CONTAINS || valueType == FieldType.STRING ? "value_string"
                : valueType == FieldType.DATE ? "value_datetime" : "value_decimal";
            return new ColumnAccess
            {
                Collection = Expression.Property(_instance, "formatted_variables"),
                Element = variable,
                ElementFilter = Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(int) },
                    Expression.Constant(attributeIds), Expression.Property(variable, "attribute_id")),
                Value = Expression.Property(variable, member),
                IsUtcDate = false
            };
        }

        private ColumnAccess Scalar(string path)
        {
            return new ColumnAccess { Value = Path(_instance, path) };
        }

        private ColumnAccess Elements(string collectionPath, string valuePath)
        {
            var collection = Path(_instance, collectionPath);
            var element = Expression.Parameter(collection.Type.GetGenericArguments()[0], "e");
            return new ColumnAccess { Collection = collection, Element = element, Value = Path(element, valuePath) };
        }

        /// <summary>
        /// The members along the path; in memory, a missing navigation gives null instead of failing.
        /// </summary>
        private Expression Path(Expression target, string path)
        {
            foreach (var member in path.Split('.'))
            {
                var next = (Expression)Expression.Property(target, member);
                if (!_forQuery && target != _instance && !target.Type.IsValueType)
                {
                    var type = next.Type.IsValueType && Nullable.GetUnderlyingType(next.Type) == null ? typeof(Nullable<>).MakeGenericType(next.Type) : next.Type;
                    next = Expression.Condition(Expression.Equal(target, Expression.Constant(null, target.Type)),
                        Expression.Constant(null, type), Expression.Convert(next, type));
                }
                target = next;
            }
            return target;
        }

        /// <summary>
        /// positive tells, for a condition the query can only come near, whether it must hold what the condition holds or no more.
        /// </summary>
        private Expression Compare(ColumnAccess access, OperatorType operatorType, DataFilterField field, bool positive)
        {
            var column = access.Value;
            if (access.EnumType != null)
            {
                column = Expression.Convert(column, typeof(int?));
                if (field.Type == FieldType.STRING)
                {
                    var text = System.Convert.ToString(field.Value, CultureInfo.InvariantCulture);
                    var statuses = Enum.GetValues(access.EnumType).Cast<object>()
                        .Where(s => operatorType == OperatorType.CONTAINS ? Matches(DisplayText(s), text) || Matches(s.ToString(), text) : s.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
                        .Select(s => (int?)(int)s).Distinct().ToList();
                    return Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(int?) }, Expression.Constant(statuses), column);
                }
            }

            var type = Nullable.GetUnderlyingType(column.Type) ?? column.Type;
            if (operatorType == OperatorType.CONTAINS || type == typeof(string))
            {
                var text = System.Convert.ToString(field.Value, CultureInfo.InvariantCulture).ToLowerInvariant();
                if (type == typeof(string))
                {
                    return TextCondition(column, operatorType, text);
                }
                if (!_forQuery)
                {
                    return TextCondition(Expression.Call(typeof(FormsReportParser).GetMethod(nameof(ToText)), Expression.Convert(column, typeof(object)),
                        Expression.Constant(access.IsUtcDate ? _timeZone : null, typeof(TimeZoneInfo))), operatorType, text);
                }
                if (type != typeof(DateTime) || !access.IsUtcDate)
                {
                    return TextCondition(AsText(column), operatorType, text);
                }
                // The query can't tell which of the zone's offsets a date takes: it holds the dates whose text
                // matches in one of them, or where it must hold no more, in all of them.
                var utcDate = Expression.Convert(column, typeof(DateTime?));
                return GetUtcOffsetMinutes().Select(minutes => TextCondition(AsText(Expression.Call(typeof(DbFunctions), nameof(DbFunctions.AddMinutes), null,
                        utcDate, Expression.Constant(minutes, typeof(int?)))), operatorType, text))
                    .Aggregate((left, right) => positive ? Expression.OrElse(left, right) : Expression.AndAlso(left, right));
            }

            Expression comparison;
            if (type == typeof(DateTime))
            {
                var date = ToDate(field.Value);
                var from = access.IsUtcDate ? ToUtc(operatorType == OperatorType.EQUALS ? date.Date : date) : date;
                var to = access.IsUtcDate ? ToUtc(date.Date.AddDays(1)) : date.Date.AddDays(1);
                // a date equals a value on the same day
                comparison = operatorType == OperatorType.EQUALS
                    ? Expression.AndAlso(Expression.GreaterThanOrEqual(column, Expression.Constant(from, column.Type)), Expression.LessThan(column, Expression.Constant(to, column.Type)))
                    : Comparison(column, operatorType, Expression.Constant(from, column.Type));
            }
            else
            {
                comparison = Comparison(column, operatorType, Expression.Constant(System.Convert.ChangeType(field.Value, type, CultureInfo.InvariantCulture), column.Type));
            }
            // a missing value matches nothing, in the query as in memory
            return column.Type == type ? comparison : Expression.AndAlso(Expression.NotEqual(column, Expression.Constant(null, column.Type)), comparison);
        }

        private static Expression Comparison(Expression column, OperatorType operatorType, Expression constant)
        {
            switch (operatorType)
            {
                case OperatorType.EQUALS:
                    return Expression.Equal(column, constant);
                case OperatorType.GREATER_THAN_OR_EQUAL:
                    return Expression.GreaterThanOrEqual(column, constant);
                case OperatorType.LESS_THAN_OR_EQUAL:
                    return Expression.LessThanOrEqual(column, constant);
                default:
                    throw CymeTixExceptionFactory.Current.BadArgument("A value can't be compared by " + operatorType + ".");
            }
        }

        /// <summary>
        /// Text EQUALS or CONTAINS the lower-case text, whatever the case; null text never does.
        /// </summary>
        private static Expression TextCondition(Expression column, OperatorType operatorType, string text)
        {
            var lowered = Expression.Call(column, typeof(string).GetMethod("ToLower", Type.EmptyTypes));
            Expression match;
            switch (operatorType)
            {
                case OperatorType.CONTAINS:
                    match = Expression.Call(lowered, typeof(string).GetMethod("Contains", new[] { typeof(string) }), Expression.Constant(text));
                    break;
                case OperatorType.EQUALS:
                    match = Expression.Equal(lowered, Expression.Constant(text));
                    break;
                default:
                    throw CymeTixExceptionFactory.Current.BadArgument("Text can't be compared by " + operatorType + ".");
            }
            return Expression.AndAlso(Expression.NotEqual(column, Expression.Constant(null, typeof(string))), match);
        }

        /// <summary>
        /// The value's text in the query: a date as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        private static Expression AsText(Expression value)
        {
            return Expression.Call(value, typeof(object).GetMethod("ToString"));
        }

        private IEnumerable<int?> GetUtcOffsetMinutes()
        {
            return new[] { _timeZone.BaseUtcOffset }.Concat(_timeZone.GetAdjustmentRules().Select(rule => _timeZone.BaseUtcOffset + rule.DaylightDelta))
                .Select(offset => (int?)offset.TotalMinutes).Distinct();
        }

        private List<int> GetAttributeIds(Guid attributesGroupingKey)
        {
            return EntityModelHelper.GetEntityContext(_appContext).attributes_grouping_map
                .Where(m => m.attributes_grouping_key_guid == attributesGroupingKey).Select(m => m.attribute_id).ToList();
        }

        private DateTime ToUtc(DateTime date)
        {
            return date.Kind == DateTimeKind.Unspecified ? TimeZoneInfo.ConvertTimeToUtc(date, _timeZone) : date.ToUniversalTime();
        }

        private static DateTime ToDate(object value)
        {
            return value is DateTime date ? date : DateTime.Parse(System.Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private static bool Matches(string text, string search)
        {
            return text != null && text.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private static string DisplayText(object status)
        {
            return status is RoutingMainInstanceStatus mainStatus ? mainStatus.AsDisplayString() : null;
        }

        /// <summary>
        /// The minutes from the instance's start to its end, or null while it runs.
        /// </summary>
        public static double? CycleTimeMinutes(cf_bp_main_instances instance)
        {
            return instance.start_date.HasValue && instance.end_date.HasValue ? (instance.end_date.Value - instance.start_date.Value).TotalMinutes : (double?)null;
        }

        /// <summary>
        /// The text of a value as CONTAINS matches it: a UTC date in the time zone timeZone.
        /// </summary>
        public static string ToText(object value, TimeZoneInfo timeZone)
        {
            if (value is DateTime date)
            {
                return (timeZone == null ? date : TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(date, DateTimeKind.Utc), timeZone))
                    .ToString(DATE_TEXT_FORMAT, CultureInfo.InvariantCulture);
            }
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
