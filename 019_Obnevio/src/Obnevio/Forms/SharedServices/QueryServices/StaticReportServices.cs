/*
 * Serves saved static reports (stored snapshots of a report view) to the API: it lists, reads,
 * creates, renames, favourites, shares and deletes them. A list request builds one filter
 * expression, uses it for both the total count and the paged, sorted query, and turns each entity
 * into a data contract. A single-report read also loads its rows, columns, totals and chart
 * settings through the database helper. Creation saves the report row first and then hands
 * generation to the routing engine, either through a service call or as a task file. Both
 * constructors run Initialize last, because it needs the API context and loads the user's
 * favourites that sorting and the isFav flag depend on.
 */
using SharedServices.DataContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using FormsModel.SharedContracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.Web;
using System.Threading;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class StaticReportServices : ApiQueryServices
    {
        /// <summary>
        /// Identity of the caller, used when a generation request is sent or written to a task
        /// file.
        /// </summary>
        private ObnevioIdentity _CurrentUser;
        private StaticReportQueryObject _StaticReportQueryObject;
        private StaticReportDbHelper _DbHelper;
        /// <summary>
        /// Ids of the current user's favourite reports, loaded once in Initialize. The favourite
        /// sort keys and every isFav flag read this same list.
        /// </summary>
        private List<int> _FavStaticReports;

        /// <summary>
        /// With no auth key the identity comes from the HTTP request. Otherwise it is built from
        /// the logon stub with an empty authentication code.
        /// </summary>
        public StaticReportServices(IWebApiContext webApiContext): base(webApiContext)
        {
            if (_WebApiContext.Authkey == null)
            {
                _CurrentUser = (ObnevioIdentity)HttpContext.Current.User.Identity;
            }
            else
            {
                var user = _WebApiContext.CurrentLogonUserStub;
                _CurrentUser = new ObnevioIdentity(user.FullUserName, Guid.Empty, user.SID, user.TenantId, user.UserId);
            }
            Initialize();
        }

        public StaticReportServices(IEntityContext appContext, ObnevioIdentity currentUser) : base(appContext, currentUser)
        {
            _CurrentUser = currentUser;
            Initialize();
        }

        /// <summary>
        /// Runs after _WebApiContext has been set by the base constructor, since every helper
        /// created here reads from it.
        /// </summary>
        private void Initialize()
        {
            _StaticReportQueryObject = new StaticReportQueryObject();
            _DbHelper = new StaticReportDbHelper(_WebApiContext.AppContext);
            _FavStaticReports = _WebApiContext.StaticReportRepository.GetFavoriteList(_WebApiContext.CurrentLogonUserStub.UserId);
        }

        /// <summary>
        /// totalCount is computed with the same where expression as the page, so it is the number
        /// of all matching reports, not the number returned for this page of limit and offset.
        /// </summary>
        public StaticReportInstanceDCListResponse GetByBpId(int bpId, string filter, int limit, int offset, string sort, string thenSortBy)
        {
            var response = new StaticReportInstanceDCListResponse();

            Expression<Func<cf_bp_static_reports, bool>> whereExpression = GetWhereExpression(bpId, filter);

            response.totalCount = _StaticReportQueryObject.DoQueryForCounts(whereExpression, _WebApiContext.AppContext);
            response.staticReports = new StaticReportInstanceDCList();
            foreach (var sr in DoListQuery(whereExpression, limit, offset, sort, thenSortBy))
            {
                response.staticReports.Add(ConvertToDataContract(sr));
            }

            return response;
        }
        /// <summary>
        /// bpId 0 means any process and a null filter means no text filter. A text filter matches
        /// the report name, the view name, any mapped process name or the creator. For example,
        /// bpId 0 and filter "Q3" keep every visible report whose name, view, process or creator
        /// contains "Q3".
        /// </summary>
        private Expression<Func<cf_bp_static_reports, bool>> GetWhereExpression(int bpId, string filter)
        {
            Expression<Func<cf_bp_static_reports, bool>> whereExpression = sr =>
            (bpId == 0 || sr.static_report_process_mapping.Any(bp => bp.bp_id == bpId)) &&
            (filter == null || sr.name.Contains(filter) || sr.sr_def_name.Contains(filter)
            || sr.static_report_process_mapping.Any(bp => bp.cf_business_processes.name.Contains(filter)) || sr.created_by.Contains(filter));

            if (bpId != 0)
            {
                _WebApiContext.StaticReportRepository.GetStaticReportInstancesByBpId(bpId);
            }
            else
            {
                var entCon = _WebApiContext.AppContext.GetPersistenceContext();
                var _ = entCon.cf_bp_static_reports;
            }
            // Users without the snapshot admin role in any tenant get an extra condition. They see
            // reports they created, reports assigned to them as a user, and, unless they are a
            // participant, reports assigned to one of their groups.
            if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsSystemRole.SnapshotAdmin, TenantScope.Any))
            {
                var groupSids = CymeTixRoles.Current.GetAllGroupSids(_WebApiContext.AppContext);
                var userSid = ((ObnevioIdentity)HttpContext.Current.User.Identity).SID;
                var isParticipant = CymeTixRoles.Current.IsParticipant(_WebApiContext.AppContext);

                // The values are captured before they go into the expression, so each record is
                // checked against fixed values rather than calling the role helper again.
                whereExpression = whereExpression.And(sr => sr.created_by_sid == userSid || sr.static_report_security.Any(srs => srs.type == (short?)AssigneeType.User && srs.user_group_sid == userSid)
                || !isParticipant && sr.static_report_security.Any(srs => srs.type == (short?)AssigneeType.Group && groupSids.Contains(srs.user_group_sid))
                );
            }
            return whereExpression;
        }

        /// <summary>
        /// Passes includeDetails as true, so the single-report result also carries rows, column
        /// definitions, totals and chart settings.
        /// </summary>
        public StaticReportInstanceDC Get(int sr_id, string filter, int limit, int offset, string sort, string type)
        {
            return ConvertToDataContract(_WebApiContext.StaticReportRepository.GetStaticReportInstance(sr_id), filter, limit, offset, sort, type, true);
        }

        /// <summary>
        /// The order has three levels: the requested sort, then the secondary sort, and finally
        /// name ascending. This keeps ties in a fixed order across pages. For example, sort
        /// "createdBy_asc" with thenSortBy "type_des" orders by creator, then by type key, then by
        /// name.
        /// </summary>
        private IEnumerable<cf_bp_static_reports> DoListQuery(Expression<Func<cf_bp_static_reports, bool>> where, int limit, int offset, string sort, string thenSortBy)
        {
            dynamic sortObj = GetSortingMode(sort);
            dynamic thenSortObj = GetSortingMode(thenSortBy);
            dynamic nameThenSortObj = GetSortingMode("name_asc");

            return _StaticReportQueryObject.DoQuery(
                where,
                sortKey: sortObj.SortKey,
                sortDirection: sortObj.SortDirection,
                thenByExpression: thenSortObj.SortKey,
                thenByDirection: thenSortObj.SortDirection,
                nameThenByExpression: nameThenSortObj.SortKey,
                nameThenByDirection: nameThenSortObj.SortDirection,
                limit: limit,
                offset: offset,
                appContext: _WebApiContext.AppContext);
        }

        /// <summary>
        /// Maps a sort token, a field plus "_asc" or "_des", to a key expression and a direction.
        /// Any unknown or null token falls to the default case, which puts favourites first.
        /// </summary>
        private IQuerySortParameter GetSortingMode(string sortStr)
        {
            switch (sortStr)
            {   
                case "favorite_des":
                    return new QuerySortParameter<cf_bp_static_reports, bool>
                    {
                        SortKey = sr => _FavStaticReports.Contains(sr.sr_id),
                        SortDirection = SortDirection.Descending
                    };
                case "favorite_asc":
                    return new QuerySortParameter<cf_bp_static_reports, bool>
                    {
                        SortKey = sr => _FavStaticReports.Contains(sr.sr_id),
                        SortDirection = SortDirection.Ascending
                    };
                case "name_des":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.name,
                        SortDirection = SortDirection.Descending
                    };
                case "name_asc":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.name,
                        SortDirection = SortDirection.Ascending
                    };
                case "createdAt_des":
                    return new QuerySortParameter<cf_bp_static_reports, DateTime>
                    {
                        SortKey = sr => sr.created_at,
                        SortDirection = SortDirection.Descending
                    };
                case "createdAt_asc":
                    return new QuerySortParameter<cf_bp_static_reports, DateTime>
                    {
                        SortKey = sr => sr.created_at,
                        SortDirection = SortDirection.Ascending
                    };
                case "createdBy_des":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.created_by,
                        SortDirection = SortDirection.Descending
                    };
                case "createdBy_asc":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.created_by,
                        SortDirection = SortDirection.Ascending
                    };
                case "viewName_des":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.sr_def_name,
                        SortDirection = SortDirection.Descending
                    };
                case "viewName_asc":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.sr_def_name,
                        SortDirection = SortDirection.Ascending
                    };
                case "type_des":
                    // Types up to 1 are used as they are. Higher types sort by chart type shifted
                    // by 2, so each chart type gets its own key. For example, a report with type 2
                    // and chart_type 1 gets the key 3.
                    return new QuerySortParameter<cf_bp_static_reports, ReportType>
                    {
                        SortKey = sr => (int)sr.type <= 1 ? sr.type : (ReportType)(sr.chart_type + 2),
                        SortDirection = SortDirection.Descending
                    };
                case "type_asc":
                    return new QuerySortParameter<cf_bp_static_reports, ReportType>
                    {
                        SortKey = sr => (int)sr.type <= 1 ? sr.type : (ReportType)(sr.chart_type + 2),
                        SortDirection = SortDirection.Ascending
                    };
                case "processes_des":
                    // Uses the alphabetically first mapped process name. A report with no
                    // processes gets null, so it sorts together with other reports that have none.
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.static_report_process_mapping.Count == 0 ? null
                        : sr.static_report_process_mapping.Select(bp => bp.cf_business_processes.name).OrderBy(name => name).FirstOrDefault(),
                        SortDirection = SortDirection.Descending
                    };
                case "processes_asc":
                    return new QuerySortParameter<cf_bp_static_reports, string>
                    {
                        SortKey = sr => sr.static_report_process_mapping.Count == 0 ? null
                        : sr.static_report_process_mapping.Select(bp => bp.cf_business_processes.name).OrderBy(name => name).FirstOrDefault(),
                        SortDirection = SortDirection.Ascending
                    };
                default:
                    return new QuerySortParameter<cf_bp_static_reports, bool>
                    {
                        SortKey = sr => _FavStaticReports.Contains(sr.sr_id),
                        SortDirection = SortDirection.Descending
                    };
            }
        }

        /// <summary>
        /// The default values apply to list items, which pass only sr. Only Get passes
        /// includeDetails, so list items carry no row data. A null entity yields an empty contract,
        /// not an exception.
        /// </summary>
        private StaticReportInstanceDC ConvertToDataContract(cf_bp_static_reports sr, string filter = "", int limit = 20, int offset = 0, string sort = "id_asc", string type = "Int32", bool includeDetails = false)
        {
            var sr_dc = new StaticReportInstanceDC();
            if (sr != null)
            {
                sr_dc.sr_id = sr.sr_id;

                sr_dc.isFav = _FavStaticReports.Contains(sr.sr_id);
                sr_dc.name = sr.name;
                sr_dc.srDefName = sr.sr_def_name;
                sr_dc.processNames = sr.static_report_process_mapping.Select(bp => bp.cf_business_processes.name)
                                                                       .OrderBy(name => name).ToList();
                sr_dc.type = sr.type;
                sr_dc.chartType = sr.chart_type;
                sr_dc.created_by = sr.created_by;
                // created_at is stored in UTC and is shown in the logged-on user's time zone.
                sr_dc.created_at = TimeZoneInfo.ConvertTimeFromUtc(sr.created_at, _WebApiContext.CurrentLogonUserStub.GetTimeZone());
                sr_dc.status = sr.status;

                // isAdmin is set only for requests without an auth key. Auth-key callers always
                // get the contract's default value.
                if (_WebApiContext.Authkey == null)
                {
                    sr_dc.isAdmin = CymeTixRoles.Current.IsSnapshotAdmin(_WebApiContext.AppContext, sr.sr_id);
                }
                if (includeDetails)
                {
                    sr_dc.details = GetSrInstanceDetails(sr, filter, limit, offset, GetSafeSort(sort), type);
                }
            }
            return sr_dc;
        }

        /// <summary>
        /// Accepts only "id" or "col" plus digits, followed by "_asc" or "_des". Anything else
        /// becomes "id_asc". For example, "col12_des" is kept, while "name_asc", "col_asc" and null
        /// all become "id_asc".
        /// </summary>
        private string GetSafeSort(string sort)
        {
            Regex pattern = new Regex(@"^(id|col[0-9]+)_(asc|des)$");

            if (sort != null && pattern.IsMatch(sort))
            {
                return sort;
            }
            return "id_asc";
        }

        /// <summary>
        /// The text filter is applied only to Simple reports. Other types pass an empty filter, so
        /// their row count and rows are never narrowed by the filter.
        /// </summary>
        private SrInstanceDetailsDC GetSrInstanceDetails(cf_bp_static_reports sr, string filter, int limit, int offset, string sort, string type)
        {
            var srDetail_dc = new SrInstanceDetailsDC();

            var isSimple = sr.type == ReportType.Simple;
            var wildCardFilter = isSimple ? filter : "";
            srDetail_dc.count = _DbHelper.GetRowCount(sr.sr_id, wildCardFilter);
            // Without stored column definitions no row data is loaded, because each value is
            // interpreted through its column's entry. The count is still filled in.
            if (sr.cols != null)
            {
                srDetail_dc.cols = Newtonsoft.Json.JsonConvert.DeserializeObject<StaticReportColumnsDC>(sr.cols);
                srDetail_dc.data = GetStaticReportRowDCList(sr.sr_id, isSimple, wildCardFilter, limit, offset, sort, type, srDetail_dc.cols);
            }
            if (sr.total != null)
            {
                srDetail_dc.total = Newtonsoft.Json.JsonConvert.DeserializeObject<List<object>>(sr.total);
            }
            if (sr.chart_config != null)
            {
                srDetail_dc.chart_config = Newtonsoft.Json.JsonConvert.DeserializeObject<ChartConfig>(sr.chart_config);
            }
            return srDetail_dc;
        }

        /// <summary>
        /// Relies on GetSafeSort having produced "field_direction". For example, "col3_des" gives
        /// sort column "col3" and a descending order. Each row may hold no more values than cols
        /// has entries, because values are matched to columns by index.
        /// </summary>
        private StaticReportRowDCList GetStaticReportRowDCList(int srId, bool isSimple, string filter, int limit, int offset, string sort, string type, StaticReportColumnsDC cols)
        {
            var staticReportRows = _DbHelper.GetStaticReportData(srId, isSimple, filter, sort.Split('_')[0], type, sort.Split('_')[1] == "asc", offset, limit);
            var staticReportRowDCList = new StaticReportRowDCList();

            foreach (var r in staticReportRows)
            {
                StaticReportRowDC rowDC = new StaticReportRowDC(false);

                for (var i = 0; i < r.Count; i++)
                {
                    var value = r[i];
                    if (value != null)
                    {
                        // Values of a Multiple column are joined into a comma-separated string.
                        // For example, ["a","b"] becomes "a,b". For a collection column, each
                        // inner list is joined on its own and null entries are kept, so
                        // [["a","b"], null] becomes ["a,b", null].
                        if (cols[i].attrType == AttributeType.Multiple && value is List<object>)
                        {
                            if (cols[i].collectionName == null)
                            {
                                value = string.Join(",", (List<object>)value);
                            }
                            else
                            {
                                value = ((List<object>)value).Select(v => v != null ? string.Join(",", (List<object>)v) : null).Cast<object>().ToList();
                            }
                        }

                        if (value != null && value.GetType().Name == typeof(List<>).Name) // compares the generic type name, so nested lists match too
                        {
                            // Lists are then reduced. A list of only nulls becomes null, and a
                            // one-element list is unwrapped up to two levels deep. For example,
                            // [["x"]] becomes "x", while ["x","y"] stays a list.
                            if (((List<object>)value).All(v => v == null))
                            {
                                value = null;
                            }
                            else if (((List<object>)value).Count == 1)
                            {
                                value = ((List<object>)value)[0];
                                if (value != null && value.GetType().Name == typeof(List<>).Name) // compares the generic type name, so nested lists match too
                                {
                                    if (((List<object>)value).Count == 1)
                                    {
                                        value = ((List<object>)value)[0];
                                    }
                                }
                            }
                        }
                    }
                    rowDC.rowData.Add(value);
                }
                staticReportRowDCList.Add(rowDC);
            }
            return staticReportRowDCList;
        }

        /// <summary>
        /// The creator's display name and SID come from the latest stored snapshot of the logged-on
        /// user. Only the view ids and the chart settings are taken from the request.
        /// </summary>
        public int CreateStaticReport(StaticReportInstanceDC sr)
        {
            cf_user_snapshot currentUser = cf_user_snapshot.GetLatestUserSnapshotByUserId(_WebApiContext.AppContext, _WebApiContext.CurrentLogonUserStub.UserId);
            return CreateStaticReport(sr.name, currentUser.GetDisplayName(), currentUser.sid, sr.view_id, sr.subview_id, sr.details?.chart_config);
        }

        /// <summary>
        /// The checks run in this order: the view must be a valid published view, the name must not
        /// be blank or whitespace, and no report may already have this name. Each failure throws a
        /// logged exception before anything is written.
        /// </summary>
        public int CreateStaticReport(string name, string createdBy, string createdBySid, int viewId, int subViewId, ChartConfig fecc, string language = null, ScheduledEmailTaskParameters emailParams = null)
        {
            if (!cf_view_profile_by_bp.ValidateViewProfile(_WebApiContext.AppContext, viewId))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.StaticReport_PublishedViewNotFound);
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BadArgument_Null);
            }

            if (_WebApiContext.StaticReportRepository.StaticReportExists(name))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.StaticReport_Duplicate, name);
            }

            var currentView = cf_view_profile_by_bp.GetViewProfile(_WebApiContext.AppContext, viewId);
            var srDefinition = report_subview.GetReportSubView(_WebApiContext.AppContext, subViewId);
            // The chart type is chosen in steps. If the subview has no saved chart config, the
            // default value is used. Otherwise the caller's chart type is used, or the saved chart
            // type when the caller gives none.
            var savedChartConfig = srDefinition.cf_bp_chart_config.FirstOrDefault();

            var staticReportInstance = _WebApiContext.StaticReportRepository.CreateNewStaticReportInstance(
                name,
                created_by: createdBy,
                created_by_sid: createdBySid,
                sr_def_name: currentView.view_name,
                processes: currentView.cf_business_processes,
                type: srDefinition.type,
                chart_type: savedChartConfig == null ? default : (fecc?.ChartType ?? savedChartConfig.chart_type)
                );

            // The report row is committed before generation is requested, and its id is read only
            // afterwards. Generation therefore refers to a report that already exists, in the
            // Creating state that UpdateName checks for.
            _WebApiContext.AppContext.Commit();

            int sr_id = staticReportInstance.sr_id;

            if (emailParams != null)
            {
                // The export parameters get the new id only when the task will send an email or
                // save the result. Otherwise they are passed on unchanged.
                if (emailParams.SendEmail || emailParams.SaveToObnevio)
                {
                    emailParams.exportParameters.SrId = sr_id;
                }
            }

            // if routing engine is up, call routing engine to generate the static report
            var RouterServiceProxy = new RoutingEngineServiceProxy();
            if (RouterServiceProxy.IsRoutingEngineRunning())
            {
                // If no language is given, the name of the current thread's culture is used, both
                // here and in the task file.
                RouterServiceProxy.GenerateStaticReport(_CurrentUser, viewId, subViewId, sr_id, fecc, language ?? Thread.CurrentThread.CurrentCulture.Name, emailParams);
                _WebApiContext.AppContext.DebugLog($"Static Report generation for {sr_id} sent to routing static report generation queue.", "CreateStaticReport");
                return sr_id;
            }
            else
            {
                // otherwise, write a task to the task folder for routing engine
                var serviceRoot = Path.Combine(InstallProperty.ProgramDataRootPath, "SrGenerationTask");
                // A new GUID as the file name gives each task its own file in the task folder, so
                // two creations never overwrite each other's task.
                var taskFilePath = Path.Combine(serviceRoot, Guid.NewGuid().ToString());
                var srGenerationTask = new SrGenerationTask()
                {
                    currentUser = new ObnevioIdentity(_CurrentUser.Name, _CurrentUser.AuthenticationCode, _CurrentUser.SID, _CurrentUser.TenantId, _CurrentUser.UserId),
                    viewId = viewId,
                    subViewId = subViewId,
                    srId = sr_id,
                    fecc = fecc,
                    culture = language ?? Thread.CurrentThread.CurrentCulture.Name,
                    scheduledEmailTaskParameters = emailParams
                };
                File.WriteAllText(taskFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(srGenerationTask));
                _WebApiContext.AppContext.DebugLog($"Routing engine not running, add static report generation task for view {viewId}, subView {subViewId}, static report {sr_id} at {taskFilePath}.", "CreateStaticReport");
                return sr_id;
            }
        }

        /// <summary>
        /// Only an empty or null name is rejected here, so a name made of spaces passes this check,
        /// unlike in creation. A report that is still being created cannot be renamed, and the new
        /// name must not clash with another report.
        /// </summary>
        public void UpdateName(int sr_id, string newName)
        {
            if (string.IsNullOrEmpty(newName))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BadArgument_Null);
            }

            var currentSr = _WebApiContext.StaticReportRepository.GetStaticReportInstance(sr_id);
            if (currentSr.status == StaticReportStatus.Creating)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.StaticReport_IsCreating);
            }
            else if (_WebApiContext.StaticReportRepository.StaticReportExists(sr_id, newName))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.StaticReport_Duplicate, newName);
            }

            _WebApiContext.StaticReportRepository.UpdateName(sr_id, newName);
        }

        public void SetFavorite(int user_id, int sr_id, bool isFav)
        {
            _WebApiContext.StaticReportRepository.SetFavorite(user_id, sr_id, isFav);
        }

        /// <summary>
        /// Returns the distinct user and group SIDs that have access to any of the given reports.
        /// Because of Distinct, a SID shared by several reports appears only once.
        /// </summary>
        public List<string> GetAccessRights(int[] srIds)
        {
            return _WebApiContext.StaticReportRepository.GetAccessRights(srIds)
                .Select(s => s.user_group_sid)
                .Distinct()
                .ToList();

        }

        /// <summary>
        /// Hands the report ids and SIDs to the repository in a single call. The same SID list is
        /// used for every report.
        /// </summary>
        public void SetAccessRights(int[] srIds, IEnumerable<string> userGroupSids)
        {
            _WebApiContext.StaticReportRepository.SetAccessRights(srIds, userGroupSids);
        }

        /// <summary>
        /// Deletion is done entirely in the repository. This method runs no checks of its own
        /// before the call, such as on status or on who created the report.
        /// </summary>
        public void DeleteStaticReports(int[] srList)
        {
            _WebApiContext.StaticReportRepository.DeleteStaticReports(srList);
        }
    }
}
