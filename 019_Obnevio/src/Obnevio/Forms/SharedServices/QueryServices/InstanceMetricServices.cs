/*
 * Defines the query service behind instance metric reports. Initialize maps each report column to
 * delegates that read its value from an instance row, or from that row's worker instances or
 * initiator user stub. GetFilterCriteria merges a sub-view's saved filter, a caller's extra filter
 * and a search filter, then converts the result into a LINQ expression plus an optional
 * post-processing step. GetAuthorizationInfo picks one kind of authorization check from the view,
 * its sub-views and the retrieval mode, and checks view access. Initialize must run before any
 * other member, and _ViewProfile and _Filter must be set before authorization is checked.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using Obnevio.Forms.SharedServices.DataContracts;
using System.Data.SqlClient;
using System.Web.Http;
using System.Runtime.Caching;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class InstanceMetricServices : ApiQueryServices
    {
        /// <summary>
        /// Pairs a column id with a delegate over the main instance row, plus an optional second
        /// delegate for nested values. The attribute fields are filled only through the first
        /// constructor's optional arguments.
        /// </summary>
        protected class Column
        {
            public string id { get; private set; }
            public Guid? attributeGroupId { get; private set; }
            public AttributeType? attributeType { get; private set; }
            public List<int> attributeList { get; private set; }
            public Func<BPInstanceView_New, object> bpInstanceViewPath { get; private set; }
            public Func<WorkerInstanceViewForInstanceTable, object> workerInstancePath { get; private set; }
            public Func<UserStubDC, object> userStubPath { get; private set; }

            /// <summary>
            /// This is the only member with a public setter, so a processor can be attached after
            /// the column is built.
            /// </summary>
            public Func<string, List<string>> listVariableProcessor { get; set; }

            /// <summary>
            /// The other two constructors chain here, so they always leave the attribute group,
            /// type and list null.
            /// </summary>
            public Column(string id, Func<BPInstanceView_New, object> bpInstanceViewPath, Guid? attributeGroupId = null,List<int> attributeList = null, AttributeType? attributeType = null)
            {
                this.id = id;
                this.bpInstanceViewPath = bpInstanceViewPath;
                this.attributeGroupId = attributeGroupId;
                this.attributeType = attributeType;
                this.attributeList = attributeList;
            }

            /// <summary>
            /// Use this when the instance delegate returns a worker instance collection such as
            /// work_instances. The second delegate then reads one field per worker row, and its
            /// casts throw InvalidCastException if it is handed any other type.
            /// </summary>
            public Column(string id, Func<BPInstanceView_New, object> bpInstanceViewPath, Func<WorkerInstanceViewForInstanceTable, object> workerInstancePath)
                : this(id, bpInstanceViewPath)
            {
                this.workerInstancePath = workerInstancePath;
            }


            /// <summary>
            /// Use this when the instance value is turned into text through a user stub. For
            /// example, the initiator column reads DisplayName.
            /// </summary>
            public Column(string id, Func<BPInstanceView_New, object> bpInstanceViewPath, Func<UserStubDC, object> userStubPath)
                : this(id, bpInstanceViewPath)
            {
                this.userStubPath = userStubPath;
            }
        }

        /// <summary>
        /// Lazily filled by _FieldSelector and never assigned elsewhere in this class.
        /// </summary>
        protected IFieldsSelector _fieldSelector;
        protected InstanceMetricQueryParameters _InstanceMetricQueryParameters;
        protected InstanceQueryObject _InstanceQueryObject;
        protected Dictionary<ReportRegularColumnName, Column> _columnDict;
        protected CymeTixUser _CurrentUser;
        protected BPInstancesFilter _Filter;
        protected ViewProfile _ViewProfile;
        protected AuthorizationServices _AuthorizationServices;

        /// <summary>
        /// On first access, the query parameters are cast with 'as'. If they do not implement
        /// IFieldsSelector, the result is null, and the cast is retried on every later access.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null && _InstanceMetricQueryParameters != null)
                {
                    _fieldSelector = _InstanceMetricQueryParameters as IFieldsSelector;
                }

                return _fieldSelector;
            }
        }

        /// <summary>
        /// _WebApiContext is assigned before Initialize because Initialize dereferences it for the
        /// current user and for AuthorizationServices. Swapping the two lines would throw a
        /// NullReferenceException.
        /// </summary>
        public InstanceMetricServices(IWebApiContext webApiContext, string instanceMetricFields, string reportingMode = "default")
        {
            _WebApiContext = webApiContext;
            this.Initialize(instanceMetricFields, reportingMode);
        }

        /// <summary>
        /// Initialize reads _WebApiContext, so this overload depends on the base constructor having
        /// set it.
        /// </summary>
        public InstanceMetricServices(IEntityContext appContext, ObnevioIdentity currentUser, string instanceMetricFields, string reportingMode = "default") : base(appContext, currentUser)
        {
            this.Initialize(instanceMetricFields, reportingMode);
        }

        /// <summary>
        /// Because this is public, calling it again replaces the parameters, the authorization
        /// services and the whole column map.
        /// </summary>
        public void Initialize(string instanceMetricFields, string reportingMode)
        {
            _CurrentUser = _WebApiContext.CurrentLogonUserStub;
            _InstanceQueryObject = new InstanceQueryObject();
            _InstanceMetricQueryParameters = new InstanceMetricQueryParameters("all", reportingMode);
            _AuthorizationServices = new AuthorizationServices(_WebApiContext);
            // Scalar columns read straight from the instance row. Form name, step name, update
            // date, approver and stage name go through work_instances, while end step name goes
            // through finished_work_instances. Update date is taken from step_start_date, and
            // stage name from milestone_name.
            _columnDict = new Dictionary<ReportRegularColumnName, Column>
            {
                {
                    ReportRegularColumnName.FORM_NAME,
                    new Column("form_name", workerInstance => workerInstance.work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).form_name)
                },
                {
                    ReportRegularColumnName.INSTANCE_NAME,
                    new Column("title", instance => instance.title)
                },
                {
                    ReportRegularColumnName.STATUS,
                    new Column("main_status", instance => instance.main_status)
                },
                {
                    ReportRegularColumnName.INITIATOR,
                    new Column("initiator", instance => instance.initiator, user => ((UserStubDC)user).DisplayName)
                },
                {
                    ReportRegularColumnName.START_DATE,
                    new Column("start_date", instance => instance.start_date)
                },
                {
                    ReportRegularColumnName.END_DATE,
                    new Column("end_date", instance => instance.end_date)
                },
                {
                    ReportRegularColumnName.LAST_UPDATED,
                    new Column("last_updated", instance => instance.last_updated)
                },
                {
                    ReportRegularColumnName.STEP_NAME,
                    new Column("step_name", instance => instance.work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).step_name)
                },
                {
                    ReportRegularColumnName.UPDATE_DATE,
                    new Column("update_date", instance => instance.work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).step_start_date)
                },
                {
                    ReportRegularColumnName.APPROVER,
                    new Column("approver_list", instance => instance.work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).approver_list)
                },
                {
                    ReportRegularColumnName.INSTANCE_GUID,
                    new Column("bp_instance_id", instance => instance.bp_instance_id)
                },
                {
                    ReportRegularColumnName.INITIATOR_IP_ADDRESS,
                    new Column("initiator_ip_address", instance => instance.initiator_ip_address)
                },
                {
                    ReportRegularColumnName.STAGE_NAME,
                    new Column("stage_name", instance => instance.work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).milestone_name)
                },
                {
                    ReportRegularColumnName.CYCLE_TIME,
                    new Column("cycle_time", instance => instance.cycle_time)
                },
                {
                    ReportRegularColumnName.PROCESS_NAME,
                    new Column("process_name", instance => instance.process_name)
                },
                {
                    ReportRegularColumnName.BP_ID,
                    new Column("bp_id", instance => instance.bp_id)
                },
                {
                    ReportRegularColumnName.END_STEP_NAME,
                    new Column("end_step_name", instance => instance.finished_work_instances,
                        instance => ((WorkerInstanceViewForInstanceTable)instance).step_name)
                }
            };
        }

        /// <summary>
        /// Normalizes a filter tree in place by recursing through both children of each operator.
        /// Negated operators are switched to use the all-operator, and FORM_VARIABLE_LIST fields
        /// are retyped to VARIABLE_GROUP. Types are compared exactly, so subclasses of
        /// DataFilterOperator or DataFilterField are neither recursed into nor changed.
        /// </summary>
        private void UpdateVariableTypeToVariableGroupType(DataFilterNode root)
        {
            if (root == null)
            {
                return;
            }
            else if (root.GetType() == typeof(DataFilterOperator))
            {
                if (((DataFilterOperator)root).Negated)
                {
                    ((DataFilterOperator)root).UseAllOperator = true;
                }
                UpdateVariableTypeToVariableGroupType(root.LeftChild);
                UpdateVariableTypeToVariableGroupType(root.RightChild);
            }
            else if (root.GetType() == typeof(DataFilterField))
            {
                var dff = (DataFilterField)root;
                if (dff.Type == FieldType.FORM_VARIABLE_LIST)
                {
                    dff.Type = FieldType.VARIABLE_GROUP;
                }
            }
        }

        protected bool CheckForDeletedBps(IEnumerable<cf_business_processes> bpList)
        {
            // Returns true when any process has is_deleted equal to 1, and false for an empty
            // list.
            return bpList.Any(bp => bp.is_deleted == 1);
        }

        /// <summary>
        /// The sub-view's filter is merged with the caller's extra filter, and the search filter is
        /// then merged in front of that result. A null view profile or a missing sub-view simply
        /// contributes no filter. The raw extraFilter string is also appended to the returned
        /// object.
        /// </summary>
        protected BPInstancesFilter GetFilterCriteria(ViewProfile viewProfile, string tz, string extraFilter, List<ColumnParameter> columns = null, string search = "", bool includeWeekends = true, int subViewId = 0)
        {
            var childFilter = GetChildFilter(extraFilter, tz);
            if (childFilter != null)
            {
                // Only the caller-supplied filter is normalized; the saved sub-view filter is left
                // as stored.
                UpdateVariableTypeToVariableGroupType(childFilter.RootOperator);
            }
            var parser = new FormsReportParser(_WebApiContext.AppContext);
            var filter = DataFilterUtils.MergeFilters(viewProfile?.GetSubViewProfile(subViewId)?.Filter, childFilter);
            var disableVariableSearch = _WebApiContext.OptionRepository.GetDisableMonitorReportVariableSearch();
            filter = DataFilterUtils.MergeFilters(DataFilterUtils.CreateSearchFilter(columns, search, parser.GetAttrGrpIDToAttrListDic(columns), disableVariableSearch), filter);
            var filterObj = new BPInstancesFilter();
            filterObj.AppendFilter(extraFilter);
            ((DateFilter)filterObj).IncludeWeekends = includeWeekends;
            // A merged filter with no root operator counts as no filter, so the LINQ conversion is
            // given null instead of an empty tree.
            if (filter != null && filter.RootOperator == null)
                filter = null;
            filterObj.filterExpression = parser.ConvertFilterToLinq<cf_bp_main_instances>(filter, tz);
            if (filter != null && filter.RootOperator != null)
            {
                // Post-processing is built only when a root operator exists. The converter reports
                // through the out argument whether the LINQ expression alone is insufficient.
                filterObj.postProcessingExpression = parser.CreatePostProcessingExpression<cf_bp_main_instances>(filter.RootOperator, tz, out filterObj.requiresPostProcessing);
            }

            return filterObj;
        }

        /// <summary>
        /// Turns the caller's filter text into a DataFilter, or returns null when the text is blank
        /// or whitespace.
        /// </summary>
        private DataFilter GetChildFilter(string extraFilter, string tz)
        {
            if (string.IsNullOrWhiteSpace(extraFilter))
            {
                return null;
            }
            else if (extraFilter.Contains("rootOperator"))
            {
                return JsonConvert.DeserializeObject<DataFilter>(extraFilter, new DataFilterNodeConverter());
            }
            // Any other input is treated as a list of conditions and wrapped in brackets to form a
            // JSON array. For example, {"a":1},{"b":2} becomes [{"a":1},{"b":2}].
            return DataFilterUtils.ConvertJsonToDataFilter("[" + extraFilter + "]", tz);
        }

        /// <summary>
        /// The first matching case wins: the aggregation flag, then any sub-view with a ReportType
        /// of 1 or more (drilldown), then a non-zero viewID, then PERFORMANCE or MEDIC retrieval
        /// mode, and otherwise the metrics table. For example, viewID 0, no drilldown sub-views and
        /// PERFORMANCE mode give the performance dashboard check for bpid. In the first three
        /// cases, bpid is ignored.
        /// </summary>
        protected AuthorizationDC GetAuthorizationInfo(int bpid, int viewID, bool aggregationAuthorization = false)
        {
            var authorizationServices = new AuthorizationServices(_WebApiContext);
            AuthorizationDC authDC = new AuthorizationDC();
            // _ViewProfile and its SubViews are dereferenced on every call, even when aggregation
            // is requested, so both must be non-null.
            IEnumerable<SubViewProfile> subViews = _ViewProfile.SubViews;

            if (aggregationAuthorization)
            {
                authDC = authorizationServices.GetReportAggregationAuthorization(viewID);
            }
            else if (subViews.Any(sv => (int)sv.ReportType >= 1))
            {
                authDC = authorizationServices.GetReportDrilldownAuthorization(viewID);
            }
            else if (viewID != 0)
            {
                authDC = authorizationServices.GetReportAuthorization(viewID);
            }
            else if (new[]{ InstanceRetrievalMode.PERFORMANCE, InstanceRetrievalMode.MEDIC }.Contains(_Filter.RetrievalMode))
            {
                authDC = authorizationServices.GetDashboardMetricsAuthorization(DashboardType.PerformanceDashboard, bpid);
            }
            else
            {
                authDC =  authorizationServices.GetMetricsTableAuthorization(bpid);
            }
            // The chosen result is checked for view access before it is returned.
            authorizationServices.CheckAuthorization(authDC, AccessType.ViewAccess);
            return authDC;
        }

        /// <summary>
        /// Runs the single-process check for each entry and discards the results. When viewID
        /// selects a view-based check, the same view is checked once per process.
        /// </summary>
        protected void GetAuthorizationInfo(List<ViewBusinessProcess> bpidList, int viewID, bool aggregationAuthorization = false)
        {
            foreach (ViewBusinessProcess viewBP in bpidList)
            {
                GetAuthorizationInfo(viewBP.Id, viewID, aggregationAuthorization);
            }
        }

        /// <summary>
        /// Carries one report result: the rows, the columns shown, the attribute items keyed by
        /// attribute group id, and optional counts and ids.
        /// </summary>
        public class BPInstanceMetric
        {
            public int? bp_id { get; set; }
            public int view_id { get; set; }
            public int milestone_id { get; set; }
            public Dictionary<Guid, List<BPInstanceAttrItem>> attribute_dict { get; set; }
            public List<ColumnParameter> shown_columns { get; set; }
            public List<BPInstanceView_New> row_list { get; set; }
            public int? total_count { get; set; }
            public int? sub_view_id { get; set; }
        }
    }
    
}
