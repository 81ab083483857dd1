/*
 * Builds the export of process instance rows for one view, turning each row's metric data into
 * named columns of text. The constructor loads the view profile, checks that a partial export
 * comes from a dynamic report, and builds the sort list and requested column list from the export
 * parameters. GetExportColumnList is the only place that assigns _ResultColumns, so it must run
 * before GetColumnValues; GetMetricData uses an entry's position in that list as the index into
 * each row's RowData. GetRowData fetches rows a page at a time through DrilldownServices. For
 * Dropdown, Checkboxes and MultipleChoice attributes with IncludeChoices set, extra list columns
 * hold a "1" or "0" per choice and keep a running total on the shared column objects.
 */
using Forms.Persistence.EntityFramework;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.Service;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Supplies the column definitions, paged rows and per-cell values for instance exports through
    /// the overrides of ExportSpecifications.
    /// </summary>
    public sealed class InstancesExportSpecifications : ExportSpecifications<InstanceMetricDC>
    {
        #region Member
        /// <summary>
        /// Loaded in the constructor; its first sub view supplies the default shown columns and the
        /// attribute types used for sorting.
        /// </summary>
        private ViewProfile _ViewProfile;
        /// <summary>
        /// Metric columns returned by the drilldown service; GetMetricData uses a column's position
        /// here as the index into a row's RowData list.
        /// </summary>
        private List<MetricColumnDC> _ResultColumns;
        /// <summary>
        /// After the constructor this always holds two entries, the primary sort followed by the
        /// secondary sort.
        /// </summary>
        private List<SortParameter> _SortList = new List<SortParameter>();
        /// <summary>
        /// Requested columns parsed from the Columns parameter; an empty list means no override,
        /// and GetShownColumns then falls back to the view profile.
        /// </summary>
        private List<ColumnParameter> _ColumnParameters;
        #endregion Member

        #region Constructor
        public InstancesExportSpecifications(ServiceContext appContext, CommonUtils.SharedDataContract.ReportingExportParameters para, CommonUtils.ObnevioIdentity currentUser) :
            base(appContext, para, currentUser)
        {
            _ViewProfile = new ViewProfile();
            // Must be loaded before the sort list is built, because ConvertToSortParameter reads
            // attribute types from this profile's first sub view.
            _ViewProfile.GetDataFromDbIncludeDefault(_AppContext, _Parameter.SID, _Parameter.BpId, _Parameter.ViewId, null, true);
            if (para.ExportMode != CommonUtils.SharedDataContract.ExportModeType.All && _ViewProfile.SubViews.FirstOrDefault().ReportType != ReportType.Dynamic)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.EXCEPTION_EXPORT_TEMPLATE_NOT_DYNAMIC);
            }

            // Blank sort strings become end_date descending, so both entries are added even when
            // no sort was given.
            _SortList.Add(ConvertToSortParameter(_Parameter.SortBy));
            _SortList.Add(ConvertToSortParameter(_Parameter.ThenSortBy));

            _ColumnParameters = ConvertToColumnParameter(_Parameter.Columns);
        }
        #endregion Constructor

        #region Override
        /// <summary>
        /// Every fixed key is always present; a metric missing from _ResultColumns becomes "" or a
        /// one-element array holding "". Multi-valued fields such as step names keep one entry per
        /// value.
        /// </summary>
        protected override ReadOnlyDictionary<string, string[]> GetColumnValues(InstanceMetricDC item, DataFormat format)
        {
            var title = GetMetricData(item, "title")?.ToString() ?? "";
            var status = GetMetricData(item, "main_status");
            var initiator = GetMetricData(item, "initiator")?.ToString() ?? "";
            var initiatorIp = GetMetricData(item, "initiator_ip_address")?.ToString() ?? "";
            var startDate = GetMetricData(item, "start_date")?.ToString() ?? "";
            var endDate = GetMetricData(item, "end_date")?.ToString() ?? "";
            var stepNames = ParseMetricArray(item, "step_name");
            var updateDates = ParseMetricArray(item, "update_date");
            var lastupdate = GetMetricData(item, "last_updated")?.ToString() ?? "";
            var formNames = ParseMetricArray(item, "form_name");
            var approvers = ParseMetricArray(item, "approver_list");
            var stageNames = ParseMetricArray(item, "stage_name");
            // Kept as an object so it can be unboxed to double for FormatDurationValue only when
            // present.
            var cycle_time = GetMetricData(item, "cycle_time");
            var endStepNames = ParseMetricArray(item, "end_step_name");

            // Keys compare ignoring case, so lookups by column name match whatever casing the
            // caller uses.
            Dictionary<string, string[]> colsDic = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase)
            {
                { "process_name", new string[] { item.ProcessName } },
                { "bp_instance_id", new string[]{ item.InstanceID.ToString() } },
                { "title", new string[]{ title } },
                { "main_status", new string[] { status==null? "" :  ((RoutingMainInstanceStatus)status).AsDisplayString() } },
                { "initiator", new string[]{ initiator } },
                { "initiator_ip_address", new string[] { initiatorIp } },
                { "start_date", ExportFormattingHelper.FormatDateTimeValues(new string[]{startDate}, format, _UseShortTime) },
                { "end_date", ExportFormattingHelper.FormatDateTimeValues(new string[]{ endDate}, format, _UseShortTime) },
                { "step_name", stepNames },
                { "update_date", ExportFormattingHelper.FormatDateTimeValues(updateDates, format, _UseShortTime) },
                { "last_updated", ExportFormattingHelper.FormatDateTimeValues(new string[]{lastupdate}, format, _UseShortTime) },
                { "form_name", formNames },
                { "approver_list", approvers },
                { "stage_name", stageNames },
                { "cycle_time", new string[]{ cycle_time != null? ExportFormattingHelper.FormatDurationValue((double)(cycle_time)) : "" } },
                { "end_step_name", endStepNames },
            };

            // Variable columns are added after the fixed ones; Dictionary.Add throws
            // ArgumentException if a name is already present.
            GetVariableColumnValues(item, format, colsDic);

            return new ReadOnlyDictionary<string, string[]>(colsDic);
        }

        #region Variable
        /// <summary>
        /// For each attribute column, meaning one with a grouping ID that is not a list column,
        /// adds its parsed values. Then, for each list column of the same group, adds one indicator
        /// per value. The list-column key is DisplayName plus the grouping ID, which matches the
        /// Name that AddListVariableColumns gives it.
        /// </summary>
        private void GetVariableColumnValues(InstanceMetricDC item, DataFormat format, Dictionary<string, string[]> colsDic)
        {
            foreach (var column in _ExportColumns.Where(c => c.AttributesGroupingId != null && c.GetType() != typeof(ListVariableColumn)))
            {
                var result = ParseVariable(item, column, format);
                colsDic.Add(column.Name, result);

                // The attribute type is resolved from its lower-cased description, the same way
                // ParseVariable resolves it.
                var columnType = EnumUtility.GetValueFromDescription<AttributeType>(column.AttributeType.ToLower());

                var others = _ExportColumns.Where
                    (c => c.AttributesGroupingId == column.AttributesGroupingId
                    && c.GetType() == typeof(ListVariableColumn));

                foreach (var otherColumn in others)
                {
                    var otherColumnObj = (ListVariableColumn)otherColumn;
                    var resultList = new List<string>();
                    foreach (var e in result)
                    {
                        var r = GetSingleListResult(e, otherColumnObj, column, columnType);
                        // Count lives on the shared column object, so it sums the "1" results
                        // across every row processed, not just this row.
                        UpdateColumnCount(otherColumn, r);
                        resultList.Add(r);
                    }
                    colsDic.Add(otherColumnObj.DisplayName + otherColumn.AttributesGroupingId.ToString(), resultList.ToArray());
                }
            }
        }

        /// <summary>
        /// Returns "1" or "0" for whether one answer matches one choice column, or "" when the
        /// answer is blank. For the "other" column it returns "1" when any selected value lies
        /// outside the parent column's PossibleValues.
        /// </summary>
        private string GetSingleListResult(string singleResultValue, ListVariableColumn listColObj,
            ExportColumn column, AttributeType columnType)
        {
            if (string.IsNullOrWhiteSpace(singleResultValue))
            {
                return "";
            }

            if (columnType == AttributeType.Dropdown)
            {
                // Dropdown answers are comma separated and matched exactly, with case. For
                // example, "Red,Blue" with Value "Blue" gives "1".
                var resultList = singleResultValue.Split(',');
                if (!listColObj.IsOtherChoice)
                {
                    if (!resultList.Contains(listColObj.Value)) { return "0"; }
                    return "1";
                }
                else
                {
                    // return NOT contain
                    if (!resultList.Except(column.PossibleValues).Any()) { return "0"; }
                    return "1";
                }
            }
            else if (columnType == EntityModels.AttributeType.Checkboxes)
            {
                var resultList = singleResultValue.Split(',');
                if (listColObj.IsOtherChoice)
                {
                    // return NOT contain
                    if (!resultList.Except(column.PossibleValues).Any()) { return "0"; }
                    return "1";
                }
                // Unlike the dropdown branch, checkbox choices are compared ignoring case.
                if (!resultList.Contains(listColObj.Value, StringComparer.InvariantCultureIgnoreCase)) { return "0"; }
                return "1";
            }

            // for single answer questions and multiple choice questions
            if (!singleResultValue.Equals(listColObj.Value, StringComparison.InvariantCultureIgnoreCase)) { return "0"; }
            return "1";
        }

        /// <summary>
        /// A blank answer produces "", which fails TryParse and leaves Count unchanged. The first
        /// parsed value replaces a null Count, and later values add to it.
        /// </summary>
        private void UpdateColumnCount(ExportColumn column, string countStr)
        {
            if (int.TryParse(countStr, out int count))
            {
                if (column.Count == null)
                {
                    column.Count = count;
                    return;
                }
                column.Count = column.Count + count;
            }
        }

        /// <summary>
        /// Reads the metric array under the column's name, which is the grouping ID as text, then
        /// reformats the entries by attribute type. Types not listed pass through unchanged.
        /// </summary>
        private string[] ParseVariable(InstanceMetricDC item, ExportColumn column, DataFormat format)
        {
            var res = ParseMetricArray(item, column.Name);
            var type = EnumUtility.GetValueFromDescription<AttributeType>(column.AttributeType.ToLower());
            switch (type)
            {
                case AttributeType.Dropdown:
                    res = res.Select(r => WebCommonCtrls.StringUtility.GetOnlyChecked(r, false, FormsResource.Properties.Resources.STR_OTHER_BLANK)).ToArray();
                    break;
                case AttributeType.DateTime:
                    // Both date kinds pass true as the last argument rather than _UseShortTime,
                    // unlike the fixed date columns.
                    res = ExportFormattingHelper.FormatDateTimeValues(res, format, true);
                    break;
                case AttributeType.DateTime_NoTime:
                    res = ExportFormattingHelper.FormatDateTimeValues(res, format, true);
                    break;
                case AttributeType.Upload:
                    res = res.Select(r =>
                    {
                        // File names are joined with ", "; when GetFileNames returns null, that
                        // entry becomes null.
                        var filenames = WebCommonCtrls.StringUtility.GetFileNames(r);
                        return filenames != null ? String.Join(", ", filenames) : null;
                    }).ToArray();
                    break;
                case AttributeType.Signature:
                    res = res.Select(r => GetSignature(r)).ToArray();
                    break;
            }

            return res;
        }

        /// <summary>
        /// Exports only a signed marker resource string for non-blank signature data, never the
        /// data itself.
        /// </summary>
        private string GetSignature(string signatureData)
        {
            if (string.IsNullOrWhiteSpace(signatureData)) { return ""; }
            return FormsResource.Properties.Resources.STR_SIGNATURE_SIGNED;
        }

        #endregion Variable

        /// <summary>
        /// Always returns at least one element: a missing metric gives {""}. A collection is mapped
        /// element by element through ParseMetricArrayContents. Any exception while converting
        /// falls back to a single metric.ToString().
        /// </summary>
        private string[] ParseMetricArray(InstanceMetricDC item, string field)
        {
            var metric = GetMetricData(item, field);

            if (metric == null) { return new string[] { "" }; }

            try
            {
                string[] resList;
                // string is also type of IEnumerable
                if (metric is System.Collections.IEnumerable && !(metric is string))
                {
                    // An approver_list that is not a List<object> is flattened into one
                    // comma-joined string instead of one entry per element.
                    if (metric is List<object> || field != "approver_list")
                    {
                        // The cast to IEnumerable<object> throws for collections of value types;
                        // the catch below then returns the ToString of the whole metric.
                        resList = ((IEnumerable<object>)metric).Select(d => ParseMetricArrayContents(d)).ToArray();
                    }
                    else
                    {
                        resList = new string[] { ParseMetricArrayContents(metric) };
                    }
                }
                else if (metric is List<object> && !(((List<object>)metric).First() is string))
                {
                    resList = ((List<object>)metric).Select(d => ParseMetricArrayContents(d)).ToArray();
                }
                else if (metric is List<string>)
                {
                    resList = ((List<string>)metric).ToArray();
                }
                else
                {
                    resList = ((List<object>)metric).Select(d => d.ToString()).ToArray();
                }
                return resList;
            }
            catch
            {
                return new string[] { metric.ToString() };
            }
        }

        /// <summary>
        /// Null gives "", and a nested collection is joined with commas, so {"a","b"} becomes
        /// "a,b". The IEnumerable&lt;String&gt; cast requires string elements.
        /// </summary>
        private string ParseMetricArrayContents(object element)
        {
            if (element == null)
                return "";
            if (element is System.Collections.IEnumerable && !(element is string))
                return string.Join(",", (IEnumerable<String>)element);
            if (element is List<string>)
                return string.Join(",", element);
            return element.ToString();
        }

        /// <summary>
        /// Looks up the field among the result column IDs, ignoring case, and returns the matching
        /// element of RowData, or null if the field is not there. For example, IDs [title,
        /// main_status] and field "MAIN_STATUS" give index 1, so RowData[1] is returned.
        /// </summary>
        private object GetMetricData(InstanceMetricDC item, string field)
        {
            var idx = _ResultColumns.FindIndex(x => String.Equals(x.ID, field, StringComparison.InvariantCultureIgnoreCase));
            if (idx == -1) { return null; }
            return ((List<object>)item.RowData)[idx];
        }

        /// <summary>
        /// Instance exports carry no chart image.
        /// </summary>
        protected override byte[] GetChartSsByteArray()
        {
            return null;
        }

        /// <summary>
        /// Opens and disposes a persistence context only when no transaction is active; inside a
        /// transaction the existing context is used. Throws when the sub view yields no metric
        /// columns.
        /// </summary>
        protected override DataWithCount<InstanceMetricDC> GetRowData(int pageIndex, int pageSize)
        {
            //Instance pull api should not use Entity Context, dispose or not, create new connection to database
            if (!EntityModelHelper.InATransaction)
                _AppContext.InitializePersistenceContext();
            var result = new DrilldownServices(_AppContext, _CurrentUser, "all", "default").Get(_Parameter.BpId, _Parameter.Filter,
                _Parameter.ViewId, _Parameter.SubViewId, _ColumnParameters, _SortList, pageIndex, pageSize, true, "", null, true, false);

            if (!EntityModelHelper.InATransaction)
                _AppContext.Dispose();

            if (!result.MetricColumns.Any())
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.EXCEPTION_EXPORT_SUB_VIEW_NO_COLUMN);
            }
            else
            {
                return new DataWithCount<InstanceMetricDC>(result.InstanceMetricDCList, result.TotalCount.Value);
            }
        }

        /// <summary>
        /// Instance exports have no footer row.
        /// </summary>
        protected override InstanceMetricDC GetFooterRow()
        {
            return null;
        }

        private ReadOnlyCollection<ColumnParameter> GetShownColumns()
        {
            // Use the columns sent from parameters if there is any.
            // Otherwise, get columns shown from the default view profile
            // or, last from the template setting of default monitor columns.
            if (_ColumnParameters != null && _ColumnParameters.Any())
                return new ReadOnlyCollection<ColumnParameter>(_ColumnParameters);

            // Falls back to the default sub view's own columns, ordered by Rank.
            var defaultSVProfile = _ViewProfile.SubViews.FirstOrDefault();
            if (defaultSVProfile.Columns.Any())
                return new ReadOnlyCollection<ColumnParameter>(
                    defaultSVProfile.Columns.OrderBy(c => c.Rank).ToList()
                    );

            return InstanceConstants.DEFAULT_MONITOR_SINGLE_PROCESS_INSTANCE_COLUMNS;
        }

        /// <summary>
        /// Calls the drilldown service only to get its metric columns and stores them in
        /// _ResultColumns. Each shown column is then matched by ID, and shown columns with no
        /// matching metric column are skipped.
        /// </summary>
        protected override ReadOnlyCollection<ExportColumn> GetExportColumnList()
        {
            var columnList = new List<ExportColumn>();
            var shownColumns = GetShownColumns();

            // Unlike GetRowData, this always initializes and disposes the context, whether or not
            // a transaction is active.
            _AppContext.InitializePersistenceContext();
            // Requests a page size of 0; only MetricColumns of the result is used here.
            var result = new DrilldownServices(_AppContext, _CurrentUser, "all", "default").Get(_Parameter.BpId, _Parameter.Filter,
                _Parameter.ViewId, _Parameter.SubViewId, _ColumnParameters, _SortList, 1, 0, true, "", null, true, false);
            _AppContext.Dispose();

            _ResultColumns = result.MetricColumns;

            foreach (var shownColumn in shownColumns)
            {
                // A regular column is named after its enum member and a variable column after its
                // grouping Guid. The match against MetricColumnDC.ID is case sensitive here,
                // unlike in GetMetricData.
                var columnName = shownColumn.RegularColumnId != null ? shownColumn.RegularColumnId.ToString() : shownColumn.AttributesGroupingId.ToString();
                var col = _ResultColumns.Where(c => c.ID == columnName).FirstOrDefault();
                if (col != null)
                {
                    var exportCol = GetExportColumn(columnName, col);

                    columnList.Add(exportCol);

                    if (_Parameter.IncludeChoices)
                    {
                        // The metric column's attribute type text is compared against the
                        // descriptions of the three choice-based types.
                        if (new List<String>{
                        EnumUtility.GetDescriptionFromEnumValue(AttributeType.Dropdown),
                        EnumUtility.GetDescriptionFromEnumValue(AttributeType.Checkboxes),
                        EnumUtility.GetDescriptionFromEnumValue(Obnevio.Forms.EntityModels.AttributeType.MultipleChoice)
                    }.Contains(col.AttributeType))
                        {
                            // Choice columns are inserted right after their parent column, so they
                            // appear next to it in the export.
                            AddListVariableColumns(exportCol, columnList, exportCol.AttributesGroupingId);
                        }
                    }
                }
            }
            return new ReadOnlyCollection<ExportColumn>(columnList);
        }

        /// <summary>
        /// A column name that parses as a Guid marks a variable column, which gets the grouping ID
        /// and attribute type that GetVariableColumnValues filters on. Regular columns keep a null
        /// grouping ID.
        /// </summary>
        private ExportColumn GetExportColumn(string columnName, MetricColumnDC metricColumn)
        {
            ExportColumn exportColumn = new ExportColumn();
            exportColumn.Name = columnName;
            exportColumn.DisplayName = metricColumn.DisplayName;
            // With WithStar set, only the cycle_time header gets the " *" suffix.
            if (_Parameter.WithStar && columnName == "cycle_time") { exportColumn.DisplayName += " *"; }

            if (Guid.TryParse(columnName, out Guid agkId))
            {
                exportColumn.AttributesGroupingId = agkId;
                exportColumn.AttributeType = metricColumn.AttributeType;
            }

            return exportColumn;
        }

        /// <summary>
        /// Adds list columns only when a non-deleted dataset exists for the attribute and the
        /// attribute has a first field. It adds one column per choice key, plus an "other" column
        /// when the field allows other answers.
        /// </summary>
        private void AddListVariableColumns(ExportColumn exportColumn, List<ExportColumn> exportColumnList, Guid? originAttributeId)
        {
            cf_bp_dataset ds = null;
            using (var rep = new global::Forms.Persistence.EntityFramework.Repositories.Variables.DatasetRepository(_AppContext))
            {
                ds = rep.FindAllByAgk(originAttributeId.Value).Where(d => !d.member.is_deleted).FirstOrDefault();
            }

            if (ds == null)
            {
                return;
            }

            var agk = cf_fields.GetFirstFieldOfAttributesGroupingId(_AppContext, (Guid)exportColumn.AttributesGroupingId);

            if (agk == null)
            {
                return;
            }

            var cholices = Field.GetAndProcessFieldChoices(agk);

            // PossibleValues uses a choice's value, or its key when the value is blank; the
            // "other" test in GetSingleListResult checks answers against this list.
            exportColumn.PossibleValues = cholices.Select(c => string.IsNullOrWhiteSpace(c.Value) ? c.Key : c.Value).ToList();

            foreach (var key in cholices.Keys)
            {
                var listColumn = new ListVariableColumn();
                listColumn.AttributesGroupingId = originAttributeId;
                listColumn.DisplayName = exportColumn.DisplayName + "_" + key;
                listColumn.Name = listColumn.DisplayName + originAttributeId.ToString();
                var cv = cholices[key];
                // The same fallback applies here: key "R" with a blank value gives a Value of "R".
                listColumn.Value = string.IsNullOrWhiteSpace(cv) ? key : cv;
                exportColumnList.Add(listColumn);
            }

            if (agk.is_otherallowed == 1)
            {
                var listColumn = new ListVariableColumn();
                listColumn.AttributesGroupingId = originAttributeId;
                // The trailing space keeps this column's name different from a regular choice
                // column whose key equals the other-choice text.
                listColumn.DisplayName = exportColumn.DisplayName + "_" + agk.other_choice + " ";
                listColumn.Name = listColumn.DisplayName + originAttributeId.ToString();
                listColumn.IsOtherChoice = true;
                exportColumnList.Add(listColumn);
            }
        }
        #endregion Override

        #region PrivateHelper
        /// <summary>
        /// Splits a comma list, giving each entry its index as Rank. An entry parsed as a Guid
        /// becomes a grouping ID, otherwise a regular column name (ignoring case); unrecognized
        /// entries are still added, with no ID. For example, "title,&lt;guid&gt;" gives rank 0
        /// title and rank 1 that grouping ID.
        /// </summary>
        private List<ColumnParameter> ConvertToColumnParameter(string columnStr)
        {
            var result = new List<ColumnParameter>();
            if (string.IsNullOrWhiteSpace(columnStr))
            {
                return result;
            }

            var attributesArray = columnStr.Split(',').ToList();
            for (short i = 0; i < attributesArray.Count; i++)
            {
                var colParam = new ColumnParameter() { Rank = i };
                if (Guid.TryParse(attributesArray[i], out Guid id))
                {
                    colParam.AttributesGroupingId = id;
                }
                else
                {
                    if (Enum.TryParse(attributesArray[i], true, out ReportRegularColumnName reportId))
                    {
                        colParam.RegularColumnId = reportId;
                    }
                }
                result.Add(colParam);
            }

            return result;
        }

        /// <summary>
        /// A blank string gives end_date descending. Otherwise "_des" sets descending, and any
        /// other suffix leaves SortParameter's default direction.
        /// </summary>
        private SortParameter ConvertToSortParameter(string sortStr)
        {
            var result = new SortParameter();

            if (string.IsNullOrWhiteSpace(sortStr))
            {
                result.Direction = SortDirection.Desc;
                result.RegularColumnId = ReportRegularColumnName.end_date;
                return result;
            }

            if (sortStr.EndsWith("_des"))
                result.Direction = SortDirection.Desc;

            // Strips the last four characters whenever the length allows, whatever they are;
            // "end_date_asc" becomes "end_date".
            if (sortStr.Length - 4 >= 0)
                sortStr = sortStr.Remove(sortStr.Length - 4);

            // A Guid sort key also needs the attribute type, which is taken from the matching
            // column of the first sub view.
            if (Guid.TryParse(sortStr, out Guid id))
            {
                result.AttributesGroupingId = id;

                // Find AttributeType
                foreach (var col in _ViewProfile.SubViews.FirstOrDefault().Columns)
                {

                    // Get attribute type for sorting
                    if (col.AttributesGroupingId == id)
                    {
                        result.AttributeType = col.AttributeType;
                        break;
                    }
                }
            }
            else if (Enum.TryParse(sortStr, true, out ReportRegularColumnName reportColId))
            {
                result.RegularColumnId = reportColId;
            }
            return result;
        }
        #endregion PrivateHelper
    }
}
