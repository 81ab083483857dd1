/*
 * Carries instance-report data between service and client: security principals for a viewer list,
 * per-instance metric rows with their column descriptions, a paged instance-metrics response,
 * grouped aggregation results with their headers, and an OAuth consumer record. Responses nest
 * typed List subclasses whose CollectionDataContract attributes fix the element names of the
 * collections and their entries. Contracts with Namespace = "" live in the empty XML namespace and
 * the others in the serializer's default namespace, so one XML document can mix both.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// The wire names are short codes unlike the property names, so clients reading a viewer list
    /// must use dn, tp and vl as keys.
    /// </summary>
    [DataContract(Namespace = "", Name = "sec")]
    public class SecurityDC
    {
        [DataMember(Name = "dn")]
        public string DisplayName { get; set; }

        [DataMember(Name = "tp")]
        public string Type { get; set; }

        [DataMember(Name = "vl")]
        public string Sid { get; set; }
    }

    /// <summary>
    /// With no ItemName set, each entry takes its item type's contract name, so entries serialize
    /// as sec elements under users.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "users")]
    public class SecurityDCList : List<SecurityDC> { }

    [DataContract(Namespace = "", Name = "viewerList")]
    public class SecurityDCListResponse
    {
        [DataMember(Name = "viewers")]
        public SecurityDCList ViewerList { get; set; }
    }

    [DataContract(Name = "instanceMetric")]
    public class InstanceMetricDC
    {
        /// <summary>
        /// Nullable ids and counts stay null when the payload omits them, unlike the bool members
        /// below, which fall back to false.
        /// </summary>
        [DataMember(Name = "instanceId")]
        public int? InstanceID { get; set; }

        /// <summary>
        /// The start date travels as a plain string, so its format is whatever the producer wrote
        /// and nothing here parses it.
        /// </summary>
        [DataMember(Name = "instanceStartDate")]
        public string InstanceStartDate { get; set; }
        
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "processName")]
        public string ProcessName { get; set; }

        [DataMember(Name = "bpId")]
        public int? BpId { get; set; }

        /// <summary>
        /// Each suspended member is a sequence of integer ids, and a null sequence and an empty one
        /// serialize differently.
        /// </summary>
        [DataMember(Name = "suspendedServiceTasks")]
        public IEnumerable<int> SuspendedServiceTasks { get; set; }

        [DataMember(Name = "suspendedSignalEvents")]
        public IEnumerable<int> SuspendedSignalEvents { get; set; }

        [DataMember(Name = "suspendedErrorEvents")]
        public IEnumerable<int> SuspendedErrorEvents { get; set; }

        [DataMember(Name = "suspendedSubProcesses")]
        public IEnumerable<int> SuspendedSubProcesses { get; set; }

        [DataMember(Name = "suspendedGateway")]
        public IEnumerable<int> SuspendedGateway { get; set; }

        [DataMember(Name = "suspendedTasksCount")]
        public int? SuspendedTasksCount { get; set; }
        
        /// <summary>
        /// A nullable enum, so an instance with no status set serializes as null rather than as the
        /// enum's zero member.
        /// </summary>
        [DataMember(Name = "status")]
        public RoutingMainInstanceStatus? Status { get; set; }

        [DataMember(Name = "maxStepSize")]
        public int? MaxStepSize { get; set; }

        /// <summary>
        /// A string-to-int map, written as a list of key/value pairs in XML and as a JSON object,
        /// so each key appears once.
        /// </summary>
        [DataMember(Name = "maxVarElementSize")]
        public Dictionary<string, int> MaxVarElementSize { get; set; }

        /// <summary>
        /// Row values are typed as object, so their runtime types decide how each one serializes,
        /// and any non-primitive type must be a known type for DataContractSerializer to read it
        /// back.
        /// </summary>
        [DataMember(Name = "rowData")]
        public List<object> RowData { get; set; }

        [DataMember(Name = "hasError")]
        public bool hasError { get; set; }

        [DataMember(Name = "isArchived")]
        public bool IsArchived { get; set; }
    }

    [CollectionDataContract(Name = "instanceMetrics", ItemName = "instanceMetric")]
    public class InstanceMetricDCList : List<InstanceMetricDC> { }

    [DataContract(Name = "metricColumn")]
    public class MetricColumnDC
    {
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "attributeType")]
        public string AttributeType { get; set; }

        [DataMember(Name = "type")]
        public string PrimitiveType { get; set; }

        [DataMember(Name = "dataType")]
        public string DataType { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "collectionName")]
        public string CollectionName { get; set; }

        [DataMember(Name = "parentId")]
        public int? ParentId { get; set; }
    }

    [CollectionDataContract(Name = "metricColumns", ItemName = "metricColumn")]
    public class MetricColumnDCList : List<MetricColumnDC> { }

    [DataContract(Namespace = "", Name = "instanceMetricsResponse")]
    public class InstanceMetricDCListResponse
    {
        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }

        [DataMember(Name = "pageTitle")]
        public string PageTitle { get; set; }

        [DataMember(Name = "instanceMetrics")]
        public InstanceMetricDCList InstanceMetricDCList { get; set; }

        [DataMember(Name = "metricColumns")]
        public MetricColumnDCList MetricColumns { get; set; }

        [DataMember(Name = "isAdmin")]
        public bool IsAdmin { get; set; }

        [DataMember(Name = "canDeleteInstances")]
        public bool CanDeleteInstances { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Two different enum types describe access here: accessType holds a
        /// FormsBusinessProcessRole, while reportAccessType holds an AccessType value.
        /// </summary>
        [DataMember(Name = "accessType")]
        public FormsBusinessProcessRole AccessType { get; set; }

        [DataMember(Name = "reportAccessType")]
        public AccessType ReportAccessType { get; set; }
    }

    /// <summary>
    /// Holds a list of aggregation results, one separate result under totalAggregationResults, and
    /// the header list; TotalGroups and GroupByKeyType are non-nullable and read as 0 when absent.
    /// </summary>
    [DataContract(Namespace = "", Name = "instancesAggregationResultDCResponse")]
    public class InstancesAggregationResultDCResponse
    {
        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }

        [DataMember(Name = "groupByKey")]
        public string GroupByKey { get; set; }

        [DataMember(Name = "groupByKeyType")]
        public int GroupByKeyType { get; set; }

        [DataMember(Name = "dataType")]
        public string DataType { get; set; }

        [DataMember(Name = "totalGroups")]
        public int TotalGroups { get; set; }

        [DataMember(Name = "groupKeyName")]
        public string GroupKeyName { get; set; }

        [DataMember(Name = "aggregationResults")]
        public AggregationResultDCList AggregationResults { get; set; }

        [DataMember(Name = "totalAggregationResults")]
        public AggregationResultDC TotalAggregationResults { get; set; }

        [DataMember(Name = "aggregationHeaderList")]
        public AggregationHeaderDCList AggregationHeaders { get; set; }

        [DataMember(Name = "accessType")]
        public AccessType AccessType { get; set; }
    }

    [DataContract(Namespace = "", Name = "aggregationHeader")]
    public class AggregationHeaderDC
    {
        [DataMember(Name = "aggregationKey")]
        public string AggregationKey { get; set; }

        [DataMember(Name = "dataType")]
        public string DataType { get; set; }

        [DataMember(Name = "attributeId")]
        public int? AttributeId { get; set; }

        [DataMember(Name = "attributesGroupId")]
        public System.Guid? AttributesGroupId { get; set; }

        /// <summary>
        /// A nullable enum from CommonUtils.DataFilter, so a header with no method set serializes
        /// as null.
        /// </summary>
        [DataMember(Name = "aggregationMethod")]
        public CommonUtils.DataFilter.AggregationType? AggregationMethod { get; set; }

        [DataMember(Name = "aggregationDisplayName")]
        public string AggregationDisplayName { get; set; }

        [DataMember(Name = "attributesList")]
        public List<int> AttributesList { get; set; }
    }

    /// <summary>
    /// With no ItemName, entries serialize under the item contract name aggregationHeader.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "aggregationHeaderList")]
    public class AggregationHeaderDCList : List<AggregationHeaderDC> { }

    [DataContract(Namespace = "", Name = "aggregationResultDC")]
    public class AggregationResultDC
    {
        [DataMember(Name = "result")]
        public List<object> Result { get; set; }

        /// <summary>
        /// A public field without DataMember on a DataContract type, so contract serializers leave
        /// it out of the output and clients never receive it.
        /// </summary>
        public bool isFooter;

        [DataMember(Name = "groupByKey")]
        public string GroupByKey { get; set; }

        [DataMember(Name = "groupByKeyName")]
        public string GroupByKeyName { get; set; }

    }

    /// <summary>
    /// Entries take the item contract name aggregationResultDC because no ItemName is given.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "aggregationResultDCList")]
    public class AggregationResultDCList : List<AggregationResultDC> { }

    [DataContract(Name = "oAuth")]
    public class OAuthDC
    {
        /// <summary>
        /// EmitDefaultValue = true keeps the member in the output even when null. DefaultValue only
        /// records "__NA" as metadata for serializers that consult it; it does not set the
        /// property, which starts as null.
        /// </summary>
        [DataMember(Name = "consumerId", EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue("__NA")]
        public string ConsumerId { get; set; }

        [DataMember(Name = "consumerKey", EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue("__NA")]
        public string ConsumerKey { get; set; }

        [DataMember(Name = "isActive")]
        public bool? IsActive { get; set; }

        [DataMember(Name = "id")]
        public int? ID { get; set; }

        [DataMember(Name = "consumerName", EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue("__NA")]
        public string ConsumerName { get; set; }

        [DataMember(Name = "consumerType")]
        public ConsumerType? ConsumerType { get; set; }

        [DataMember(Name = "contactEmail", EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue("__NA")]
        public string ContactEmail { get; set; }
    }
}
