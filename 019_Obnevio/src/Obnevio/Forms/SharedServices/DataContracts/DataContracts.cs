/*
 * Declares the data shapes exchanged by the forms services. They are property bags marked for
 * DataContractSerializer, and a few carry Newtonsoft JsonProperty hints where JSON output must
 * keep default values. Collection types subclass List<T> so CollectionDataContract can fix the
 * wrapper and item element names, and each ...Response type pairs such a list with a nullable
 * TotalCount. Apart from a few constructors that fill fields, the types hold no logic: callers
 * build an instance, set properties and hand it to a serializer, and nothing here validates or
 * links values. On a [DataContract] type only [DataMember] properties travel, and without an Order
 * the XML serializer writes them alphabetically by contract name, so changing a Name can also
 * change element order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.EntityModels;
using Newtonsoft;
using Newtonsoft.Json;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// Namespace = "" keeps the XML elements unqualified, and ItemName writes each entry as a
    /// &lt;formula&gt; element inside &lt;formulas&gt; rather than under the item type's own
    /// contract name.
    /// </summary>
    [CollectionDataContract(Name = "formulas", Namespace = "", ItemName = "formula")]
    public class FormulaDCList : List<FormulaDC>
    {
    }


    [CollectionDataContract(Name = "nonExecutables", Namespace = "", ItemName = "nonExecutable")]
    public class NonExecutableDCList : List<NonExecutableDC>
    {
    }

    /// <summary>
    /// TotalCount is nullable so a response can omit the total (null), which is distinct from
    /// reporting zero matching items.
    /// </summary>
    [DataContract(Name = "nonExecutableResponse", Namespace = "")]
    public class NonExecutableDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }
        [DataMember(Name = "nonExecutables")]
        public NonExecutableDCList NonExecutableDCList { set; get; }
    }

    /// <summary>
    /// DefinitionJson and StyleJson hold JSON as plain strings, so they travel as escaped text and
    /// whoever reads them must parse them separately.
    /// </summary>
    [DataContract(Name = "nonExecutable", Namespace = "")]
    public class NonExecutableDC
    {
        [DataMember(Name = "objectId")]
        public int ObjectId { set; get; }
        [DataMember(Name = "processId")]
        public int ProcessId { set; get; }
        [DataMember(Name = "definitionJson")]
        public string DefinitionJson { set; get; }
        [DataMember(Name = "styleJson")]
        public string StyleJson { set; get; }
        /// <summary>
        /// Leaves every member at its default (0 or null); properties are filled by the caller or
        /// the deserializer afterwards.
        /// </summary>
        public NonExecutableDC()
        {
        }
    }


    #region submission item

    [DataContract(Name = "submissionItem", Namespace = "")]
    public class SubmissionItemDC
    {
        [DataMember(Name = "attributeId")]
        public int AttributeId { get; set; }
        [DataMember(Name = "subvalue")]
        public string SubValue { get; set; }
        /// <summary>
        /// Nullable so an item can carry no repeat index at all, which stays distinct from index 0.
        /// </summary>
        [DataMember(Name = "repeatId")]
        public int? RepeatId { get; set; }
        [DataMember(Name = "fieldType")]
        public string FieldType { get; set; }
        [DataMember(Name = "ipAddress")]
        public string IPAddress { get; set; }
    }

    [CollectionDataContract(Name = "formsubmissionItems", Namespace = "", ItemName = "submissionItem")]
    public class SubmissionItemDCList : List<SubmissionItemDC>
    {
    }



    #endregion

    #region submission variables
    /// <summary>
    /// Bundles one submission: the item list, identifiers for the form, bp and process, the action
    /// and comment, and the full FormDC. FormId is a string, while BpId and ProcessId are ints, so
    /// an absent BpId or ProcessId deserializes as 0 rather than null.
    /// </summary>
    [DataContract(Name = "submissionVariables", Namespace = "")]
    public class SubmissionVariablesDC
    {
        [DataMember(Name = "submissions")]
        public SubmissionItemDCList Submissions { set; get; }
        [DataMember(Name = "formId")]
        public string FormId { set; get; }
        [DataMember(Name = "bpId")]
        public int BpId { get; set; }
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }
        /// <summary>
        /// The property keeps its lowercase name; the wire name comes from the attribute, so
        /// renaming the C# property alone leaves the serialized "resumeId" unchanged.
        /// </summary>
        [DataMember(Name = "resumeId")]
        public string resumeId { set; get; }
        [DataMember(Name = "action")]
        public string Action { set; get; }
        [DataMember(Name = "comment")]
        public string Comment { set; get; }
        [DataMember(Name = "uniqueId")]
        public string UniqueId { set; get; }
        [DataMember(Name = "formDC")]
        public FormDC FormDC { set; get; }
    }
    #endregion

    #region SwimmingLane

    /// <summary>
    /// The item name equals the collection name, so in XML each lane is a &lt;swimmingLanes&gt;
    /// element nested inside the &lt;swimmingLanes&gt; wrapper.
    /// </summary>
    [CollectionDataContract(Name = "swimmingLanes", Namespace = "", ItemName = "swimmingLanes")]
    public class SwimmingLaneDCList : List<SwimmingLaneDC>
    {
    }

    [DataContract(Name = "swimmingLaneResponse", Namespace = "")]
    public class SwimmingLaneDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }
        [DataMember(Name = "swimmingLanes")]
        public SwimmingLaneDCList SwimmingLaneDCList { set; get; }
    }

    [DataContract(Name = "swimmingLane", Namespace = "")]
    public class SwimmingLaneDC
    {
        [DataMember(Name = "id")]
        public int Id { set; get; }
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }
        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }
        /// <summary>
        /// DefaultValue does not assign anything, and a new instance still has a null Name.
        /// Newtonsoft reads the attribute: under DefaultValueHandling.Ignore a Name equal to "__NA"
        /// is left out of the JSON, and under Populate a missing name is filled with "__NA".
        /// DataContractSerializer ignores the attribute.
        /// </summary>
        [DataMember(Name = "name")]
        [System.ComponentModel.DefaultValue("__NA")]
        public String Name { set; get; }
        [DataMember(Name = "bgColor")]
        public string BgColor { set; get; }
        [DataMember(Name = "sOrder")]
        public int SOrder { set; get; }
        [DataMember(Name = "endsAt")]
        public int EndsAt { set; get; }
    }
    #endregion

    #region Payment

    /// <summary>
    /// PaymentGateway and Currency are nullable enums, so a history entry can be written with
    /// neither set. TransactionStatus is a raw short holding whatever code the gateway returned,
    /// not an enum.
    /// </summary>
    [DataContract(Name = "paymentHistory", Namespace = "")]
    public class PaymentHistoryDC
    {
        /// <summary>
        /// Payment gateway used
        /// </summary>
        [DataMember(Name = "paymentGateway")]
        public PaymentGateway? PaymentGateway { get; set; }

        /// <summary>
        /// Transaction Id returned by the gateway
        /// </summary>
        [DataMember(Name = "transactionId")]
        public string TransactionId { get; set; }

        /// <summary>
        /// Transaction Status returned by the gateway
        /// </summary>
        [DataMember(Name = "transactionStatus")]
        public short TransactionStatus { get; set; }

        /// <summary>
        /// Currency in which the amount is specified
        /// </summary>
        [DataMember(Name = "currency")]
        public PaymentCurrency? Currency { get; set; }

        /// <summary>
        /// Amount that was charged
        /// </summary>
        [DataMember(Name = "price")]
        public decimal Price { get; set; }

        /// <summary>
        /// MerchantId configured on the gateway
        /// </summary>
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// PaymentGateway Name for client use
        /// </summary>
        [DataMember(Name = "paymentGatewayName")]
        public string PaymentGatewayName { get; set; }
    }
    #endregion
    #region Payment

    /// <summary>
    /// Contract named "BPData" with capital letters, unlike the camel-case names around it; XML
    /// readers must match that case exactly.
    /// </summary>
    [DataContract(Name = "BPData", Namespace = "")]
    public class BPDataDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
    }
    #endregion
    #region Payment

    [DataContract(Name = "paymentGateway", Namespace = "")]
    public class PaymentGatewayDC
    {
        /// <summary>
        /// Payment gateway ID
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Name of the gateway
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Non-nullable, so an input that omits isSandbox deserializes as false.
        /// </summary>
        [DataMember(Name = "isSandbox")]
        public bool IsSandbox { get; set; }

        /// <summary>
        /// Currency is a plain int here, while PaymentHistoryDC uses the nullable PaymentCurrency
        /// enum, so moving a value between the two needs an explicit cast.
        /// </summary>
        [DataMember(Name = "currency")]
        public int Currency { get; set; }

        [DataMember(Name = "gatewayType")]
        public short GatewayType { get; set; }

        /// <summary>
        /// Newtonsoft writes each Tuple as an object with Item1 and Item2 properties, because Tuple
        /// has no other public members. A null list is written as null, not as an empty array.
        /// </summary>
        [DataMember(Name = "stepTuples")]
        public List<Tuple<string, string>> StepTuples { get; set; }
    }
    #endregion

    #region Request and Response
    /// <summary>
    /// The last three members set EmitDefaultValue = true, so they appear even when false or 0;
    /// Timeout gets the same behaviour by leaving the flag at its DataMember default.
    /// </summary>
    [DataContract(Name = "remainingtimeout", Namespace = "")]
    public class RemainingTimeoutTimeDC
    {
        /// <summary>
        /// Timout time
        /// </summary>
        [DataMember(Name = "timeout")]
        public int Timeout { set; get; }

        /// <summary>
        /// Is Cient still connected when sending the request
        /// </summary>
        [DataMember(EmitDefaultValue = true, Name = "stillConnected")]
        public bool StillConnected { set; get; }

        /// <summary>
        /// Remaing time left
        /// </summary>
        [DataMember(EmitDefaultValue = true, Name = "remainingTime")]
        public int RemainingTime { get; set; }

        /// <summary>
        /// whether auto save draft
        /// </summary>
        [DataMember(EmitDefaultValue = true, Name = "autoSaveDraft")]
        public bool AutoSaveDraft { get; set; }
    }
    #endregion

    /// <summary>
    /// Each purge category pairs a Boolean switch with a nullable day count, and nothing here ties
    /// them together, so readers must handle a switch that is on while its days are null. This
    /// contract omits Namespace = "", so the serializer gives it the default namespace derived from
    /// the CLR namespace instead of unqualified elements.
    /// </summary>
    [DataContract(Name = "retentionPolicy")]
    public class RetentionPolicyDC
    {
        #region instance data
        /// <summary>
        /// Whether the data retention is enabled
        /// </summary>
        [DataMember(Name = "instanceDataRetentionEnabled")]
        public Boolean InstanceDataRetentionEnabled { set; get; }

        /// <summary>
        /// Days before which the instance data have to be purged
        /// </summary>
        [DataMember(Name = "instanceDataRetentionDays")]
        public Int32? InstanceDataRetentionDays { set; get; }
        #endregion

        #region instance stats
        /// <summary>
        /// Whether the stats retention is enabled
        /// </summary>
        [DataMember(Name = "instanceStatsRetentionEnabled")]
        public Boolean InstanceStatsRetentionEnabled { set; get; }

        /// <summary>
        /// Days before which the stats have to be purged
        /// </summary>
        [DataMember(Name = "instanceStatsRetentionDays")]
        public Int32? InstanceStatsRetentionDays { set; get; }
        #endregion

        #region File retention
        /// <summary>
        /// Whether file retention is enabled or not
        /// </summary>
        [DataMember(Name = "fileRetentionEnabled")]
        public Boolean FileRetentionEnabled { set; get; }

        /// <summary>
        /// Days after which the data are purged from the database
        /// </summary>
        [DataMember(Name = "fileRetentionDays")]
        public Int32? FileRetentionDays { set; get; }
        #endregion

        #region Files not associated with any record
        /// <summary>
        /// Enable the retention of files that are not associated with any record
        /// </summary>
        [DataMember(Name = "unreferencedFileRetentionEnabled")]
        public Boolean UnreferencedFileRetentionEnabled { set; get; }

        /// <summary>
        /// Days after which the data are purged from the database
        /// </summary>
        [DataMember(Name = "unreferencedFileRetentionDays")]
        public Int32? UnreferencedFileRetentionDays { set; get; }
        #endregion

        #region anonymous drafts
        /// <summary>
        /// Enables the retention of anonymous drafts
        /// </summary>
        [DataMember(Name = "anonymousDraftsRetentionEnabled")]
        public Boolean AnonymousDraftsRetentionEnabled { set; get; }

        /// <summary>
        /// Days after which the anonymous drafts are purged
        /// </summary>
        [DataMember(Name = "anonymousDraftsRetentionDays")]
        public Int32? AnonymousDraftsRetentionDays { set; get; }
        #endregion
        #region authenticated drafts
        /// <summary>
        /// Enables the retention of authenticated drafts
        /// </summary>
        [DataMember(Name = "authenticatedDraftsRetentionEnabled")]
        public Boolean AuthenticatedDraftsRetentionEnabled { set; get; }

        /// <summary>
        /// Days after which the authenticated drafts are purged
        /// </summary>
        [DataMember(Name = "authenticatedDraftsRetentionDays")]
        public Int32? AuthenticatedDraftsRetentionDays { set; get; }
        #endregion

        #region compliance
        /// <summary>
        /// Locks the instance data
        /// </summary>
        [DataMember(Name = "lockInstanceData")]
        public Boolean LockInstanceData { set; get; }

        /// <summary>
        /// Locks the instance stats
        /// </summary>
        [DataMember(Name = "lockInstanceStats")]
        public Boolean LockInstanceStats { set; get; }

        /// <summary>
        /// Locks the file uploads
        /// </summary>
        [DataMember(Name = "lockFileUploads")]
        public Boolean LockFileUploads { set; get; }
        #endregion

        #region clearing time
        /// <summary>
        /// Start Time
        /// </summary>
        [DataMember(Name = "clearingTime")]
        public String ClearingTime { set; get; }

        /// <summary>
        /// End Time
        /// </summary>
        [DataMember(Name = "endTime")]
        public String EndTime { set; get; }

        /// <summary>
        /// Toggle for end time
        /// </summary>
        [DataMember(Name = "endTimeEnabled")]
        public Boolean EndTimeEnabled { set; get; }
        #endregion
    }
    #region PredictionOptions
    /// <summary>
    /// Two independent non-nullable switches; both read as false when the input omits them. Like
    /// RetentionPolicyDC, this contract uses the default namespace.
    /// </summary>
    [DataContract(Name = "predictionOptions")]
    public class PredictionOptionsDC
    {
        [DataMember(Name = "enablePredictions")]
        public Boolean EnablePredictions { set; get; }

        [DataMember(Name = "excludeWeekends")]
        public Boolean ExcludeWeekends { set; get; }
    }
    #endregion
    #region Team Member

    /// <summary>
    /// Shares the contract name "account" with TeamMemberAccountDC. In XML only the namespace
    /// separates them: this one has the default namespace and that one has none. TotalCount is a
    /// non-nullable int, unlike the nullable counts on the ...Response types.
    /// </summary>
    [DataContract(Name = "account")]
    public class GroupInfoDC
    {
        [DataMember(Name = "id")]
        public int ID { get; set; }

        /// <summary>
        /// A string, not a DateTime, so its format is whatever the producer writes and consumers
        /// must parse it themselves.
        /// </summary>
        [DataMember(Name = "lastSyncTime")]
        public string LastSyncTime { get; set; }

        /// <summary>
        /// Holds full AccountDC entries, not the smaller TeamMemberAccountDC used by the response
        /// below.
        /// </summary>
        [DataMember(Name = "members")]
        public List<AccountDC> AccountDCList { get; set; }

        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }
    }

    [DataContract(Name = "account", Namespace = "")]
    public class TeamMemberAccountDC
    {
        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// UserType is a nullable enum, GroupType free text and AccountType a raw byte, so the
        /// three account classifications have different shapes on the wire.
        /// </summary>
        [DataMember(Name = "userType")]
        public UserType? UserType { get; set; }

        [DataMember(Name = "groupType")]
        public string GroupType { get; set; }

        [DataMember(Name = "accountType")]
        public byte AccountType { get; set; }

        [DataMember(Name = "isActivated")]
        public bool IsActivated { get; set; }
    }

    [DataContract(Name = "memberAccountResponse", Namespace = "")]
    public class TeamMemberAccountDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }

        /// <summary>
        /// A plain List&lt;TeamMemberAccountDC&gt; rather than a CollectionDataContract subclass,
        /// so in XML each item is written under its own contract name "account".
        /// </summary>
        [DataMember(Name = "accounts")]
        public List<TeamMemberAccountDC> AccountDCList { set; get; }
    }
    #endregion

    #region Volume

    [DataContract(Name = "volume", Namespace = "")]
    public class VolumeDC
    {
        /// <summary>
        /// Include makes Newtonsoft write Id even when it is 0, overriding serializer settings that
        /// drop default values, so a volume with Id 0 still shows "id": 0 instead of losing the
        /// key.
        /// </summary>
        [DataMember(Name = "id")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int Id { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "description")]
        public string Description { get; set; }
        /// <summary>
        /// A long, so totals beyond Int32.MaxValue bytes fit; FileNumber and BpCount stay ints.
        /// </summary>
        [DataMember(Name = "fileSize")]
        public long FileSize { get; set; }
        [DataMember(Name = "fileNumber")]
        public int FileNumber { get; set; }
        [DataMember(Name = "bpCount")]
        public int BpCount { get; set; }
        /// <summary>
        /// While this public parameterless constructor exists, Newtonsoft uses it and then sets
        /// properties. With only the three-argument constructor left, Newtonsoft would call that
        /// one instead, matching JSON keys to parameter names.
        /// </summary>
        public VolumeDC() { }
        /// <summary>
        /// Sets only identity and text. FileSize, FileNumber and BpCount stay 0: for example, new
        /// VolumeDC(3, "A", null) serializes fileSize, fileNumber and bpCount as 0.
        /// </summary>
        public VolumeDC(int id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }
    }

    /// <summary>
    /// As with swimming lanes, item and collection share the name "volumeList", so XML nests
    /// &lt;volumeList&gt; elements inside a &lt;volumeList&gt; wrapper.
    /// </summary>
    [CollectionDataContract(Name = "volumeList", Namespace = "", ItemName = "volumeList")]
    public class VolumeDCList : List<VolumeDC>
    {
    }

    [DataContract(Name = "volumeListResponse", Namespace = "")]
    public class VolumeDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }

        /// <summary>
        /// Named VolumeList, while the other responses name the property after the list type.
        /// </summary>
        [DataMember(Name = "volumeList")]
        public VolumeDCList VolumeList { set; get; }
    }

    /// <summary>
    /// Include on IsGroup and IsActivated keeps false values in the JSON, so a client always
    /// receives both flags even when a setting would otherwise drop defaults.
    /// </summary>
    [DataContract(Name = "dataSourceSecurity", Namespace = "")]
    public class DataSourceSecurityDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        /// <summary>
        /// The identifier is a string, while Id is an int; both are sent.
        /// </summary>
        [DataMember(Name = "sid")]
        public string Sid { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "rdName")]
        public string RDName { get; set; }
        [DataMember(Name = "isGroup")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsGroup { get; set; }
        [DataMember(Name = "isActivated")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsActivated { get; set; }
    }

    [CollectionDataContract(Name = "dataSourceSecurityList", Namespace = "", ItemName = "dataSourceSecurityList")]
    public class DataSourceSecurityDCList : List<DataSourceSecurityDC>
    {
    }

    /// <summary>
    /// Same members and attributes as DataSourceSecurityDC but a separate class with its own
    /// contract name. The two share no base type, so a member added to one is not added to the
    /// other.
    /// </summary>
    [DataContract(Name = "volumeSecurity", Namespace = "")]
    public class VolumeSecurityDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "sid")]
        public string Sid { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "rdName")]
        public string RDName { get; set; }
        [DataMember(Name = "isGroup")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsGroup { get; set; }
        [DataMember(Name = "isActivated")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsActivated { get; set; }
    }

    /// <summary>
    /// Item and collection share the name "volumeSecurityList", so XML repeats that element name at
    /// both levels.
    /// </summary>
    [CollectionDataContract(Name = "volumeSecurityList", Namespace = "", ItemName = "volumeSecurityList")]
    public class VolumeSecurityDCList : List<VolumeSecurityDC>
    {
    }


    [DataContract(Name = "workflow", Namespace = "")]
    public class WorkflowDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Has no CollectionDataContract, so the XML wrapper and item names come from the serializer's
    /// defaults, with each item written under WorkflowDC's contract name "workflow".
    /// </summary>
    public class WorkflowDCList : List<WorkflowDC>
    {
    }

    /// <summary>
    /// Not marked as a data contract, so serialized names follow the C# property names unless the
    /// serializer is configured otherwise.
    /// </summary>
    public class VariableRelatedFormsListResponse
    {
        public List<VariableRelatedForms> FormList { get; set; }

        /// <summary>
        /// Starts with an empty list so code can call FormList.Add without a null check; by
        /// default, Newtonsoft deserializes into this existing list rather than replacing it.
        /// </summary>
        public VariableRelatedFormsListResponse()
        {
            this.FormList = new List<VariableRelatedForms>();
        }
    }


    public class VariableRelatedForms
    {
        public string VariableName { get; set; }
        public int VariableId { get; set; }
        public List<VariableFormDetails> FormDetails { get; set; }
        /// <summary>
        /// Neither reference member is null on a new instance (VariableName is "" and FormDetails
        /// is empty), and VariableId starts at 0.
        /// </summary>
        public VariableRelatedForms()
        {
            this.VariableName = "";
            this.FormDetails = new List<VariableFormDetails>();
        }
    }

    public class VariableFormDetails
    {
        public string FormName { get; set; }
        public bool HasLookupRule { get; set; }
        public bool HasFieldRule { get; set; }
    }

    public class MetricsAuthorizationsDC
    {
        /// <summary>
        /// Each AccessType member is a non-nullable enum, so a value missing from the input reads
        /// as the enum's 0 member.
        /// </summary>
        [DataMember(Name = "performanceDashboardAccess")]
        public AccessType PerformanceDashboardAccess { get; set; }

        [DataMember(Name = "reportingAccess")]
        public AccessType ReportingAccess { get; set; }

        [DataMember(Name = "reportingSummaryAccess")]
        public AccessType ReportingSummaryAccess { get; set; }

        [DataMember(Name = "insightsReportsAccess")]
        public AccessType InsightsReportsAcess { get; set; }

        [DataMember(Name = "isAdmin")]
        public bool isAdmin { set; get; }
    }

    /// <summary>
    /// AttributeId is a string here, while SubmissionItemDC uses an int. Values is a flat list and
    /// ListTypeValues a list of lists, both typed as object so any value fits; Newtonsoft reads
    /// such elements back as primitives or as JObject/JArray, so consumers must convert them.
    /// </summary>
    [DataContract(Name = "variableValue")]
    public class VariableValuesDC
    {
        [DataMember(Name = "attributeId")]
        public string AttributeId { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "attributeType")]
        public string AttributeType { get; set; }

        [DataMember(Name = "values")]
        public List<Object> Values { set; get; }

        [DataMember(Name = "listTypeValues")]
        public List<List<Object>> ListTypeValues { set; get; }

        [DataMember(Name = "valueTypeFlag")]
        public int ValueTypeFlag { set; get; }
    }

    /// <summary>
    /// Without Namespace = "", this list uses the default namespace in XML, while the response that
    /// wraps it is unqualified.
    /// </summary>
    [CollectionDataContract(Name = "variableValues", ItemName = "variableValue")]
    public class VariableValuesDCList : List<VariableValuesDC>
    {
    }

    /// <summary>
    /// Declares the list before the count, but with no Order set the XML serializer still writes
    /// members alphabetically: variableValuesList first, then totalCount.
    /// </summary>
    [DataContract(Name = "variableValuesResponse", Namespace = "")]
    public class VariableValuesDCListResponse
    {
        [DataMember(Name = "variableValuesList")]
        public VariableValuesDCList VariableValuesList { set; get; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }

    }

    #endregion

    #region Landings

    /// <summary>
    /// BpListJson carries a JSON list as a string, so it travels escaped and needs its own parse;
    /// Type is a raw int with no enum behind it.
    /// </summary>
    [DataContract(Name = "landing", Namespace = "")]
    public class LandingDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "friendlyName")]
        public string FriendlyName { get; set; }
        [DataMember(Name = "bpListJson")]
        public string BpListJson { get; set; }
        [DataMember(Name = "type")]
        public int Type { get; set; }
    }

    [CollectionDataContract(Name = "landingList", Namespace = "", ItemName = "landing")]
    public class LandingDCList : List<LandingDC>
    {
    }

    /// <summary>
    /// Contract "landingResponse" wraps LandingDCList, whose items appear as &lt;landing&gt;
    /// elements inside &lt;landingList&gt;.
    /// </summary>
    [DataContract(Name = "landingResponse", Namespace = "")]
    public class LandingDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { set; get; }

        [DataMember(Name = "landingList")]
        public LandingDCList LandingList { set; get; }
    }

    #endregion

    #region Volume Info

    /// <summary>
    /// The contract name "volumeInfo" differs from the class name. Every member sets both
    /// EmitDefaultValue = true and Include, so XML and JSON both keep zeros: a record with Type at
    /// its 0 value, VolumeId 0 and AttachmentsCount 0 still shows all three.
    /// </summary>
    [DataContract(Name = "volumeInfo", Namespace = "")]
    public class AttachmentStorageInfoDC
    {
        /// <summary>
        /// Newtonsoft writes this enum as its number unless a string enum converter is configured.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public AttachmentStorageType Type { get; set; }
        [DataMember(Name = "volumeId", EmitDefaultValue = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int VolumeId { get; set; }

        [DataMember(Name = "attachmentsCount", EmitDefaultValue = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int AttachmentsCount { get; set; }
    }
    #endregion
}
