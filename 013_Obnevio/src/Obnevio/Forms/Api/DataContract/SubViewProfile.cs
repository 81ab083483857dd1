/*
 * Converts a saved report sub-view between the web API data contract and its Entity Framework
 * records, in both directions. The Convert methods read the Report* record lists set by the caller
 * and build API parameter lists. Attribute-based entries whose group has no attributes are
 * skipped. The Update methods go the other way: they rebuild each Report* list from API parameters
 * and stamp SubViewId on every record. Columns, sorts, aggregations and groupings only link to an
 * attribute group record when ReportAttributesGroups is already set, so
 * UpdateReportAttributesGroups runs before them. A private name set, kept across calls, makes
 * suggested attribute-group names unique ignoring case, and DeleteDataInDb removes a sub-view and
 * commits.
 */
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// This namespace defines data contract for classes used by the Web API.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "analysis disabled")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:DoNotDirectlyExposeCollections", Justification = "analysis disabled")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification = "analysis disabled")]
    [DataContract(Name = "subView", Namespace = "")]
    public class SubViewProfile : BaseModel
    {
        /// <summary>
        /// Defines the report ID that the sub-view belongs to
        /// </summary>
        [DataMember(Order = 0, Name = "viewid")]
        public int ViewId { get; set; }

        /// <summary>
        /// Defines the sub-View ID
        /// </summary>
        [DataMember(Order = 1, Name = "subViewId")]
        public int SubViewId { get; set; }

        /// <summary>
        /// Defines the action element's style in user's default language serialized to a JSON string
        /// </summary>
        [DataMember(Order = 2, Name = "styleJson")]
        public string StyleJson { get; set; }

        /// <summary>
        /// Gets or sets the sub-view's data filter
        /// </summary>
        [DataMember(Order = 3, Name = "filter")]
        public CommonUtils.DataFilter.DataFilter Filter { get; set; }

        /// <summary>
        /// Gets or sets the sub-view's report type. 
        /// </summary>
        [DataMember(Order = 4, Name = "reportType")]
        public ReportType ReportType { get; set; }

        /// <summary>
        /// Gets or sets the columns of the sub-view report data
        /// </summary>
        [DataMember(Order = 5, Name = "columns")]
        public List<ColumnParameter> Columns { get; set;}

        /// <summary>
        /// Gets or sets data sorting parameters to be applied to the sub-view report data query
        /// </summary>
        [DataMember(Order = 6, Name = "sorts")]
        public List<SortParameter> Sorts { get; set; }

        /// <summary>
        /// Gets or sets data aggregation parameters to be applied to the sub-view report data query
        /// </summary>
        [DataMember(Order = 7, Name = "aggregations")]
        public List<DataAggregationParameter> Aggregations { get; set; }

        /// <summary>
        /// Gets or sets data grouping parameters to be applied to the sub-view report data query
        /// </summary>
        [DataMember(Order = 8, Name = "groupBy")]
        public List<DataGroupingParameter> GroupBy { get; set; }

        /// <summary>
        /// Gets or sets the charts configuration for the sub-view report data
        /// </summary>
      [DataMember(Order = 9, Name = "charts")]
        public List<ChartConfig> Charts { get; set; }

        /// <summary>
        /// Gets or sets the column lists for the sub-view report data
        /// </summary>
        [DataMember(Order = 10, Name = "attributesGroups")]
        public List<AttributesGroupParameter> AttributesGroups { get; set; }

        /// <summary>
        /// Gets or sets if the sub-view report data groups by year
        /// </summary>
        [DataMember(Order = 11, Name = "alsoByYear")]
        public bool AlsoByYear { get; set; }

        /// <summary>
        /// Database record lists that the Convert methods read and the Update methods replace. They
        /// carry no DataMember attribute, so the data contract serializer leaves them out of the
        /// web API payload.
        /// </summary>
        public List<report_columns> ReportColumns { get; set; }

        public List<report_sorting> ReportSortings { get; set; }

        public List<report_aggregations> ReportAggregations { get; set; }

        public List<report_grouping_keys> ReportGroupings { get; set; }

        public List<cf_bp_chart_config> ReportCharts { get; set; }

        public List<attributes_grouping_key> ReportAttributesGroups { get; set; }

        public report_subview ReportSubView { get; set; }

        /// <summary>
        /// Lower-cased attribute-group names already handed out. Several methods create it lazily,
        /// but only SetSuggestedAttributesGroupingName adds to it, so suggestions stay unique
        /// across successive calls on the same instance.
        /// </summary>
        private HashSet<String> AttrGrpKeyNameSet { get; set; }


        public SubViewProfile()
        {
            // Only Columns starts as an empty list; the other contract lists stay null until
            // something assigns them.
            this.Columns = new List<ColumnParameter>();
        }

        /// <summary>
        /// Builds one column parameter per report column record, in record order, and returns an
        /// empty list when ReportColumns is null. The data type name comes from the regular column
        /// when one is set, otherwise from the attribute group's type, and stays unset when neither
        /// exists.
        /// </summary>
        public List<ColumnParameter> ConvertColumnParameters()
        {
            var list = new List<ColumnParameter>();

            if (ReportColumns != null)
            {
                foreach (var reportColumn in ReportColumns)
                {
                    var columnParam = new ColumnParameter();
                    columnParam.RegularColumnId = reportColumn.regular_column_id;
                    columnParam.DisplayName = reportColumn.display_name;
                    columnParam.AttributesGroupingId = reportColumn.attributes_grouping_key_guid;
                    columnParam.Rank = reportColumn.rank;
                    // AttributeType is filled only when the column's group record is loaded; the
                    // data type choice below falls back to it.
                    if (reportColumn.attributes_grouping_key != null)
                    {
                        columnParam.AttributeType = reportColumn.attributes_grouping_key.GetAttributeType();
                    }

                    if (reportColumn.regular_column_id.HasValue)
                    {
                        columnParam.DataType = VariableHelper.Current.GetReportRegularColumnType(reportColumn.regular_column_id.Value).Name;
                    }
                    else if (columnParam.AttributeType.HasValue)
                    {
                        columnParam.DataType = VariableHelper.Current.GetAttributeTypeType(columnParam.AttributeType.Value).Name;
                    }
                    list.Add(columnParam);
                }
            }

            return list;
        }

        /// <summary>
        /// Builds sort parameters from ReportSortings. A sort with no regular column is
        /// attribute-based: its attribute ids come from the group's map rows, and the whole sort is
        /// dropped when that list is empty. Only groups with a subview_id pass their name on.
        /// </summary>
        public List<SortParameter> ConvertSortParameters()
        {
            var list = new List<SortParameter>();
            if (ReportSortings != null)
            {
                foreach (var sorting in ReportSortings)
                {
                    var sortParam = new SortParameter();
                    sortParam.RegularColumnId = sorting.regular_column_id;
                    sortParam.AttributesGroupingId = sorting.attributes_grouping_key_guid;
                    sortParam.Direction = sorting.direction;
                    sortParam.Priority = sorting.priority;
                    if (!sorting.regular_column_id.HasValue)
                    {
                        sortParam.AttributesList = sorting.attributes_grouping_key.attributes_grouping_map.Select(m => m.attribute_id).ToList();
                        if (!sortParam.AttributesList.Any())
                        {
                            // continue bypasses list.Add, so an empty attribute group removes this
                            // sort from the result instead of adding a half-filled parameter.
                            continue;
                        }
                        if (sorting.attributes_grouping_key.subview_id.HasValue)
                        {
                            sortParam.AttributesGroupingName = sorting.attributes_grouping_key.attributes_grouping_name;
                        }
                        sortParam.AttributeType = sorting.attributes_grouping_key.GetAttributeType();
                    }
                    list.Add(sortParam);
                }
            }
            return list;
        }

        /// <summary>
        /// Converts each chart record through ChartConfig.ConvertDbModelToDC, keeping order. Unlike
        /// the other Convert methods, it takes its records as an argument rather than reading
        /// ReportCharts. Null input yields an empty list.
        /// </summary>
        public List<ChartConfig> ConvertCharts(List<cf_bp_chart_config> reportCharts)
        {
            var list = new List<ChartConfig>();

            if (reportCharts != null)
            {
                foreach (var chartConfig in reportCharts)
                {
                    var chartConfigDTO = new ChartConfig();
                    chartConfigDTO = ChartConfig.ConvertDbModelToDC(chartConfig);
                    list.Add(chartConfigDTO);
                }
            }

            return list;
        }

        /// <summary>
        /// Works like ConvertSortParameters, but for aggregations. An aggregation is treated as
        /// attribute-based whenever its group record is loaded, and it is dropped when that group's
        /// map is empty. The display name and operation are copied for every kept entry.
        /// </summary>
        public List<DataAggregationParameter> ConvertAggregationParameters()
        {
            var list = new List<DataAggregationParameter>();
            if (ReportAggregations != null)
            {
                foreach (var aggregate in ReportAggregations)
                {
                    var aggregationParam = new DataAggregationParameter();
                    aggregationParam.AttributesGroupingId = aggregate.attributes_grouping_key_guid;
                    // Casting the stored int to the nullable enum keeps null as null. Any stored
                    // number passes through, because a C# enum cast does not check that a matching
                    // member exists.
                    aggregationParam.AggregationColumnID = (ReportRegularColumnName?)(aggregate.aggregation_column_id);
                    if (aggregate.attributes_grouping_key != null)
                    {
                        aggregationParam.AttributesList = aggregate.attributes_grouping_key.attributes_grouping_map.Select(m => m.attribute_id).ToList();
                        if (!aggregationParam.AttributesList.Any())
                        {
                            continue;
                        }
                        if (aggregate.attributes_grouping_key.subview_id.HasValue)
                        {
                            aggregationParam.AttributesGroupingName = aggregate.attributes_grouping_key.attributes_grouping_name;
                        }
                        else
                        {
                            // When the group has no subview_id, no group name is passed on. The
                            // first attribute id becomes AttributeId, while AttributesList still
                            // holds all of them.
                            aggregationParam.AttributeId = aggregationParam.AttributesList.FirstOrDefault();
                        }
                        aggregationParam.AttributeType = aggregate.attributes_grouping_key.GetAttributeType();
                    }
                    aggregationParam.DisplayName = aggregate.display_name;
                    // aggregate_type holds the int value of AggregationType;
                    // UpdateReportAggregations writes it with the reverse cast.
                    aggregationParam.Operation = (AggregationType)aggregate.aggregate_type;
                    list.Add(aggregationParam);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds grouping parameters, skipping attribute groups with an empty map as the other
        /// Convert methods do. A group without subview_id takes its first attribute as AttributeId,
        /// and the dataset attribute name of its first map row as its name. That name requires the
        /// row's cf_bp_dataset to be loaded.
        /// </summary>
        public List<DataGroupingParameter> ConvertGroupingParameters()
        {
            var list = new List<DataGroupingParameter>();

            if (ReportGroupings != null)
            {
                foreach (var grouping in ReportGroupings)
                {
                    var groupingParam = new DataGroupingParameter();
                    groupingParam.AttributesGroupingId = grouping.attributes_grouping_key_guid;
                    if (grouping.attributes_grouping_key != null)
                    {
                        groupingParam.AttributesList = grouping.attributes_grouping_key.attributes_grouping_map.Select(m => m.attribute_id).ToList();
                        if (!groupingParam.AttributesList.Any())
                        {
                            continue;
                        }
                        if (grouping.attributes_grouping_key.subview_id.HasValue)
                        {
                            groupingParam.AttributesGroupingName = grouping.attributes_grouping_key.attributes_grouping_name;
                        }
                        else
                        {
                            groupingParam.AttributeId = groupingParam.AttributesList.FirstOrDefault();
                            groupingParam.AttributesGroupingName = grouping.attributes_grouping_key.attributes_grouping_map.FirstOrDefault().cf_bp_dataset.attribute_name;
                        }
                        groupingParam.AttributeType = grouping.attributes_grouping_key.GetAttributeType();
                    }
                    groupingParam.AlsoByYear = grouping.also_by_year;
                    // Also sets the profile-level AlsoByYear, so it ends up equal to the last
                    // grouping's flag. It stays unchanged when there are no groupings.
                    AlsoByYear = grouping.also_by_year;
                    // Reads the first modifier row. UpdateReportGrouping writes exactly one per
                    // grouping, holding the ComplexDataType as an int.
                    groupingParam.DataType = (ComplexDataType)grouping.report_grouping_modifiers.FirstOrDefault().modifier;
                    groupingParam.GroupByColumnID = (ReportRegularColumnName?)(grouping.groupby_column_id);
                    list.Add(groupingParam);
                }
            }

            return list;
        }

        /// <summary>
        /// Converts attribute-group records into parameters, then sorts them by name.
        /// String.Compare is culture-sensitive and orders a null name before any other.
        /// </summary>
        public List<AttributesGroupParameter> ConvertAttributesGroupingParameters()
        {
            var list = new List<AttributesGroupParameter>();

            if (ReportAttributesGroups != null)
            {
                foreach (var attrGrpKey in ReportAttributesGroups)
                {
                    var attrGrpParam = new AttributesGroupParameter();
                    attrGrpParam.AttributesGroupingId = attrGrpKey.attributes_grouping_key_guid;
                    attrGrpParam.AttributesGroupName = attrGrpKey.attributes_grouping_name;
                    // A group with no subview_id is reported with SubViewId 0.
                    attrGrpParam.SubViewId = !attrGrpKey.subview_id.HasValue ? 0 : attrGrpKey.subview_id.Value;
                    attrGrpParam.AttributeBPDCList = ConvertAttributeBPDC(attrGrpKey.GetAttributeBPDCList());
                    attrGrpParam.AttributeType = attrGrpKey.GetAttributeType();
                    // Value is read without a check, so every stored group is expected to yield an
                    // attribute type here.
                    attrGrpParam.DataType = VariableHelper.Current.GetAttributeTypeType(attrGrpParam.AttributeType.Value).Name;
                    list.Add(attrGrpParam);
                }
            }

            IComparer<AttributesGroupParameter> comparerDelegate = Comparer<AttributesGroupParameter>.Create((x, y) => String.Compare(x.AttributesGroupName, y.AttributesGroupName));

            // List.Sort is not stable, so groups with equal names may come back in either order.
            list.Sort(comparerDelegate);
            return list;
        }

        /// <summary>
        /// Copies each attribute view row's business-process and attribute fields into a DTO,
        /// keeping input order; null input gives an empty list.
        /// </summary>
        public AttributeBPDCList ConvertAttributeBPDC(List<v_attributes_bp> attributes_bp)
        {
            var list = new AttributeBPDCList();

            if (attributes_bp != null)
            {
                foreach (var attibuteIter in attributes_bp)
                {
                    var attibuteDTO = new AttributeBPDC();
                    attibuteDTO.BpId = attibuteIter.BpId;
                    attibuteDTO.BpName = attibuteIter.BpName;
                    attibuteDTO.AttributeId = attibuteIter.AttributeId;
                    attibuteDTO.AttributeName = attibuteIter.AttributeName;
                    attibuteDTO.AttributeType = attibuteIter.AttributeType;

                    list.Add(attibuteDTO);
                }
            }

            return list;
        }

        /// <summary>
        /// Builds a new, unsaved group record for this sub-view, with one map row per attribute id
        /// in list order. Returns null when the parameter lists no attributes.
        /// </summary>
        public attributes_grouping_key UpdateAttributesGroup(AttributesGroupParameter attributesGroupParam)
        {
            var attrGrpList = attributesGroupParam.GetAttributesList();
            if (attrGrpList != null && attrGrpList.Any())
            {
                var attributesGroupingId = attributesGroupParam.AttributesGroupingId;
                var attrGrpKey = new attributes_grouping_key();
                attrGrpKey.subview_id = SubViewId;
                attrGrpKey.attributes_grouping_name = attributesGroupParam.AttributesGroupName;
                // The GUID is copied unchanged and no new one is generated. MapAttrGrpKey later
                // matches on this value and returns the first group that carries it.
                attrGrpKey.attributes_grouping_key_guid = attributesGroupParam.AttributesGroupingId;
                List<attributes_grouping_map> attrGrpMap = new List<attributes_grouping_map>();
                foreach (var attribute in attrGrpList)
                {
                    var attrGrpMapItem = new attributes_grouping_map();
                    attrGrpMapItem.attribute_id = attribute;
                    attrGrpMap.Add(attrGrpMapItem);
                }
                attrGrpKey.attributes_grouping_map = attrGrpMap;
                return attrGrpKey;
            }
            return null;
        }

        /// <summary>
        /// Replaces ReportAttributesGroups with one entry per parameter, in order, adding each
        /// non-null record that UpdateAttributesGroup returns. The other Update methods resolve their attribute groups
        /// against this list by GUID.
        /// </summary>
        public void UpdateReportAttributesGroups(List<AttributesGroupParameter> attributesGroupList)
        {
            ReportAttributesGroups = new List<attributes_grouping_key>();

            if (AttrGrpKeyNameSet == null)
            {
                AttrGrpKeyNameSet = new HashSet<string>();
            }
            if (attributesGroupList != null)
            {
                foreach (var attributesGroup in attributesGroupList)
                {
                    var attrGrpKey = UpdateAttributesGroup(attributesGroup);
                    if (attrGrpKey != null)
                    {
                        ReportAttributesGroups.Add(attrGrpKey);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ReportColumns from the parameters, in order. A column with a regular column id
        /// is stored as is. Attribute-based columns are handled only when ReportAttributesGroups is
        /// set. Then a column with a missing or Guid.Empty group id is left out, and one whose GUID
        /// matches a group is linked to that group record. A null columnList is not accepted, since
        /// foreach reads it directly.
        /// </summary>
        public void UpdateReportColumns(List<ColumnParameter> columnList)
        {
            ReportColumns = new List<report_columns>();

            if (AttrGrpKeyNameSet == null)
            {
                AttrGrpKeyNameSet = new HashSet<string>();
            }
            foreach (var col in columnList)
            {
                var colItem = new report_columns();
                colItem.subview_id = SubViewId;
                colItem.regular_column_id = col.RegularColumnId;
                colItem.display_name = col.DisplayName;
                colItem.rank = col.Rank;
                colItem.attributes_grouping_key_guid = col.AttributesGroupingId;

                // The group lookup runs only for attribute-based columns, and only once
                // ReportAttributesGroups exists.
                if (!col.RegularColumnId.HasValue && ReportAttributesGroups != null)
                {
                    // Attribute columns without a usable group GUID are not saved at all.
                    if (!col.AttributesGroupingId.HasValue) { continue; }
                    if (col.AttributesGroupingId.Value == Guid.Empty) continue;
                    // Links the column to the same group object held in ReportAttributesGroups, so
                    // both belong to one object graph in the entity context.
                    colItem.attributes_grouping_key = MapAttrGrpKey(col.AttributesGroupingId.Value);
                    if (colItem.attributes_grouping_key == null)
                    {
                        if (!col.AttributesGroupingId.HasValue)
                        {
                            throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UpdateReportGroupColumnFailed);
                        }

                        // No group in this sub-view matched, so the record refers to the group by
                        // its GUID alone.
                        colItem.attributes_grouping_key_guid = col.AttributesGroupingId;
                    }
                }
                ReportColumns.Add(colItem);
            }
        }

        /// <summary>
        /// Rebuilds ReportSortings the same way as UpdateReportColumns, but never skips an entry.
        /// For a sort with no regular column, AttributesGroupingId must have a value whenever
        /// ReportAttributesGroups is set. A null sortList leaves an empty list.
        /// </summary>
        public void UpdateReportSortings(List<SortParameter> sortList)
        {
            ReportSortings = new List<report_sorting>();
            if (AttrGrpKeyNameSet == null)
            {
                AttrGrpKeyNameSet = new HashSet<string>();
            }
            if (sortList != null)
            {
                foreach (var sort in sortList)
                {
                    var sortItem = new report_sorting();
                    sortItem.subview_id = SubViewId;
                    sortItem.regular_column_id = sort.RegularColumnId;
                    sortItem.direction = sort.Direction;
                    sortItem.priority = sort.Priority;
                    sortItem.attributes_grouping_key_guid = sort.AttributesGroupingId;

                    // Attribute-based sorts are linked to their group record only after the
                    // attribute groups have been built.
                    if (!sort.RegularColumnId.HasValue && ReportAttributesGroups != null)
                    {
                        sortItem.attributes_grouping_key = sort.AttributesGroupingId.HasValue ? MapAttrGrpKey(sort.AttributesGroupingId.Value) : null;
                        if (sortItem.attributes_grouping_key == null)
                        {
                            if (!sort.AttributesGroupingId.HasValue)
                            {
                                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UpdateReportGroupColumnFailed);
                            }

                            sortItem.attributes_grouping_key_guid = sort.AttributesGroupingId;
                        }
                    }
                    ReportSortings.Add(sortItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds ReportAggregations: the Operation enum is stored as its int, and the display
        /// name is copied. An entry with no column id is linked to its attribute group by GUID when
        /// ReportAttributesGroups is set; otherwise it keeps only the GUID.
        /// </summary>
        public void UpdateReportAggregations(List<DataAggregationParameter> aggregations)
        {
            ReportAggregations = new List<report_aggregations>();

            if (aggregations != null)
            {
                foreach (var aggregate in aggregations)
                {
                    var aggregateItem = new report_aggregations();
                    aggregateItem.subview_id = SubViewId;
                    aggregateItem.aggregate_type = (int)aggregate.Operation;
                    aggregateItem.display_name = aggregate.DisplayName;
                    // Example: AggregationColumnID null stores null; a set value stores the enum's
                    // underlying int.
                    aggregateItem.aggregation_column_id = aggregate.AggregationColumnID == null ? (int?)null : (int)aggregate.AggregationColumnID;
                    aggregateItem.attributes_grouping_key_guid = aggregate.AttributesGroupingId;
                    if (!aggregate.AggregationColumnID.HasValue && ReportAttributesGroups != null)
                    {
                        aggregateItem.attributes_grouping_key = aggregate.AttributesGroupingId.HasValue ? MapAttrGrpKey(aggregate.AttributesGroupingId.Value) : null;
                        if (aggregateItem.attributes_grouping_key == null)
                        {
                            if (!aggregate.AttributesGroupingId.HasValue)
                            {
                                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UpdateReportGroupColumnFailed);
                            }

                            aggregateItem.attributes_grouping_key_guid = aggregate.AttributesGroupingId;
                        }
                    }
                    ReportAggregations.Add(aggregateItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds ReportGroupings. Each grouping stores its own AlsoByYear OR the alsoByYear
        /// argument, so the argument can switch the flag on for every grouping but never off.
        /// Attribute-based groupings are linked to their group as in the other Update methods.
        /// </summary>
        public void UpdateReportGrouping(List<DataGroupingParameter> groupings, bool alsoByYear = false)
        {
            ReportGroupings = new List<report_grouping_keys>();

            if (groupings != null)
            {
                foreach (var group in groupings)
                {
                    var groupItem = new report_grouping_keys();
                    groupItem.subview_id = SubViewId;
                    // Example: group false with argument true stores true; group true stores true
                    // whatever the argument.
                    groupItem.also_by_year = group.AlsoByYear ? group.AlsoByYear : alsoByYear;
                    groupItem.groupby_column_id = group.GroupByColumnID == null ? (int?)null : (int)group.GroupByColumnID;
                    groupItem.attributes_grouping_key_guid = group.AttributesGroupingId;

                    if (!group.GroupByColumnID.HasValue && ReportAttributesGroups != null)
                    {
                        groupItem.attributes_grouping_key = group.AttributesGroupingId.HasValue ? MapAttrGrpKey(group.AttributesGroupingId.Value) : null;
                        if (groupItem.attributes_grouping_key == null)
                        {
                            if (!group.AttributesGroupingId.HasValue)
                            {
                                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UpdateReportGroupColumnFailed);
                            }

                            groupItem.attributes_grouping_key_guid = group.AttributesGroupingId;
                        }
                    }

                    // Every grouping gets exactly one modifier row holding its DataType as an int;
                    // ConvertGroupingParameters reads it back from the first modifier.
                    var modifierList = new List<report_grouping_modifiers>();
                    var modifier = new report_grouping_modifiers();
                    modifier.modifier = (int)group.DataType;
                    modifierList.Add(modifier);
                    groupItem.report_grouping_modifiers = modifierList;
                    ReportGroupings.Add(groupItem);
                }
            }
        }

        /// <summary>
        /// Returns the first group in ReportAttributesGroups whose GUID equals agiGuid, or null
        /// when none matches. The list must not be null, which every caller checks before calling.
        /// </summary>
        public attributes_grouping_key MapAttrGrpKey(Guid agiGuid)
        {
            var mapItem = ReportAttributesGroups.Where(g => g.attributes_grouping_key_guid == agiGuid).FirstOrDefault();
            return mapItem;
        }

        /// <summary>
        /// Renames each parameter in place to a name not yet in AttrGrpKeyNameSet, and records the
        /// lower-cased result. Names in one list, or across later calls on this instance, therefore
        /// never match ignoring case. Example: "Cost", "cost", "Cost" become "Cost", "cost_1",
        /// "Cost_2". Returns the same list object.
        /// </summary>
        public List<AttributesGroupParameter> SetSuggestedAttributesGroupingName(List<AttributesGroupParameter> attributesGroupList)
        {
            if (AttrGrpKeyNameSet == null)
            {
                AttrGrpKeyNameSet = new HashSet<string>();
            }
            if (attributesGroupList != null)
            {
                for (int i = 0; i < attributesGroupList.Count(); i++)
                {
                    var suggestedName = GetSuggestNameFromNameSet(attributesGroupList[i].AttributesGroupName, AttrGrpKeyNameSet);
                    // An empty suggestion is neither assigned nor recorded in the set.
                    if (!String.IsNullOrEmpty(suggestedName))
                    {
                        attributesGroupList[i].AttributesGroupName = suggestedName;
                        AttrGrpKeyNameSet.Add(suggestedName.ToLower());
                    }
                }
            }
            return attributesGroupList;
        }

        /// <summary>
        /// Replaces Charts with the given configs after stamping this sub-view's id on each. The
        /// same objects are added to the new list and also changed in the caller's list. A null
        /// argument is not accepted.
        /// </summary>
        public void UpdateReportCharts(List<ChartConfig> charts)
        {
            Charts = new List<ChartConfig>();

            foreach (var chartConfig in charts)
            {
                chartConfig.SubViewId = SubViewId;
                Charts.Add(chartConfig);
            }
        }

        /// <summary>
        /// In such a set, is there an existing string that matches the given string case-insensitively?
        /// If so, increment an integer counter: the more times you get a match, the bigger your integer.
        /// Create a new string by appending "_xx" to the given string, where "xx" is the counter.
        /// Make sure this new string will be 100 or fewer characters long.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="nameSet"></param>
        /// <returns></returns>
        public string GetSuggestNameFromNameSet(string name, HashSet<string> nameSet)
        {
            // The set holds lower-cased names, so lower-casing the candidate makes the lookup
            // case-insensitive.
            bool isNameExisted = nameSet.Contains(name.ToLower());
            if (!isNameExisted)
            {
                return name;
            }

            string newName = name;
            int newNameIndex = 1;

            // Tries suffixes 1, 2, 3 and so on, always on the original name rather than the last
            // candidate, until one is free. Example: with "report" and "report_1" taken, "Report"
            // yields "Report_2".
            do
            {
                newName = GetNameSuggestion(name, newNameIndex++);
                isNameExisted = nameSet.Contains(newName.ToLower());
            }
            while (isNameExisted);

            return newName;
        }

        /// <summary>
        /// Appends "_" and the index, trimming the base name so the result is at most 100
        /// characters. Example: a 100-character name with index 7 gives 98 characters of the name
        /// plus "_7", exactly 100.
        /// </summary>
        private static string GetNameSuggestion(string name, int index)
        {
            int maxNameLength = 100;

            // Invariant culture keeps the suffix digits the same whatever the server's locale.
            string indexString = index.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int maxAllowedLength = maxNameLength - indexString.Length - 1; // take underscore into account.

            string result = name + "_" + indexString;

            // Trimming applies only when the name plus suffix is too long and the suffix still
            // leaves room for at least one character of the name.
            if (maxAllowedLength > 0 && result.Length > maxNameLength)
            {
                result = name.Substring(0, maxAllowedLength) + "_" + indexString;
            }

            if (result.Length > maxNameLength)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ExceedMaxLength);
            }

            return result;
        }


        /// <summary>
        /// Deletes the sub-view through report_subview.DeleteSubViewProfile and commits right away,
        /// so the deletion is not left pending in the context for a later save.
        /// </summary>
        public static void DeleteDataInDb(IEntityContext appContext, int subViewId)
        {
            report_subview.DeleteSubViewProfile(appContext, subViewId);
            appContext.Commit(0);
        }
    }
}
