/*
 * Builds paged drill-down reports of business process instances for a view and turns them into a
 * response contract. Get loads the view profile, fills in default sorts and columns, builds the
 * filter, checks access and then calls GetBPInstanceDataByID. GetBPInstanceDataByID queries one
 * page of main instances, preloads their variable values in a single query and converts each row
 * into a BPInstanceView_New. ConvertToDC then fills only the response fields picked by the field
 * selector, turning rows into column-aligned cells. Get stores _ViewProfile and _Filter in fields,
 * and the later helpers read them, so Get must run before them.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Forms.Persistence.EntityFramework.Repositories.Variables;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using WebCommonCtrls;


namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Report query service for instance drill-downs. Typed sorting is built at runtime by
    /// reflection, and the view profile and filter are kept as instance state between steps of one
    /// Get call.
    /// </summary>
    public class DrilldownServices : InstanceMetricServices
    {
        /// <summary> The threthold for deciding whether query with eat loading or without eager loading.</summary>
        private const int EAGER_LOAD_PAGESIZE_THRETHROD = 1000;

        /// <summary>
        /// Takes its context from the web API context and always uses the "default" reporting mode;
        /// the command timeout is raised at construction.
        /// </summary>
        public DrilldownServices(IWebApiContext webApiContext, string instanceMetricFields) :
           base(webApiContext, instanceMetricFields, "default")
        {
            SetSQLCommandTImeout();
        }
        /// <summary>
        /// Same setup as the other constructor, but the caller supplies the entity context, user
        /// and reporting mode.
        /// </summary>
        public DrilldownServices(IEntityContext appContext, ObnevioIdentity currentUser,
            string instanceMetricFields, string reportingMode = "default") :
            base(appContext, currentUser, instanceMetricFields, reportingMode)
        {
            SetSQLCommandTImeout();
        }

        /// <summary>
        /// Timeout of console query shouldn't be 0 (unlimited) but instead at least 120, which is the default.
        /// </summary>
        private void SetSQLCommandTImeout()
        {
            // Takes the persistence context from the app context; the timeout set below applies to
            // queries sent through that context afterwards.
            IFormsEntities db = _WebApiContext.AppContext.GetPersistenceContext();
            // A null timeout is counted as 0 before the Max, so null or 30 becomes 120, while a
            // larger value such as 300 is kept.
            db.Database.CommandTimeout = Math.Max(db.Database.CommandTimeout ?? 0, 120);
        }

        /// <summary>
        /// Runs the whole report pipeline in order: view profile, sorts, columns, filter,
        /// authorization, data query and DC conversion. page is 1-based, and pageSize is passed
        /// through to the paging query. isDownload also acts as the export flag, so attachment ids
        /// are neither collected nor registered in the session for downloads.
        /// </summary>
        public InstanceMetricDCListResponse Get(
            int? bpid,
            string filter,
            int viewID,
            int subViewId = 0,
            List<ColumnParameter> columns = null,
            List<SortParameter> sorts = null,
            int page = 1,
            int pageSize = 20,
            bool includeWeekends = true,
            string search = "",
            string tz = null,
            bool isDownload = false,
            bool noAuthCheck = false)
        {
            // Filled by GetBPInstanceDataByID as an out value; it stays null when no shown column
            // has an attribute grouping.
            Dictionary<Guid, List<BPInstanceAttrItem>> attributeDictionary = null;

            // Without an explicit zone, the logged-on user's time zone id is used; it must be a
            // system time zone id because later date conversions look it up by id.
            tz ??= _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;

            // default inputs
            _ViewProfile = new ViewProfile();
            // Stored in a field because the filter, authorization, paging query, page title and DC
            // conversion all read this profile later.
            _ViewProfile.GetDataFromDbIncludeDefault(_WebApiContext.AppContext, _CurrentUser?.SID, bpid, viewID, subViewId, isDownload);

            // A null sort list is replaced so the padding loop below can add to it.
            if (sorts == null)
            {
                sorts = new List<SortParameter>();
            }

            // default sorts
            while (sorts.Count < 2)
            {
                sorts.Add(new SortParameter
                {

                    RegularColumnId = ReportRegularColumnName.StartDate
                });
            }

            // Sorts on an attribute grouping need the attribute ids of that grouping, so they are
            // looked up in the grouping map when the caller left the list null or empty.
            foreach (var sort in sorts)
            {
                if (sort.AttributesGroupingId is not null)
                {
                    //get attributes list when it's not set
                    var attIDs = EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).attributes_grouping_map
                        .Where(a => a.attributes_grouping_key_guid == sort.AttributesGroupingId)
                        .Select(a => a.attribute_id).ToList();
                    // A null list becomes a copy of the looked-up ids, so the query result and the
                    // sort do not share a list.
                    if (sort.AttributesList == null)
                    {
                        sort.AttributesList = new List<int>(attIDs);
                    }


                    // An empty list supplied by the caller is filled in place; a non-empty list is
                    // kept as given even though the lookup above still ran.
                    if (!sort.AttributesList.Any())
                    {
                        sort.AttributesList.AddRange(attIDs);
                    }
                }
            }


            // Get shown columns
            var shownColumns = GetShownColumns(_ViewProfile, columns, subViewId);
            // Get sorting expression
            dynamic sortDefinition = GetSortingMode(sorts.First(), includeWeekends);
            // Both sort definitions are held as dynamic, so their SortKey expressions keep their
            // runtime generic types. The call to GetBPInstanceDataByID then infers TSort and
            // TThenSort at runtime, for example int for one key and DateTime for the other.
            dynamic thenSortDefinition = GetSortingMode(sorts.ElementAt(1), includeWeekends);

            // Grouping ids of variable columns; these decide which attribute metadata and variable
            // values are loaded with the rows.
            List<Guid> shownAttributesGroupingKeys = shownColumns.Where(c => c.AttributesGroupingId.HasValue).Select(c => c.AttributesGroupingId.Value).ToList();

            // Starts as the same list as shownColumns; the Where below makes a new list, so the
            // shown columns themselves are not changed.
            var showColumnParameters = shownColumns;
            // For the all-processes view, step, milestone and task-status columns are left out of
            // the filter input only. They stay in shownColumns for display and for eager loading.
            if (viewID == (int)Constants.SystemViews.ALL_PROCESSES)
            {
                showColumnParameters = showColumnParameters.Where(item => !(item.RegularColumnId.HasValue && (item.RegularColumnId.Value == ReportRegularColumnName.StepName
                                                                || item.RegularColumnId.Value == ReportRegularColumnName.MilestoneName
                                                                || item.RegularColumnId.Value == ReportRegularColumnName.TaskStatus))).ToList();
            }

            // Get Instance Filter
            _Filter = GetFilterCriteria(_ViewProfile, tz, filter, showColumnParameters, search, includeWeekends, subViewId);


            // get eagerLoadingStrings
            List<string> eagerLoadingStrings = GetEagerLoadingStrings(shownColumns, search);

            // view/edit access check? raise exception
            if (!noAuthCheck)
            {
                // Skipped only when the caller passes noAuthCheck; the check looks at every
                // process in the view profile.
                GetAuthorizationInfo(_ViewProfile.BpList, viewID, false);
            }

            // If all bp is deleted, then the report is inaccessible.
            if (_ViewProfile.ReportBps != null && CheckForDeletedBps(_ViewProfile.ReportBps))
            {
                // Early result for a report whose processes are deleted: only the report name and
                // report access type are set, and no instance query runs.
                InstanceMetricDCListResponse rDC = new InstanceMetricDCListResponse();
                // The profile is read without tracking; when it is missing, the name stays null
                // and the access type is None.
                var dc = cf_view_profile_by_bp.GetViewProfileNoTracking(_WebApiContext.AppContext, viewID);
                rDC.ReportName = dc?.view_name;
                rDC.ReportAccessType = dc != null ? _AuthorizationServices.GetReportAuthorization(viewID).AccessType : AccessType.None;
                return rDC;
            }

            // get bp instance data
            int totalCount = 0;
            // Returns the page of rows plus the total row count and the attribute metadata for the
            // shown groupings, through the out parameters.
            var bpList = GetBPInstanceDataByID(bpid, _ViewProfile.IncludeArchivedInst,
                       sortDefinition.SortKey, sorts.First().Direction,
                       thenSortDefinition.SortKey, sorts.ElementAt(1).Direction,
                       true, shownAttributesGroupingKeys, _Filter,
                       page, pageSize, out totalCount,
                       out attributeDictionary, isDownload, tz, eagerLoadingStrings);

            // Gathers everything ConvertToDC needs in one object, so the conversion depends only
            // on it and on the _ViewProfile and _Filter fields.
            BPInstanceMetric bpInstanceMetric = new()
            {
                bp_id = bpid,
                view_id = viewID,
                milestone_id = _Filter.MilestoneId,
                row_list = bpList,
                shown_columns = shownColumns,
                attribute_dict = attributeDictionary,
                total_count = totalCount,
                sub_view_id = subViewId
            };

            // Only on-screen results register attachment ids in the session. Downloads skip this,
            // matching the forExport path that does not collect attachments at all.
            if (!isDownload)
            {
                UpdateSessionVariable(bpInstanceMetric.row_list);
            }

            return ConvertToDC(bpInstanceMetric);
        }

        /// <summary>
        /// Method used to deal with corner cases where the viewProfile provided does not contain any shown columns.
        /// These cases are:
        /// - Empty list of shown columns with a non default viewid provided.
        /// - Default view id with no shown columns provided.
        /// In each case, the specified default columns will be used.
        /// If not a default view, assume shownColumns is correctly populated in viewProfile and filter it if necessary.
        /// </summary>
        /// <param name="viewProfile">The view profile to use.</param>
        /// <param name="shownColumns">Columns to show to use.</param>
        /// <param name="subViewId">Subview Id of the requested columns.</param>
        /// <returns>The modified list of shown columns if it is the default view without shown coullmns.</returns>
        private List<ColumnParameter> GetShownColumns(ViewProfile viewProfile, List<ColumnParameter> shownColumns, int? subViewId)
        {
            // Order of precedence: explicit columns from the caller, then the sub-view's saved
            // columns, then defaults for the two process system views, else an empty list. Caller
            // columns win even when the sub-view has columns, and results are ordered by Rank.
            var subViewProfile = viewProfile.GetSubViewProfile(subViewId);
            if (shownColumns != null && shownColumns.Any())
            {
                return shownColumns.OrderBy(c => c.Rank).ToList();
            }

            if (subViewProfile != null && subViewProfile.Columns != null && subViewProfile.Columns.Any())
            {
                return subViewProfile.Columns.OrderBy(c => c.Rank).ToList();
            }

            var viewId = viewProfile.ViewId;

            if (viewId is (int)Constants.SystemViews.ALL_PROCESSES or
                (int)Constants.SystemViews.ALL_PROCESS_INSTANCES)
            {
                // Copies the constant default list, so callers can change the result without
                // touching the shared defaults.
                return new List<ColumnParameter>(InstanceConstants.DEFAULT_MONITOR_SINGLE_PROCESS_INSTANCE_COLUMNS);
            }
            return new List<ColumnParameter>();
        }

        /// <summary>
        /// Navigation paths to include when searching, built with nameof so they follow property
        /// renames. With a blank search the list is always empty. For example, search "abc" with
        /// TaskName and MilestoneName columns gives one path that ends in cf_bp_milestones.
        /// </summary>
        private List<string> GetEagerLoadingStrings(List<ColumnParameter> columns, string search)
        {
            List<string> nameStrings = new List<string>();
            if (!string.IsNullOrWhiteSpace(search))
            {
                // Step and milestone paths are added only when a task-name column is shown, since
                // these searched columns hang off the worker instances.
                if (columns.Any(c => c.RegularColumnId == ReportRegularColumnName.TaskName))
                {
                    if (columns.Any(c => c.RegularColumnId == ReportRegularColumnName.StepName || c.RegularColumnId == ReportRegularColumnName.TaskStatus))
                    {
                        nameStrings.Add($"{nameof(cf_bp_worker_instances)}.{nameof(cf_bp_worker_instances.cf_bp_steps)}");
                    }
                    if (columns.Any(c => c.RegularColumnId == ReportRegularColumnName.MilestoneName))
                    {
                        nameStrings.Add($"{nameof(cf_bp_worker_instances)}.{nameof(cf_bp_worker_instances.cf_bp_steps)}.{nameof(cf_bp_steps.cf_bp_milestones)}");
                    }
                }
                // Attachment columns need the attachment rows of the variable data, whether or not
                // a task column is shown.
                if (columns.Any(c => c.AttributeType == AttributeType.ATTACHMENT))
                {
                    nameStrings.Add($"{nameof(formatted_variables)}.{nameof(formatted_variables.cf_bp_data)}.{nameof(formatted_variables.cf_bp_data.cf_bp_attachment_data)}");
                }
            }
            return nameStrings;
        }

        /// <summary>
        /// Get sorting mode by sort parameter.
        /// </summary>
        /// <param name="sort">column</param>
        /// <param name="includeWeekends">Whether weekends are included.</param>
        /// <returns> ordering details</returns>
        private IQuerySortParameter GetSortingMode(SortParameter sort, bool includeWeekends)
        {
            // The parser chooses the CLR type of the sort key, for example a date or numeric type
            // depending on the column and whether weekends count.
            Type sortType = SortingParser.GetSortType(sort, includeWeekends);
            // Closes the public static GetSortExpression<T> over that runtime type and invokes it.
            // The method name string and the public static binding flags must match that method,
            // or GetMethod returns null and the call fails; the argument array follows its
            // parameter order.
            return (IQuerySortParameter)(typeof(DrilldownServices).GetMethod("GetSortExpression", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).MakeGenericMethod(sortType)
                      .Invoke(null, new object[] { sort, includeWeekends }));
        }

        /// <summary>
        /// Each response property is computed only when the field selector asks for it, so
        /// unrequested fields stay at their defaults and skip their own queries.
        /// </summary>
        private InstanceMetricDCListResponse ConvertToDC(BPInstanceMetric bpInstanceMetric)
        {
            InstanceMetricDCListResponse instanceMetricDCListResponse = new InstanceMetricDCListResponse();
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.ReportName))
            {
                // Reloads the view profile by id just for its name; the name is null when the view
                // no longer exists.
                var viewProfile = cf_view_profile_by_bp.GetViewProfile(_WebApiContext.AppContext, bpInstanceMetric.view_id);
                instanceMetricDCListResponse.ReportName = viewProfile?.view_name;
            }
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.PageTitle))
            {
                instanceMetricDCListResponse.PageTitle = GetPageTitle(bpInstanceMetric.bp_id);
            }
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.MetricColumns))
            {
                instanceMetricDCListResponse.MetricColumns = GetMetricColumnDCList(bpInstanceMetric);
            }
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.InstanceMetricDCList))
            {
                instanceMetricDCListResponse.InstanceMetricDCList = GetInstanceMetricDCList(bpInstanceMetric);
            }
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.IsAdmin))
            {
                // True only when the user has the ProcessManager role on every process of the
                // view. With an empty process list it stays true, and the loop checks all
                // processes without stopping early.
                bool isAdmin = true;
                foreach (var bp in _ViewProfile.BpList)
                {
                    if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.ProcessManager,
                                bp.Id, TenantScope.All))
                    {
                        isAdmin = false;
                    }
                }
                instanceMetricDCListResponse.IsAdmin = isAdmin;
            }
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.AccessType))
            {
                // get access type
                var _formsRole = CymeTixRoles.Current.GetRoles(_WebApiContext.AppContext);
                // Forms admins get ProcessManager access on all processes without checking any
                // per-process roles.
                if (_formsRole.DoesHasRole(FormsSystemRole.FormsAdmin))
                {
                    instanceMetricDCListResponse.AccessType = FormsBusinessProcessRole.ProcessManager;
                }
                else
                {
                    // Begins with ProcessManager and ANDs in each process's role flags, so only
                    // bits held on every process remain. Any process with no role entry drops the
                    // result to None and ends the loop; an empty list keeps ProcessManager.
                    var roleAccess = FormsBusinessProcessRole.ProcessManager;
                    foreach (var bp in _ViewProfile.BpList)
                    {
                        if (_formsRole.BusinessProcessRoles.ContainsKey(bp.Id))
                        {
                            roleAccess &= _formsRole.BusinessProcessRoles[bp.Id];
                        }
                        else
                        {
                            roleAccess = FormsBusinessProcessRole.None;
                            break;
                        }
                    }
                    instanceMetricDCListResponse.AccessType = roleAccess;
                }
            }

            // Get Report Access Type
            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.ReportAccessType))
            {
                // Report access is resolved for the view id separately from the per-process role
                // flags above.
                var reportAccess = _AuthorizationServices.GetReportAuthorization(bpInstanceMetric.view_id);
                instanceMetricDCListResponse.ReportAccessType = reportAccess.AccessType;
            }

            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.CanDeleteInstances))
            {
                // Uses the same every-process ProcessManager rule as IsAdmin.
                bool isAdmin = true;
                foreach (var bp in _ViewProfile.BpList)
                {
                    if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.ProcessManager,
                                bp.Id, TenantScope.All))
                    {
                        isAdmin = false;
                    }
                }
                instanceMetricDCListResponse.CanDeleteInstances = isAdmin;
            }

            if (_FieldSelector.IsSelected(() => instanceMetricDCListResponse.TotalCount))
            {
                // Total matching rows before paging, as computed by the paging query.
                instanceMetricDCListResponse.TotalCount = bpInstanceMetric.total_count;
            }

            return instanceMetricDCListResponse;
        }

        /// <summary>
        /// Registers each live attachment of the page in the current user's session attachments and
        /// replaces the row's attachment_id with the value the session returns; raw_attachment_id
        /// keeps the stored id. Ids of -1, which mark deleted attachments, are skipped.
        /// HttpContext.Current must hold an ObnevioIdentity user.
        /// </summary>
        private void UpdateSessionVariable(List<BPInstanceView_New> bpList)
        {
            // An empty page does no session work.
            if (bpList.Any())
            {
                foreach (BPInstanceView_New instance in bpList)
                {
                    if (instance.attachments != null)
                    {
                        foreach (AttachmentVariables attachment in instance.attachments)
                        {
                            if (attachment.attachment_id.HasValue && attachment.attachment_id != -1)
                            {
                                var importedAtt = SessionVariables.Get(((ObnevioIdentity)HttpContext.Current.User.Identity).SID,
                                    ObnevioIdentity.CreateCommonIdentity(HttpContext.Current.User)).Attachments.AddAttach(attachment.attachment_id.ToString());
                                attachment.attachment_id = importedAtt;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A title is given only for process or task retrieval. A milestone filter takes precedence
        /// over a step filter, and both need bpId to have a value, since .Value is read. Other
        /// modes, or a step that is not found, give null.
        /// </summary>
        private string GetPageTitle(int? bpId)
        {
            if (_Filter.RetrievalMode is InstanceRetrievalMode.Process or InstanceRetrievalMode.Task)
            {
                var mainProcess = cf_bp_processes.GetMainProcessOfBp(_WebApiContext.AppContext, bpId.Value);
                if (_Filter.FilterOnMilestone)
                {
                    // The milestone is matched by id among the main process's milestones; when
                    // none matches, the title is null.
                    var milestone = cf_bp_milestones.GetMilestonesByProcessId(_WebApiContext.AppContext, mainProcess.process_id, true).FirstOrDefault(m => m.milestone_id == _Filter.MilestoneId);
                    return milestone?.name;
                }
                else if (_Filter.FilterOnStep)
                {
                    // The single step id is wrapped in an array because the repository looks up
                    // steps by a set of ids.
                    var candidateSteps = new List<int>();
                    candidateSteps.Add(_Filter.StepId);
                    var step = _WebApiContext.BusinessProcessRepository.GetStepsByIds(bpId.Value, candidateSteps.ToArray()).FirstOrDefault();
                    if (step != null)
                    {
                        // Steps in the top-level process show their own name; steps in a
                        // subprocess get the process name as a prefix, for example process
                        // "Review" and step "Approve" give "Review: Approve".
                        if (step.cf_bp_processes.parent_process_id == null)
                        {
                            return step.name;
                        }
                        return step.cf_bp_processes.process_name + ": " + step.name;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds one header per displayable shown column, in shown-column order. Its skip rules
        /// match GetColumnsFromParameters (regular ids must be in _columnDict, groupings must be in
        /// attribute_dict), which keeps headers and row cells at the same positions; change them
        /// together.
        /// </summary>
        private MetricColumnDCList GetMetricColumnDCList(BPInstanceMetric bpInstanceMetric)
        {
            MetricColumnDCList metricColumnDCList = new MetricColumnDCList();
            foreach (ColumnParameter columnParameter in bpInstanceMetric.shown_columns)
            {
                if (columnParameter.RegularColumnId.HasValue && _columnDict.ContainsKey(columnParameter.RegularColumnId.Value))
                {
                    MetricColumnDC column = new MetricColumnDC();
                    // For regular columns, the id sent to the client is the enum name of the
                    // column.
                    column.ID = columnParameter.RegularColumnId.ToString();
                    column.DisplayName = _ViewProfile.GetRegularColumnDisplayName(columnParameter.RegularColumnId.Value, bpInstanceMetric.sub_view_id);
                    column.DataType = VariableHelper.Current.GetReportRegularColumnType(columnParameter.RegularColumnId.Value).Name;
                    metricColumnDCList.Add(column);
                }
                else if (columnParameter.AttributesGroupingId.HasValue)
                {
                    // AddVariableColumn adds nothing for a grouping missing from attribute_dict,
                    // for example one whose attributes are all deleted.
                    metricColumnDCList = AddVariableColumn(columnParameter.AttributesGroupingId.Value, bpInstanceMetric, metricColumnDCList);
                }
            }
            return metricColumnDCList;
        }

        /// <summary>
        /// Turns each row into a list of cells in column order, plus per-row metadata. Variable
        /// collections are padded so that all columns of one collection have the same number of
        /// entries in that row.
        /// </summary>
        private InstanceMetricDCList GetInstanceMetricDCList(BPInstanceMetric bpInstanceMetric)
        {
            InstanceMetricDCList instanceMetricDCList = new InstanceMetricDCList();
            // Built once and shared by all rows, so the list processor set below is stored on
            // these Column objects.
            List<Column> columns = GetColumnsFromParameters(bpInstanceMetric.shown_columns, bpInstanceMetric.attribute_dict);
            foreach (BPInstanceView_New row in bpInstanceMetric.row_list)
            {
                InstanceMetricDC instanceMetricDC = new InstanceMetricDC();
                List<object> rowData = new List<object>();
                // Per row, maps a collection name to the largest entry count seen among its
                // columns; AddVariableData updates it.
                Dictionary<string, int> maxVarElementSize = new Dictionary<string, int>();

                foreach (var column in columns)
                {
                    if (column.attributeGroupId.HasValue)
                    {
                        // List and attachment columns get a processor that splits each raw value
                        // into several strings. In STATIC mode AddVariableData uses it to emit a
                        // list per value.
                        if (column.attributeType == AttributeType.LIST)
                        {
                            column.listVariableProcessor = v => StringUtility.GetCheckboxValuesAsList(v, FormsResource.Properties.Resources.STR_OTHER_BLANK);
                        }
                        else if (column.attributeType == AttributeType.ATTACHMENT)
                        {
                            column.listVariableProcessor = v => StringUtility.GetFileNames(v);
                        }
                        AddVariableData(ref rowData, column, row, bpInstanceMetric.attribute_dict, ref maxVarElementSize);
                    }
                    else if (column.workerInstancePath != null)
                    {
                        // Worker-instance columns give one value per active step of the row.
                        AddWorkerInstanceData(ref rowData, column, row);
                    }
                    else if (column.userStubPath != null)
                    {
                        // The row property is read as a UserStubDC and then projected, for example
                        // to a display name.
                        var userStub = column.bpInstanceViewPath(row) as UserStubDC;
                        rowData.Add(column.userStubPath(userStub));
                    }
                    else
                    {
                        var data = column.bpInstanceViewPath(row);
                        // In STATIC mode the main status is emitted as its sortable display string
                        // instead of the enum value.
                        if (_InstanceMetricQueryParameters.ReportingMode == QueryParameters.ReportingMode.STATIC
                            && column.id == "main_status")
                        {
                            data = ((RoutingMainInstanceStatus)data).GetDisplayStringForSorting();
                        }
                        else if (_InstanceMetricQueryParameters.ReportingMode == QueryParameters.ReportingMode.STATIC
                                      && column.id == "cycle_time"
                                      && data is not null)
                        {
                            // Cycle time is turned into text with the invariant culture, so 90.5
                            // minutes is always "90.5" whatever the server culture.
                            data = ((double)data).ToString(CultureInfo.InvariantCulture);
                        }
                        rowData.Add(data);
                    }
                }


                // update the agk group max length for sorting
                if (maxVarElementSize?.Count > 0)
                {
                    if (bpInstanceMetric.attribute_dict?.Count > 0)
                    {
                        var attrDict = bpInstanceMetric.attribute_dict.ToArray();
                        foreach (var kv in maxVarElementSize)
                        {
                            var collectionName = kv.Key;
                            // Finds the groupings whose first attribute belongs to this collection
                            // by comparing collection names.
                            var attrGroups = attrDict.Where(pr => string.Equals(pr.Value.FirstOrDefault()?.collection_name, collectionName)).Select(pr => pr.Key);
                            var agkLen = kv.Value;
                            foreach (var col in columns.Where(col => col.attributeGroupId.HasValue && attrGroups.Contains(col.attributeGroupId.Value)))
                            {
                                // The cell of a column is at the same position as the column,
                                // since one cell is added per column in order.
                                var index = columns.IndexOf(col);

                                if (rowData.Count > index)
                                {
                                    // Only cells that are List<string> are padded. Single values
                                    // and the nested lists built in STATIC mode are left
                                    // unchanged.
                                    if (rowData.ElementAt(index) is List<string> val && val.Count < agkLen)
                                    {
                                        val.AddRange(Enumerable.Repeat<string>(null, agkLen - val.Count));
                                    }
                                }
                            }
                        }
                    }
                }
                instanceMetricDC.InstanceID = row.bp_instance_id;
                instanceMetricDC.InstanceStartDate = row.start_date;
                instanceMetricDC.InstanceName = row.title;
                instanceMetricDC.ProcessName = row.process_name;
                instanceMetricDC.BpId = row.bp_id;
                instanceMetricDC.SuspendedServiceTasks = row.suspended_service_tasks;
                instanceMetricDC.SuspendedSignalEvents = row.suspended_signal_events;
                instanceMetricDC.SuspendedErrorEvents = row.suspended_error_events;
                instanceMetricDC.SuspendedGateway = row.suspended_gateways;
                instanceMetricDC.SuspendedSubProcesses = row.suspended_sub_processes;
                instanceMetricDC.SuspendedTasksCount = row.suspended_tasks_count;
                instanceMetricDC.Status = row.main_status;
                // Counts the active work instances; it is 0 for finished or suspended instances,
                // whose work list is emptied during conversion.
                instanceMetricDC.MaxStepSize = row.work_instances.Count();
                // The client also receives the collection lengths, so it can lay out rows with
                // repeated entries.
                instanceMetricDC.MaxVarElementSize = maxVarElementSize;
                instanceMetricDC.RowData = rowData;
                instanceMetricDC.hasError = row.hasError;
                instanceMetricDC.IsArchived = row.is_archived;
                instanceMetricDCList.Add(instanceMetricDC);
            }

            return instanceMetricDCList;
        }

        /// <summary>
        /// Turns shown-column parameters into Column accessors: shared regular columns from
        /// _columnDict, or new variable columns for groupings that have attribute metadata. Any
        /// other parameter is skipped.
        /// </summary>
        private List<Column> GetColumnsFromParameters(List<ColumnParameter> columnParameters, Dictionary<Guid, List<BPInstanceAttrItem>> attributeDict)
        {
            List<Column> columns = new List<Column>();
            // Every variable column reads the row's variable_list; the column's attribute id list
            // then picks the values it owns.
            var getVariableList = Utility.CreatePropertyAccessor<BPInstanceView_New, object>("variable_list");
            foreach (ColumnParameter columnParameter in columnParameters)
            {
                if (columnParameter.RegularColumnId.HasValue && _columnDict.ContainsKey(columnParameter.RegularColumnId.Value))
                {
                    columns.Add(_columnDict[columnParameter.RegularColumnId.Value]);
                }
                else if (columnParameter.AttributesGroupingId.HasValue && attributeDict is not null
                         && attributeDict.TryGetValue(columnParameter.AttributesGroupingId.Value, out var attrItems))
                {
                    // The grouping id string is the column id and matches the header id set in
                    // AddVariableColumn.
                    columns.Add(new Column(columnParameter.AttributesGroupingId.ToString(), getVariableList, columnParameter.AttributesGroupingId, attrItems.Select(i => i.attribute_id).ToList(), columnParameter.AttributeType));
                }
            }

            return columns;
        }

        /// <summary>
        /// Adds one header for a variable grouping, taking its type information from the grouping's
        /// first attribute item, and returns the same list it received.
        /// </summary>
        private MetricColumnDCList AddVariableColumn(Guid attributeGroupId, BPInstanceMetric bpInstanceMetric, MetricColumnDCList metricColumnDCList)
        {
            MetricColumnDC column = new MetricColumnDC();
            column.ID = attributeGroupId.ToString();
            if (bpInstanceMetric.attribute_dict is not null && bpInstanceMetric.attribute_dict.ContainsKey(attributeGroupId))
            {
                BPInstanceAttrItem attribute = bpInstanceMetric.attribute_dict[attributeGroupId].FirstOrDefault();
                // attribute_type holds an enum description, which is mapped back to the
                // AttributeType value to find the CLR data type.
                var attributeType = EnumUtility.GetValueFromDescription<AttributeType>(attribute.attribute_type);
                column.AttributeType = attribute.attribute_type;
                column.PrimitiveType = attribute.primitive_type;
                column.DataType = VariableHelper.Current.GetAttributeTypeType(attributeType).Name;
                // The display name comes first from the view profile, then the grouping name, then
                // the attribute's own name.
                column.DisplayName = _ViewProfile.GetVariableColumnDisplayName(attributeGroupId, bpInstanceMetric.sub_view_id) ?? attribute.attribute_grouping_name ?? attribute.attribute_name;
                column.CollectionName = attribute.collection_name;
                column.ParentId = attribute.parent_id;

                metricColumnDCList.Add(column);
            }
            return metricColumnDCList;
        }
        private void AddWorkerInstanceData(ref List<object> rowData, Column column, BPInstanceView_New row)
        {
            // Takes the row's worker instances ordered by step name and projects the column's
            // field. For example, steps "B" and "A" give their fields in the order A, B.
            IEnumerable<object> workerInstanceFields = (column.bpInstanceViewPath(row) as IEnumerable<WorkerInstanceViewForInstanceTable>).OrderBy(wi => wi.step_name).Select(r => column.workerInstancePath(r));
            // All on an empty sequence is true, so rows with no active steps also get a null cell.
            if (workerInstanceFields.All(f => f == null))
            {
                rowData.Add(null);
            }
            else if (workerInstanceFields.Count() == 1)
            {
                // With exactly one value, STATIC mode still emits a one-item list so its cell type
                // matches multi-step rows; other modes emit the value itself.
                if (_InstanceMetricQueryParameters.ReportingMode == QueryParameters.ReportingMode.STATIC)
                {
                    rowData.Add(workerInstanceFields.ToList());
                }
                else
                {
                    rowData.Add(workerInstanceFields.FirstOrDefault());
                }
            }
            else
            {
                rowData.Add(workerInstanceFields.ToList());
            }
        }

        /// <summary>
        /// Reads the stored value of one attribute of an instance and takes the number before the
        /// first comma. For example, "3,x" gives 3, while "3" or "a,b" give -1; errors are logged
        /// and also give -1.
        /// </summary>
        private int GetLatestCollTableLength(int instanceId, int attrId)
        {
            try
            {
                var data = cf_bp_data.GetBPDataByBPInstanceAttrId(_WebApiContext.AppContext, instanceId, attrId);
                if (data is not null && data.value is not null)
                {
                    string[] splitValue = data.value.Split(',');
                    if (splitValue.Length > 1)
                    {
                        if (int.TryParse(splitValue[0], out int length))
                        {
                            return length;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleInfoError(_WebApiContext.AppContext, e);
            }
            return -1;
        }

        /// <summary>
        /// Adds the cell of one variable column. It picks the column's variables by attribute id,
        /// orders them by repeat_id and fills gaps up to the highest repeat. It then flattens them
        /// to strings and records the collection length in maxVarElementSize. The cell is a single
        /// value, a list, or processed lists, depending on the length, collection and reporting
        /// mode.
        /// </summary>
        private void AddVariableData(ref List<object> rowData, Column column,
            BPInstanceView_New row, Dictionary<Guid, List<BPInstanceAttrItem>> parentMapping,
            ref Dictionary<string, int> maxVarElementSize)
        {
            IEnumerable<VariableData> variables = column.bpInstanceViewPath(row) as IEnumerable<VariableData>;
            var agkID = column.attributeGroupId.Value;
            // Order by repeat_id puts collection entries in position order; after this, the last
            // item has the highest repeat.
            List<VariableData> variableInColl = variables.Where(v => column.attributeList.Contains(v.attribute_id)).OrderBy(i => i.repeat_id).ToList();
            // parentMapping has an entry for this grouping because GetColumnsFromParameters builds
            // variable columns only for groupings present in it.
            var parent = parentMapping[agkID].FirstOrDefault();


            if (column.attributeType == AttributeType.ATTACHMENT && parent is not null)
            {
                try
                {
                    // Attachment variables that still have at least one raw attachment id; these
                    // are the candidates for removing duplicates.
                    var variableInCollWithAttachment =
                        variableInColl.Select(v => v as AttachmentVariableData)
                                      .Where(va => va is not null &&
                                                 va.values is not null &&
                                                 va.values.Where(vav => vav.raw_attachment_id.HasValue).Count() > 0);
                    // Keeps only the first variable for each distinct set of raw ids, joined with
                    // commas, then adds back the variables that had no attachments. For example,
                    // repeats 1 and 2 that both point at attachments "5,7" leave only repeat 1. If
                    // anything throws, the error is logged and the list is kept as before.
                    variableInColl = variableInCollWithAttachment.GroupBy(va => string.Join(",", va.values.Select(vv => vv.raw_attachment_id)))
                             .Select(g => g.First())
                             .Union<VariableData>(variableInColl.Where(v => !variableInCollWithAttachment.Any(va => va.member_path == v.member_path)))
                             .OrderBy(i => i.repeat_id)
                             .ToList();
                }
                catch (Exception e)
                {
                    FormsLoggingService.Current.HandleInfoError(_WebApiContext.AppContext, e);
                }
            }

            // The length starts as the number of matching variables; for collections it can grow
            // to the highest repeat_id below.
            int length = variableInColl.Count();


            if (variableInColl.Count > 0)
            {
                // Repeats can skip numbers, so the highest repeat_id sets the length; for example,
                // repeat ids 1 and 3 give a length of 3, not 2.
                length = Math.Max(length, variableInColl.Last().repeat_id);
                variableInColl = variableInColl.Where(item => item.repeat_id <= length).ToList();


                // Fills gaps so position i holds repeat i. With repeats 1 and 3 the result is [v1,
                // blank, v3], and the blank's empty string later becomes null.
                if (variableInColl.Count < length)
                {

                    variableInColl = Enumerable.Range(1, length).Select(idx =>
                    {
                        var item = variableInColl.FirstOrDefault(item => item.repeat_id == idx);
                        if (item is not null)
                        {
                            return item;
                        }
                        else
                        {

                            return new VariableData()
                            {
                                values = new List<string>() { "" }
                            };
                        }
                    }).ToList();
                }
            }


            // Attachment variables collapse into one string per variable, made of id and name
            // markup pairs for each file. Other variables contribute their raw values, and empty
            // strings become null.
            IEnumerable<string> variableValues = variableInColl.SelectMany(vd =>
            {
                if (vd is AttachmentVariableData)
                {
                    var ret = new List<string>();
                    foreach (var att in ((AttachmentVariableData)vd).values)
                    {
                        if (ret.Count == 0)
                        {
                            ret.Add(String.Format("<id>{0}</id><name>{1}</name>", att.attachment_id, att.file_name));
                        }
                        else
                        {
                            ret[0] = String.Format("{0}<id>{1}</id><name>{2}</name>", ret[0], att.attachment_id, att.file_name);
                        }
                    }
                    return ret;
                }
                else
                {
                    return vd.values;
                }
            }).Select(w => w == "" ? null : w);

            // A null collection name means the grouping is not inside a collection. Such groupings
            // add nothing to maxVarElementSize and can be output as a single value.
            string agkName = parentMapping[agkID].FirstOrDefault()?.collection_name;
            if (agkName is not null)
            {
                // Keeps the largest length per collection across the row's columns; the padding
                // pass in GetInstanceMetricDCList uses it.
                if (!maxVarElementSize.ContainsKey(agkName) || length > maxVarElementSize[agkName])
                {
                    maxVarElementSize[agkName] = length;
                }
            }


            // STATIC mode with a list or attachment processor turns every value into a list of
            // parts.
            if (_InstanceMetricQueryParameters.ReportingMode == QueryParameters.ReportingMode.STATIC && column.listVariableProcessor is not null)
            {
                rowData.Add(GetListVariableValues(variableValues, column.listVariableProcessor, agkName));
            }
            else if (length == 0 || length == 1 && agkName is null)
            {
                var val = variableValues.FirstOrDefault();
                if (val is not null && _InstanceMetricQueryParameters.ReportingMode == QueryParameters.ReportingMode.STATIC)
                {
                    if (column.attributeType == AttributeType.DATETIME)
                    {
                        // In STATIC mode the date-time value's space separator is replaced by 'T',
                        // giving an ISO-style date and time string.
                        val = val.Replace(" ", "T");
                    }
                }
                rowData.Add(val);
            }
            else
            {
                rowData.Add(variableValues.ToList());
            }
        }

        /// <summary>
        /// Outside a collection, gives the processed parts of the first value (or null when there
        /// are none); inside one, gives one part list per collection entry.
        /// </summary>
        private object GetListVariableValues(IEnumerable<string> variableValues,
                                             Func<string, List<string>> listVariableProcessor, string parent)
        {
            var lists = variableValues.Select(v => listVariableProcessor(v));
            return parent is null ? lists.FirstOrDefault()
                                  : lists.ToList();
        }

        /// <summary>
        /// Retrieve attribute sorting expression that matrches with stated sort type
        /// </summary>
        /// <typeparam name="T">Sorting Type</typeparam>
        /// <param name="sort">column</param>
        /// <param name="includeWeekends"> weeknds</param>
        /// <returns>ordering details</returns>
        public static IQuerySortParameter GetSortExpression<T>(SortParameter sort, bool includeWeekends)
        {
            Expression sortExp = SortingParser.ConvertParameterToLinq<cf_bp_main_instances, T>(sort, includeWeekends);
            return new QuerySortParameter<cf_bp_main_instances, T>
            {
                SortKey = (Expression<Func<cf_bp_main_instances, T>>)sortExp
            };
        }

        /// <summary>
        /// Limits the query to the view's processes, builds the row predicate from the filter, and
        /// uses the in-memory path when the filter has conditions that need post-processing.
        /// </summary>
        private IEnumerable<main_instance_data> GetMainInstanceData<TSort, TThenSort>(
            Expression<Func<cf_bp_main_instances, TSort>> sortExpression, SortDirection sortDirection,
            Expression<Func<cf_bp_main_instances, TThenSort>> thenExpression, SortDirection thenDirection,
            BPInstancesFilter filter,
            bool includeArchivedInstance,
            int pageIndex, int? pageSize, out int totalItemCount, List<string> eagerLoadingStrings = null)
        {
            var bpList = _ViewProfile.BpList.Select(bp => bp.Id).ToList();

            var selectorExpression = _WebApiContext.BusinessProcessRepository
                                  .GetFilterByCriteria(bpList, includeArchivedInstance, filter);

            if (filter.requiresPostProcessing)
            {
                return GetPostProcessedMainInstances(selectorExpression, sortExpression, sortDirection, thenExpression, thenDirection, filter, pageIndex, pageSize, out totalItemCount, eagerLoadingStrings);
            }
            else
            {
                return GetNonPostProcessedMainInstances(selectorExpression, sortExpression, sortDirection, thenExpression, thenDirection, filter, pageIndex, pageSize, out totalItemCount, eagerLoadingStrings);
            }
        }

        /// <summary>
        /// Runs filtering, ordering, paging and projection on the database side and returns one
        /// page of main_instance_data. totalItemCount is the number of matches before paging.
        /// </summary>
        private IEnumerable<main_instance_data> GetNonPostProcessedMainInstances<TSort, TThenSort>
        (
            Expression<Func<cf_bp_main_instances, Boolean>> where, Expression<Func<cf_bp_main_instances, TSort>> sortExpression,
            SortDirection sortDirection,
            Expression<Func<cf_bp_main_instances, TThenSort>> thenExpression, SortDirection thenDirection,
            BPInstancesFilter filter,
            int pageIndex,
            int? pageSize,
            out int totalItemCount, List<string> eagerLoadingStrings = null)
        {
            IQueryable<cf_bp_main_instances> mainInstanceQueryable = _WebApiContext.AppContext
                                       .GetPersistenceContext().cf_bp_main_instances.AsNoTracking()
                                       .Where(where).OrderBy(sortExpression);

            // Picks the ordering for the two direction settings. If a direction is neither Ascend
            // nor Descend, only the first ascending OrderBy above applies.
            if (sortDirection == SortDirection.Ascend && thenDirection == SortDirection.Ascend)
            {
                mainInstanceQueryable = mainInstanceQueryable.OrderBy(sortExpression).ThenBy(thenExpression);
            }
            else if (sortDirection == SortDirection.Ascend && thenDirection == SortDirection.Descend)
            {
                mainInstanceQueryable = mainInstanceQueryable.OrderBy(sortExpression).ThenByDescending(thenExpression);
            }
            else if (sortDirection == SortDirection.Descend && thenDirection == SortDirection.Ascend)
            {
                mainInstanceQueryable = mainInstanceQueryable.OrderByDescending(sortExpression).ThenBy(thenExpression);
            }
            else if (sortDirection == SortDirection.Descend && thenDirection == SortDirection.Descend)
            {
                mainInstanceQueryable = mainInstanceQueryable.OrderByDescending(sortExpression).ThenByDescending(thenExpression);
            }

            IQueryable<cf_bp_main_instances> pagedMainInstanceQueryable = mainInstanceQueryable;
            if (pageSize != null)
            {
                // pageIndex is 1-based: page 3 with size 20 skips 40 rows and takes 20. A null
                // page size returns every match.
                pagedMainInstanceQueryable = pagedMainInstanceQueryable
                                  .Skip((pageIndex - 1) * pageSize.Value)
                                  .Take(pageSize.Value);
            }

            var mainInstanceData = pagedMainInstanceQueryable.Select(mi => mi.main_instance_data);
            IEnumerable<main_instance_data> pagedMainInstances;
            if (pageSize >= EAGER_LOAD_PAGESIZE_THRETHROD)
            {
                mainInstanceData = mainInstanceData.Include(mid => mid.worker_instance_data);
            }
            pagedMainInstances = mainInstanceData.ToList();

            // A non-empty page shorter than the page size must be the last page, so the total is
            // worked out without a COUNT query. For example, page 3 with size 20 and 7 rows gives
            // 47. Otherwise, including a null page size, a separate COUNT runs on the unpaged
            // query.
            if (pagedMainInstances.Any() && pagedMainInstances.Count() < pageSize)
            {
                totalItemCount = (pageIndex - 1) * pageSize.Value + pagedMainInstances.Count();
            }
            else
            {
                totalItemCount = mainInstanceQueryable.Count();
            }

            return pagedMainInstances;
        }

        private IEnumerable<main_instance_data> GetPostProcessedMainInstances<TSort, TThenSort>
        (
            Expression<Func<cf_bp_main_instances, Boolean>> where, Expression<Func<cf_bp_main_instances, TSort>> sortExpression,
            SortDirection sortDirection,
            Expression<Func<cf_bp_main_instances, TThenSort>> thenExpression, SortDirection thenDirection,
            BPInstancesFilter filter,
            int pageIndex, int? pageSize, out int totalItemCount, List<string> eagerLoadingStrings = null)
        {
            // Gets the ordered matches from the query object, including the eager paths; the
            // post-processing condition is then applied in memory.
            var mainInstances = _InstanceQueryObject.DoViewQuery<TSort, TThenSort>(where,
                                            sortExpression, sortDirection, thenExpression, thenDirection, eagerLoadingStrings, _WebApiContext.AppContext);

            // The expression is compiled and run on the loaded instances, so the count and paging
            // below work on the filtered set.
            mainInstances = mainInstances.Where(filter.postProcessingExpression.Compile());
            totalItemCount = mainInstances.Count();
            if (pageSize != null)
            {
                mainInstances = mainInstances.Skip((pageIndex - 1) * pageSize.Value).Take(pageSize.Value);
            }
            return mainInstances.Select(mi => mi.main_instance_data);
        }


        /// <summary>
        /// Get List of BPInstance Views by bp ID
        /// </summary>
        /// <returns>A list of instances that match the arguments</returns>
        public List<BPInstanceView_New> GetBPInstanceDataByID<TSort, TThenSort>(
            int? bpId,
            bool includeArchivedInstance,
            Expression<Func<cf_bp_main_instances, TSort>> sortExpression,
            SortDirection sortDirection,
            Expression<Func<cf_bp_main_instances, TThenSort>> thenExpression,
            SortDirection thenDirection,
            bool useShowList,
            List<Guid> shownAttributesGroupingKeys,
            BPInstancesFilter filter,
            int pageIndex,
            int pageSize,
            out int totalItemCount,
            out Dictionary<Guid, List<BPInstanceAttrItem>> shownAttributeDict,
            bool forExport, string timeZone = "UTC",
            List<string> eagerLoadingStrings = null)
        {
            // Out values are set first so the early return below can leave with a count of 0 and a
            // null dictionary.
            totalItemCount = default;
            shownAttributeDict = default;

            // A filter with conflicting conditions cannot match anything, so no query runs.
            if (filter.FilterConflict)
            {
                return new List<BPInstanceView_New>();
            }

            // Attribute ids from all shown groupings; these limit which variable values are
            // preloaded.
            List<int> attributeList = new List<int>();

            if (shownAttributesGroupingKeys is not null && shownAttributesGroupingKeys.Any())
            {
                shownAttributeDict = new Dictionary<Guid, List<BPInstanceAttrItem>>();
                // Both repositories are disposed when the metadata has been read, before the
                // instance query runs.
                using (var datasetRepo = new DatasetRepository(_WebApiContext.AppContext))
                using (var bpRepo = new BusinessProcessRepository(_WebApiContext.AppContext))
                {
                    var pVarRows = datasetRepo.GetAttrGrpIdToDatasetMap(shownAttributesGroupingKeys);
                    foreach (Guid agk in shownAttributesGroupingKeys)
                    {
                        // Indexing pVarRows needs every shown key to be present in the map;
                        // members marked deleted are left out.
                        var attributes = pVarRows[agk].Where(d => !d.member.is_deleted);
                        var attributesGroupingKey = datasetRepo.FindAgk(agk);

                        foreach (cf_bp_dataset row in attributes)
                        {
                            BPInstanceAttrItem item = bpRepo.ConvertToBPInstanceAttrItem(row);
                            // Rows that do not convert to an attribute item are skipped, and so
                            // are their attribute ids. A grouping with no usable rows gets no
                            // dictionary entry.
                            if (item is not null)
                            {
                                item.attribute_grouping_name = attributesGroupingKey.attributes_grouping_name;
                                item.attribute_grouping_id = attributesGroupingKey.attributes_grouping_key_guid;
                                if (!shownAttributeDict.ContainsKey(agk))
                                {
                                    shownAttributeDict[agk] = new List<BPInstanceAttrItem> { item };
                                }
                                else
                                {
                                    shownAttributeDict[agk].Add(item);
                                }
                                attributeList.Add(row.attribute_id);
                            }
                        }
                    }
                }
            }

            var processesList = GetMainInstanceData
                                     (sortExpression, sortDirection, thenExpression, thenDirection, filter,
                                        includeArchivedInstance,
                                      pageIndex, pageSize, out totalItemCount, eagerLoadingStrings).ToList();

            // Ids of the instances on this page; only their variable values are preloaded.
            var instanceIdSet = processesList.Select(m => m.bp_instance_id).ToHashSet();
            var db = EntityModelHelper.GetEntityContext(_WebApiContext.AppContext);
            Dictionary<int, IEnumerable<main_instance_variable_data>> preloadVariablesByInstanceId = new();
            // With no variable columns or an empty page, the dictionary stays empty and every row
            // gets an empty variable list.
            if (attributeList.Count > 0 && instanceIdSet.Count > 0)
            {
                preloadVariablesByInstanceId = PreloadVariableData(db, instanceIdSet, attributeList);
            }

            // Each main instance becomes a view with converted dates, status, work lists and its
            // preloaded variable rows.
            var bpInstanceList = processesList.Select(mi => ConvertToBPInstanceView(mi, filter, timeZone, preloadVariablesByInstanceId)).ToList();
            // Raw variable rows are then turned into variable_list and, for on-screen use,
            // attachment sets.
            bpInstanceList = ProcessInstanceVariableData(bpInstanceList, forExport);
            return bpInstanceList;
        }


        /// <summary>
        /// Loads the variable rows for all given instances and attributes in one query, then groups
        /// them by instance in memory after AsEnumerable. Instances without rows get no key.
        /// </summary>
        private Dictionary<int, IEnumerable<main_instance_variable_data>> PreloadVariableData(IFormsEntities db,
            HashSet<int> instanceIdSet, List<int> attributeList)
        {
            return db.main_instance_variable_data.AsNoTracking()
                                 .Where(r => instanceIdSet.Contains(r.bp_instance_id) && attributeList.Contains(r.attribute_id))
                                 .AsEnumerable()
                                 .GroupBy(d => d.bp_instance_id)
                                 .ToDictionary(g => g.Key, g => g.AsEnumerable());
        }

        /// <summary>
        /// Reads the attachments of one data row that have no deleted_on value. Rows flagged
        /// is_deleted keep their file name but get -1 as both ids, the marker that
        /// UpdateSessionVariable skips.
        /// </summary>
        private List<AttachmentVariables> TryGetAttachmentData(main_instance_variable_data variableData)
        {
            return _WebApiContext.AppContext.GetPersistenceContext()
                     .cf_bp_data.Where(d => d.bp_data_id == variableData.bp_data_id).SelectMany
                     (d => d.cf_bp_attachment_data.Where(a => a.deleted_on == null)
                         .Select(a => new AttachmentVariables
                         {
                             file_name = a.file_name,
                             attachment_id = a.is_deleted ? -1 : a.attachment_id,
                             raw_attachment_id = a.is_deleted ? -1 : a.attachment_id
                         })).ToList();
        }

        /// <summary>
        /// Replays each instance's variable rows in bp_data_id order, keyed by member path, so the
        /// row with the highest id decides. For example, "a" at id 10 then null at id 12 removes
        /// the path, while null at 10 then "b" at 12 keeps "b".
        /// </summary>
        private List<BPInstanceView_New> ProcessInstanceVariableData(List<BPInstanceView_New> mainInstanceList, bool forExport)
        {
            foreach (var mainInstanceView in mainInstanceList)
            {
                var variableList = new Dictionary<string, VariableData>();
                mainInstanceView.variable_data = mainInstanceView.variable_data.OrderBy(item => item.bp_data_id).ToList();

                foreach (var variableData in mainInstanceView.variable_data)
                {
                    if (variableData.value == null)
                    {
                        if (variableList.ContainsKey(variableData.member_path))
                        {
                            variableList.Remove(variableData.member_path);
                        }
                    }
                    else
                    {
                        if (variableData.member_type == primitive_type.ATTACHMENT)
                        {
                            // Runs one attachment query per attachment variable row.
                            var attachments = TryGetAttachmentData(variableData);
                            if (attachments.Any())
                            {
                                // Exports do not collect attachment objects on the instance, but
                                // the variable still carries them for its cell text.
                                if (!forExport)
                                {
                                    mainInstanceView.attachments ??= new HashSet<AttachmentVariables>();
                                    mainInstanceView.attachments.UnionWith(attachments);
                                }

                                variableList[variableData.member_path] = new AttachmentVariableData
                                {
                                    attribute_id = variableData.attribute_id,
                                    member_path = variableData.member_path,
                                    values = attachments,
                                    member_type = variableData.member_type.ToString(),
                                    repeat_id = member.GetResumeIdFromMemberPath(variableData.member_path)
                                };
                                // Skips the plain-value entry below, which is used only when the
                                // attachment lookup finds nothing.
                                continue;
                            }
                        }

                        // Non-attachment values, and attachment rows without live attachments,
                        // become a single-value entry; repeat_id is taken from the member path.
                        variableList[variableData.member_path] = new VariableData
                        {
                            attribute_id = variableData.attribute_id,
                            member_path = variableData.member_path,
                            values = new[] { variableData.value },
                            member_type = variableData.member_type.ToString(),
                            repeat_id = member.GetResumeIdFromMemberPath(variableData.member_path)
                        };
                    }
                }

                mainInstanceView.variable_list = variableList.Values.ToList();
            }
            return mainInstanceList;
        }

        /// <summary>
        /// Maps one main_instance_data row to the view used by the report. Dates are moved from UTC
        /// to timeZone, the status takes account of troubled active steps, and worker ids are
        /// grouped by step type.
        /// </summary>
        public BPInstanceView_New ConvertToBPInstanceView(main_instance_data mainInstance,
            BPInstancesFilter filter,
            string timeZone, Dictionary<int, IEnumerable<main_instance_variable_data>> preloadVariableData)
        {
            var newBPInstance = new BPInstanceView_New();
            var workerInstanceList = mainInstance.worker_instance_data;

            IEnumerable<WorkerInstanceViewForInstanceTable> initWorkInstanceList = new List<WorkerInstanceViewForInstanceTable>();
            // Active work includes a worker that is not completed, scheduled or terminated and is
            // either top-level or has a parent in progress. The sequence is deferred, so each
            // enumeration converts the workers again.
            initWorkInstanceList = workerInstanceList.Where(w =>
                                           w.status != RoutingInstanceStatus.Completed
                                        && w.status != RoutingInstanceStatus.Scheduled
                                        && w.status != RoutingInstanceStatus.Terminated
                                        && (!w.parent_instance_id.HasValue || w.parent_status == RoutingInstanceStatus.InProgress))
                .Select(wi => ConvertToWorkerInstanceView(wi, timeZone));

            newBPInstance.hasError = mainInstance.has_error;
            newBPInstance.bp_instance_id = mainInstance.bp_instance_id;

            // Titles of instances started by a snapshot user go through ParseTitle, which replaces
            // stored built-in user names.
            newBPInstance.title = mainInstance.snapshot_user_id.HasValue ?
                 ParseTitle(mainInstance.snapshot_user_id.Value, mainInstance.title) : mainInstance.title;

            // An in-progress instance with any suspended, failed or past-due active step is shown
            // as Running; every other status is kept as stored.
            newBPInstance.main_status = mainInstance.status != RoutingMainInstanceStatus.InProgress
                   ? (mainInstance.status)
                   : (initWorkInstanceList.Any(w => w.status == RoutingInstanceStatus.Suspended
                                               || w.status == RoutingInstanceStatus.Failed
                                               || w.status == RoutingInstanceStatus.PastDue)
                      ? RoutingMainInstanceStatus.Running

                      : mainInstance.status);
            // Suspended, completed, discarded and terminated instances show no work items; others
            // show their active non-completed work.
            newBPInstance.work_instances = mainInstance.status is RoutingMainInstanceStatus.Suspended or
                                                   RoutingMainInstanceStatus.Completed or
                                                   RoutingMainInstanceStatus.Discarded or
                                                   RoutingMainInstanceStatus.Terminated ?
                                                                  new List<WorkerInstanceViewForInstanceTable>() :
                                                                  initWorkInstanceList.Where(w =>
                                                                 w.status != RoutingInstanceStatus.Completed);
            newBPInstance.process_id = mainInstance.process_id;
            newBPInstance.process_name = mainInstance.process_name;
            newBPInstance.bp_id = mainInstance.bp_id;
            var userSnapshot = new cf_user_snapshot
            {
                user_id = mainInstance.snapshot_user_id,
                username = mainInstance.snapshot_username,
                email = mainInstance.snapshot_email,
                displayname = mainInstance.snapshot_displayname,
                sid = mainInstance.snapshot_sid
            };
            newBPInstance.initiator = new UserStubDC(userSnapshot);
            newBPInstance.initiator_ip_address = mainInstance.initiator_ip_address;
            // Stored times are treated as UTC and converted to the requested zone, then formatted
            // as yyyy-MM-ddTHH:mm:ss.fff with no offset. A missing value stays null.
            newBPInstance.last_updated = mainInstance.last_updated.HasValue
                                       ? TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                                           DateTime.SpecifyKind((DateTime)mainInstance.last_updated, DateTimeKind.Utc),
                                             "UTC", timeZone).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff")
                                       : null;
            newBPInstance.start_date = mainInstance.start_date.HasValue
                                       ? TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                                           DateTime.SpecifyKind((DateTime)mainInstance.start_date, DateTimeKind.Utc),
                                             "UTC", timeZone).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff")
                                       : null;
            newBPInstance.end_date = mainInstance.end_date.HasValue
                                     ? TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                                           DateTime.SpecifyKind((DateTime)mainInstance.end_date, DateTimeKind.Utc),
                                             "UTC", timeZone).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff")
                                     : null;
            // Instances with no preloaded variables get an empty list, so later steps never see
            // null.
            preloadVariableData.TryGetValue(mainInstance.bp_instance_id, out var variableData);
            newBPInstance.variable_data = variableData ?? new List<main_instance_variable_data>();
            // Null unless both dates exist. With weekends included, it is the UTC difference in
            // minutes, so two hours gives 120. Otherwise the helper measures between the
            // zone-converted dates, and a null IncludeWeekends counts as excluding them.
            newBPInstance.cycle_time = mainInstance.start_date.HasValue && mainInstance.end_date.HasValue ?
                                            (filter.IncludeWeekends.HasValue && filter.IncludeWeekends.Value) ?
                                                ((DateTime)mainInstance.end_date - (DateTime)mainInstance.start_date).TotalMinutes
                                                : DateTimeHelper.DateDiffExcludingWeekends(
                                                TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                                                DateTime.SpecifyKind((DateTime)mainInstance.start_date, DateTimeKind.Utc),
                                             "UTC", timeZone),
                                                TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                                                DateTime.SpecifyKind((DateTime)mainInstance.end_date, DateTimeKind.Utc),
                                             "UTC", timeZone))
                                            : (double?)null;


            // The suspended_* lists pick active worker ids by step type only; the status limits
            // come from initWorkInstanceList.
            newBPInstance.suspended_service_tasks = initWorkInstanceList.Where(w => w.step_type == nameof(StepType.serviceTask))
                                                      .Select(a => a.worker_id);
            newBPInstance.suspended_signal_events = initWorkInstanceList.Where(w => w.step_type == nameof(StepType.catchEvent)
                                                         || w.step_type == nameof(StepType.throwEvent))
                                                      .Select(a => a.worker_id);
            newBPInstance.suspended_error_events = initWorkInstanceList.Where(w => w.step_type == nameof(StepType.endEvent)
                                                         && w.step_sub_type == EndEventSubType.error.ToString())
                                                      .Select(a => a.worker_id);
            // Gateway steps are recognised by their step type strings, with both the converging
            // and diverging forms listed.
            newBPInstance.suspended_gateways = initWorkInstanceList.Where(w => w.step_type == "excl-con" || w.step_type == "excl-div"
                                                         || w.step_type == "incl-con" || w.step_type == "incl-div"
                                                         || w.step_type == "para-con" || w.step_type == "para-div")
                                                      .Select(a => a.worker_id);
            newBPInstance.suspended_sub_processes = initWorkInstanceList.Where(w => w.step_type == nameof(StepType.callActivity)
                                                         || w.step_type == nameof(StepType.inlineSubProcess)
                                                         || w.step_type == nameof(StepType.eventSubProcess))
                                                      .Select(a => a.worker_id);
            // Counts active steps that are suspended, failed or past due; this count drives the
            // Running status above.
            newBPInstance.suspended_tasks_count = initWorkInstanceList.Where(w => w.status == RoutingInstanceStatus.Suspended
                                                         || w.status == RoutingInstanceStatus.Failed
                                                         || w.status == RoutingInstanceStatus.PastDue)
                                                      .Count();
            // Taken from the full worker list without the status filter: top-level end events,
            // whatever their status.
            newBPInstance.finished_work_instances = workerInstanceList.Where(wi => wi.parent_instance_id == null && wi.step_type == nameof(StepType.endEvent))
                                                      .Select(wi => ConvertToWorkerInstanceView(wi, timeZone));
            newBPInstance.is_archived = mainInstance.is_archived;
            return newBPInstance;
        }

        /// <summary>
        /// Copies one worker row into the table view. Names of deleted steps are wrapped by a
        /// resource format, the start date is converted to timeZone, and approvers are loaded only
        /// when the row asks for them.
        /// </summary>
        public WorkerInstanceViewForInstanceTable ConvertToWorkerInstanceView(
                worker_instance_data workerInstance, string timeZone)
        {
            var newWorkerInstance = new WorkerInstanceViewForInstanceTable();
            newWorkerInstance.worker_id = workerInstance.worker_id;
            newWorkerInstance.resume_id = workerInstance.resume_id;
            newWorkerInstance.step_name = workerInstance.step_deleted ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, workerInstance.step_name) : workerInstance.step_name;
            newWorkerInstance.step_type = workerInstance.step_type;
            newWorkerInstance.step_sub_type = workerInstance.step_sub_type;
            newWorkerInstance.milestone_name = workerInstance.milestone_name;
            newWorkerInstance.form_name = workerInstance.form_name;
            newWorkerInstance.status = workerInstance.status;
            if (workerInstance.start_date is not null)
            {
                newWorkerInstance.step_start_date = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(
                    DateTime.SpecifyKind((DateTime)workerInstance.start_date, DateTimeKind.Utc),
                    "UTC",
                    timeZone).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff");
            }
            if (workerInstance.get_approvers)
            {
                newWorkerInstance.approver_list = GetApproverList(workerInstance);
            }

            return newWorkerInstance;
        }

        /// <summary>
        /// With no task owner, lists each approver's snapshot display name or else the team name,
        /// formatting deleted teams like deleted steps. With an owner, returns only the owner's
        /// display name.
        /// </summary>
        public List<string> GetApproverList(worker_instance_data worker_instance_data)
        {
            if (worker_instance_data.task_owner_user_id == null)
            {
                return worker_instance_data.cf_bp_worker_instnc_to_resume.cf_bp_instance_approvers.Select(a => a.cf_user_snapshot != null ?
                    a.cf_user_snapshot.GetDisplayName()
                : (a.team.is_deleted ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, a.team.name) : a.team.name)).ToList();
            }
            else
            {
                var user = new cf_user_snapshot()
                {
                    user_id = (int)(worker_instance_data.task_owner_user_id),
                    username = worker_instance_data.task_owner_username,
                    displayname = worker_instance_data.task_owner_displayname
                };
                var fullName = user.GetDisplayName();
                return new List<string> { fullName };
            }
        }

        /// <summary>
        /// For a built-in user id with a stored name, replaces every occurrence of that stored name
        /// in the title with the user's display string; other titles are returned unchanged.
        /// </summary>
        public string ParseTitle(int user_id, string title)
        {
            var builtInUser = BuiltInUsers.GetBuiltInUser(user_id);

            if (builtInUser is not null && builtInUser.dbName is not null)
            {
                return title.Replace(builtInUser.dbName, builtInUser.ToString());
            }
            return title;
        }
    }
}
