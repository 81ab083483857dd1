/*
 * Builds LINQ expression trees that order a query of main instances for a report. GetSortType and
 * ConvertParameterToLinq both build their key through GetSortKey on a parameter named "mi".
 * GetSortKey either hands a regular column to GetRegularColumnKey or takes the lowest value among
 * the instance's formatted variables whose attribute ids are in the sort's list. Columns that read
 * a collection, such as worker instances or task data, become one value per instance through
 * Lowest (Enumerable.Min). A caller reads the key's type from GetSortType first and passes it as
 * TKey, with the same sort and includeWeekends, because Expression.Lambda throws when the body's
 * type cannot be assigned to TKey.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    using Expression = System.Linq.Expressions.Expression;

    /// <summary>
    /// Turns a report's SortParameter into the sort key of a query on main instances: a regular column, or the
    /// lowest value of an attributes grouping key's variables. The cycle time leaves out the weekends unless
    /// includeWeekends is set.
    /// </summary>
    public static class SortingParser
    {
        /// <summary>
        /// The type of the sort key that ConvertParameterToLinq gives.
        /// </summary>
        public static Type GetSortType(SortParameter sort, bool includeWeekends)
        {
            // Builds a throwaway key only to read its Type, so the result holds only for the same
            // sort and includeWeekends later passed to ConvertParameterToLinq.
            return GetSortKey(Expression.Parameter(typeof(cf_bp_main_instances), "mi"), sort, includeWeekends).Type;
        }

        /// <summary>
        /// The sort key as an Expression&lt;Func&lt;TEntity, TKey&gt;&gt;, TKey being GetSortType's type.
        /// </summary>
        public static Expression ConvertParameterToLinq<TEntity, TKey>(SortParameter sort, bool includeWeekends) where TEntity : cf_bp_main_instances
        {
            var instance = Expression.Parameter(typeof(TEntity), "mi");
            // The same ParameterExpression object has to appear in both the body and the lambda's
            // parameter list; a second Parameter with the same name would be a separate, unbound
            // variable.
            return Expression.Lambda<Func<TEntity, TKey>>(GetSortKey(instance, sort, includeWeekends), instance);
        }

        private static Expression GetSortKey(ParameterExpression instance, SortParameter sort, bool includeWeekends)
        {
            // A regular column wins when both a column and a variables list are set.
            if (sort.RegularColumnId.HasValue)
            {
                return GetRegularColumnKey(instance, sort.RegularColumnId.Value, includeWeekends);
            }
            // An empty AttributesList is not refused here; only a missing one is.
            if (sort.AttributesList == null)
            {
                throw CymeTixExceptionFactory.Current.BadArgument("A sort names neither a column nor variables.");
            }
            // A missing AttributeType is read as Unknown. The variable member follows the type:
            // decimal picks value_decimal, DateTime value_datetime, TimeSpan value_time, and any
            // other type value_string.
            var type = VariableHelper.Current.GetAttributeTypeType(sort.AttributeType ?? AttributeType.Unknown);
            var member = type == typeof(decimal) ? "value_decimal" : type == typeof(DateTime) ? "value_datetime" : type == typeof(TimeSpan) ? "value_time" : "value_string";
            var variable = Expression.Parameter(typeof(formatted_variables), "fv");
            // Builds fv => AttributesList.Contains(fv.attribute_id), with the list embedded in the
            // tree as a constant.
            var ofGroup = Expression.Lambda(Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(int) },
                Expression.Constant(sort.AttributesList), Expression.Property(variable, "attribute_id")), variable);
            var variables = Expression.Call(typeof(Enumerable), "Where", new[] { variable.Type }, Expression.Property(instance, "formatted_variables"), ofGroup);
            // Example: an instance whose variables in the list hold "b" and "a" is sorted by "a".
            return Lowest(variables, variable, Expression.Property(variable, member));
        }

        /// <summary>
        /// Each case returns an expression on the "mi" parameter; the collection cases build their
        /// per-element lambdas on the wi and wd parameters declared first.
        /// </summary>
        private static Expression GetRegularColumnKey(ParameterExpression instance, ReportRegularColumnName column, bool includeWeekends)
        {
            var worker = Expression.Parameter(typeof(cf_bp_worker_instances), "wi");
            var workerSteps = Expression.Property(worker, "cf_bp_steps");
            var workers = Expression.Property(instance, "cf_bp_worker_instances");
            var taskData = Expression.Parameter(typeof(worker_instance_data), "wd");
            var tasks = Expression.Property(Expression.Property(instance, "main_instance_data"), "worker_instance_data");
            switch (column)
            {
                case ReportRegularColumnName.TITLE:
                    return Expression.Property(instance, "title");
                case ReportRegularColumnName.STATUS:
                    return Expression.Property(instance, "status");
                case ReportRegularColumnName.INITIATOR:
                    return Expression.Property(Expression.Property(instance, "cf_user_snapshot"), "displayname");
                case ReportRegularColumnName.START_DATE:
                    return Expression.Property(instance, "start_date");
                case ReportRegularColumnName.END_DATE:
                    return Expression.Property(instance, "end_date");
                case ReportRegularColumnName.LAST_UPDATED:
                    return Expression.Property(instance, "lastacted_date");
                case ReportRegularColumnName.PROCESS_NAME:
                    return Expression.Property(instance, "bp_name");
                case ReportRegularColumnName.BP_ID:
                    return Expression.Property(Expression.Property(instance, "cf_bp_processes"), "bp_id");
                case ReportRegularColumnName.BP_INSTANCE_ID:
                    return Expression.Property(instance, "bp_instance_id");
                case ReportRegularColumnName.INITIATOR_IP_ADDRESS:
                    return Expression.Property(Expression.Property(instance, "main_instance_data"), "initiator_ip_address");
                case ReportRegularColumnName.CYCLE_TIME:
                    // The cycle time is measured in seconds from start_date to end_date; the two
                    // dates are passed in that order to either function.
                    var dates = new Expression[] { Expression.Property(instance, "start_date"), Expression.Property(instance, "end_date") };
                    return includeWeekends
                        ? Expression.Call(typeof(DbFunctions), nameof(DbFunctions.DiffSeconds), null, dates)
                        : Expression.Call(typeof(CustomDbFunctions), nameof(CustomDbFunctions.DiffSecondsSkipExcluded), null, dates);
                case ReportRegularColumnName.STEP_NAME:
                    return Lowest(workers, worker, Expression.Property(workerSteps, "name"));
                case ReportRegularColumnName.STAGE_NAME:
                // A stage and a milestone give the same key: the name of the milestone of the
                // worker's step.
                case ReportRegularColumnName.MilestoneName:
                    return Lowest(workers, worker, Expression.Property(Expression.Property(workerSteps, "cf_bp_milestones"), "name"));
                case ReportRegularColumnName.UPDATE_DATE:
                    return Lowest(workers, worker, Expression.Property(worker, "update_date"));
                case ReportRegularColumnName.TaskStatus:
                    // The worker status is compared as int? rather than as its own type.
                    return Lowest(workers, worker, Expression.Convert(Expression.Property(worker, "status"), typeof(int?)));
                case ReportRegularColumnName.FORM_NAME:
                    return Lowest(tasks, taskData, Expression.Property(taskData, "form_name"));
                case ReportRegularColumnName.APPROVER:
                    return Lowest(tasks, taskData, Expression.Property(taskData, "task_owner_displayname"));
                // Any column not listed here, including one added to ReportRegularColumnName
                // later, throws BadArgument naming that column.
                default:
                    throw CymeTixExceptionFactory.Current.BadArgument("No sorting by the column " + column + ".");
            }
        }

        /// <summary>
        /// The lowest value among the elements.
        /// </summary>
        private static Expression Lowest(Expression elements, ParameterExpression element, Expression value)
        {
            // Builds Enumerable.Min<TElement, TValue>(elements, element => value), so value must
            // be built on the same element parameter. Example: an instance with steps "Review" and
            // "Approve" sorts by "Approve".
            return Expression.Call(typeof(Enumerable), "Min", new[] { element.Type, value.Type }, elements, Expression.Lambda(value, element));
        }
    }
}
