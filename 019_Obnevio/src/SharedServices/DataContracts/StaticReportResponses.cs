/*
 * Data contracts for listing static reports and their results. A response wraps a total count and
 * the report list. Each report carries its metadata and, in details, column definitions, data
 * rows, totals and chart configuration. Lists are List subclasses marked as collection contracts
 * so each item gets a fixed element name, and every contract uses an empty namespace.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;

namespace SharedServices.DataContracts
{
    /// <summary>
    /// totalCount is separate from the list, so it can state a count other than the number of items
    /// returned, or be left null.
    /// </summary>
    [DataContract(Name = "staticReportsResponse", Namespace = "")]
    public class StaticReportInstanceDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? totalCount { get; set; }
        [DataMember(Name = "staticReports")]
        public StaticReportInstanceDCList staticReports { get; set; }
    }

    /// <summary>
    /// Items serialize as staticReport elements inside a staticReports element.
    /// </summary>
    [CollectionDataContract(ItemName = "staticReport", Name = "staticReports", Namespace = "")]
    public class StaticReportInstanceDCList : List<StaticReportInstanceDC>
    {
    }

    [DataContract(Name = "staticReport", Namespace = "")]
    public class StaticReportInstanceDC
    {
        [DataMember(Name = "sr_id")]
        public int sr_id { get; set; }
        [DataMember(Name = "view_id")]
        public int view_id { get; set; }
        [DataMember(Name = "subview_id")]
        public int subview_id { get; set; }
        [DataMember(Name = "isFav")]
        public bool? isFav { get; set; }
        [DataMember(Name = "name")]
        public string name { get; set; }
        [DataMember(Name = "srDefName")]
        public string srDefName { get; set; }
        [DataMember(Name = "processNames")]
        public List<string> processNames { get; set; }
        [DataMember(Name = "type")]
        public ReportType? type { get; set; }
        [DataMember(Name = "chartType")]
        public int? chartType { get; set; }
        [DataMember(Name = "created_by")]
        public string created_by { get; set; }
        /// <summary>
        /// This member is not nullable, so it is always written and holds DateTime.MinValue when
        /// never set.
        /// </summary>
        [DataMember(Name = "created_at")]
        public DateTime created_at { get; set; }
        [DataMember(Name = "status")]
        public StaticReportStatus? status { get; set; }
        [DataMember(Name = "isAdmin")]
        public bool? isAdmin { get; set; }
        [DataMember(Name = "details")]
        public SrInstanceDetailsDC details { get; set; }
    }

    [DataContract(Name = "srInstanceDetailsDC", Namespace = "")]
    public class SrInstanceDetailsDC
    {
        [DataMember(Name = "count")]
        public int? count { get; set; }
        [DataMember(Name = "cols")]
        public StaticReportColumnsDC cols { get; set; }
        [DataMember(Name = "data")]
        public StaticReportRowDCList data { get; set; }
        [DataMember(Name = "total")]
        public List<object> total { get; set; }
        [DataMember(Name = "chart_config")]
        public ChartConfig chart_config { get; set; }
        /// <summary>
        /// Only data is initialized, and cols and total stay null until set. DataContractSerializer
        /// does not run constructors when it deserializes, so data is also null when the input has
        /// no row list.
        /// </summary>
        public SrInstanceDetailsDC()
        {
            data =  new StaticReportRowDCList();
        }
    }

    [CollectionDataContract(ItemName = "staticReportColumn", Name = "staticReportColumns", Namespace = "")]
    public class StaticReportColumnsDC : List<StaticReportColumnDC>
    {
    }

    [DataContract(Name = "staticReportColumn", Namespace = "")]
    public class StaticReportColumnDC
    {
        [DataMember(Name = "groupKeyName")]
        public string groupKeyName { get; set; }
        [DataMember(Name = "name")]
        public string name { get; set; }
        [DataMember(Name = "type")]
        public string type { get; set; }
        /// <summary>
        /// Both members are nullable, so a column may carry neither a regular column name nor an
        /// attribute type.
        /// </summary>
        [DataMember(Name = "rCol")]
        public ReportRegularColumnName? rCol { get; set; }
        [DataMember(Name = "attrType")]
        public AttributeType? attrType { get; set; }
        [DataMember(Name = "collectionName")]
        public string collectionName { get; set; }
    }

    [CollectionDataContract(ItemName = "staticReportRow", Name = "staticReportRows", Namespace = "")]
    public class StaticReportRowDCList : List<StaticReportRowDC>
    {
    }

    [DataContract(Name = "staticReportRow", Namespace = "")]
    public class StaticReportRowDC
    {
        [DataMember(Name = "rowData")]
        public List<Object> rowData { get; set; }
        /// <summary>
        /// This public field has no DataMember, so it is not serialized and exists only on rows
        /// held in memory.
        /// </summary>
        public bool isFooter;
        /// <summary>
        /// The parameter defaults to an ordinary row, and rowData starts empty, but rows read by
        /// the serializer skip this constructor.
        /// </summary>
        public StaticReportRowDC(bool isFooter = false)
        {
            rowData = new List<object>();
            this.isFooter = isFooter;
        }
    }
}
