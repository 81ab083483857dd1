/*
 * Maps a report view between its database entities and a JSON data contract, and writes changes
 * back. Reading fills Name, BpList, Users and SubViews from a cf_view_profile_by_bp row and turns
 * each report_subview into a SubViewProfile. The GetDataFromDb paths open their own
 * CymeTixEntities in _DB and dispose it afterwards, while the IncludeDefault paths query through
 * the caller's context. For writing, callers first set BpList, Users and SubViews, for example
 * through SetBpList and SetSubViews. CreateDataInDb or UpdateDataToDb then take _DB from the
 * application context, open a ViewRepository, rebuild process links, sub view child rows and
 * security rows, and save. Static members list, filter and delete views, and the remaining methods
 * validate attribute grouping keys and rewrite their guids for copied reports.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using DateTime = System.DateTime;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Serialized as "view" with an empty namespace; the DataMember Order values fix the output
    /// order, from viewid at 0 to subViews at 17.
    /// </summary>
    [DataContract(Name = "view", Namespace = "")]
    public class ViewProfile : BaseModel
    {
        /// <summary>
        /// Created by CreateDataInDb and UpdateDataToDb and disposed in their finally blocks.
        /// InnerUpdateDataToDb, UpdateReportSubViews and CreateViewProfileInDb read it, so they
        /// only work while one of those two calls is running.
        /// </summary>
        private global::Forms.Persistence.EntityFramework.Repositories.ViewRepository _ViewRepository;

        [DataMember(Order = 0, Name = "viewid")]
        public int ViewId { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Each entry carries a sid in vl, "u" for a user or "g" for a group in tp, and a display
        /// name in dn. When saving, only vl is read, and it is matched first against users and then
        /// against groups.
        /// </summary>
        [DataMember(Order = 7, Name = "users")]
        public ViewUserList Users { get; set; }

        /// <summary>
        /// Serialized list of the processes the view belongs to. ConvertBpList fills it from
        /// ReportBps when reading; for saving, SetBpList sets it before SetReportBps resolves its
        /// ids into entities.
        /// </summary>
        [DataMember(Order = 8, Name = "bpList")]
        public List<ViewBusinessProcess> BpList { get; private set; }

        [DataMember(Order = 9, Name = "externalUrl")]
        public string ExternalUrl { get; set; } // if this is an external view

        [DataMember(Order = 10, Name = "starred")]
        public bool Starred { get; set; }

        [DataMember(Order = 10, Name = "includeArchivedInst")]
        public bool IncludeArchivedInst { get; set; }

        [DataMember(Order = 11, Name = "uniqueId")]
        public Guid UniqueId { get; set; }

        /// <summary>
        /// SubViews starts empty so that SetSubViews and the default-view path can Add to it.
        /// Archived instances are included unless a stored view or a caller sets otherwise.
        /// </summary>
        public ViewProfile()
        {
            SubViews = new List<SubViewProfile>();
            IncludeArchivedInst = true;
        }

        /// <summary>
        /// Entity forms of the view's processes and sub views. They carry no DataMember, so only
        /// their converted forms, BpList and SubViews, reach the client.
        /// </summary>
        public List<cf_business_processes> ReportBps { get; set; }
        public List<report_subview> ReportSubViews { get; set; }

        /// <summary>
        ///     Json Representation of ReportSubViews
        /// </summary>
        [DataMember(Order = 17, Name = "subViews")]
        public List<SubViewProfile> SubViews { get; set; }

        /// <summary>
        /// Include kiosk-wide or default sub view(s) if viewId is 0 
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="sid"></param>
        /// <param name="bpId"></param>
        /// <param name="viewId"></param>
        /// <param name="subViewId"></param>
        public void GetDataFromDbIncludeDefault(IEntityContext appContext, string sid, int? bpId, int viewId,
            int? subViewId = null, bool checkDeletedProcess = false)
        {
            // ViewId is set before branching, so a negative id leaves only ViewId changed and
            // loads nothing else.
            ViewId = viewId;
            // If viewId is greater than 0, return kiosk report only, otherwise return both kiosk report and default report (viewId = 0)
            if (viewId > 0)
            {
                // A stored view is loaded by id, including its security users, with sub views
                // limited to subViewId when one is given.
                GetDataFromDbIncludeDefault(appContext, viewId, subViewId, checkDeletedProcess);
            }
            else if (viewId == 0)
            {
                // viewId 0 has no stored row, so a single default sub view with id 0 is built from
                // the columns that cf_user_profile_by_bp reports as shown for this sid and
                // process.
                SubViewProfile defaultViewSubProfile = new SubViewProfile();
                defaultViewSubProfile.SubViewId = 0;
                defaultViewSubProfile.ReportColumns = cf_user_profile_by_bp.GetShownColumnList(appContext, sid, bpId);
                // Columns is the parameter form of ReportColumns, so it must be converted after
                // ReportColumns is filled.
                defaultViewSubProfile.Columns = defaultViewSubProfile.ConvertColumnParameters();
                SubViews.Add(defaultViewSubProfile);
                // While ReportBps is unset, ConvertBpList takes its bpId branch. It returns one
                // entry for that process, or an empty list when bpId is null.
                BpList = ConvertBpList(appContext, bpId);
            }
        }

        /// <summary>
        /// Loads through the caller's context instead of opening CymeTixEntities. Unlike
        /// InnerGetDataFromDb, a null subViewId here loads every sub view of the view.
        /// </summary>
        public void GetDataFromDbIncludeDefault(IEntityContext appContext, int viewId,
            int? subViewId = null, bool checkDeletedProcess = false)
        {
            var viewProfile = cf_view_profile_by_bp.GetViewProfile(appContext, viewId);
            if (viewProfile == null)
            {
                // A missing view is an error here, whereas InnerGetDataFromDb silently leaves the
                // object unchanged.
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.VIEW_NOT_FOUND,
                    viewId);
            }

            if (checkDeletedProcess)
            {
                // When checkDeletedProcess is set, a view linked to any process flagged is_deleted
                // == 1 is refused, and the first such process is passed to the exception.
                var deletedBp = viewProfile.cf_business_processes.FirstOrDefault(bp => bp.is_deleted == 1);
                if (deletedBp != null)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.VIEW_IS_UNAVAILABLE, deletedBp);
                }
            }

            if (subViewId != null)
            {
                // Example: with sub views 4 and 9 and subViewId 9, only 9 is kept; subViewId 5
                // matches nothing and throws OBJECT_NOT_FOUND.
                ReportSubViews = viewProfile.report_subview.Where(s => s.subview_id == subViewId).ToList();

                if (!ReportSubViews.Any())
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.OBJECT_NOT_FOUND,
                        subViewId);
                }
            }
            else
            {
                ReportSubViews = viewProfile.report_subview.ToList();
            }

            // Must run after ReportSubViews is set, because it rebuilds SubViews from that list.
            // Individual grouping keys are not added on this path.
            GetSubViewProfiles();

            Name = viewProfile.view_name;
            IncludeArchivedInst = viewProfile.include_archived_instance;
            ExternalUrl = viewProfile.external;
            // ReportBps is filled before ConvertBpList, which reads it and drops any process whose
            // IsDeleted is set.
            ReportBps = viewProfile.cf_business_processes.ToList();
            BpList = ConvertBpList();

            // Security users are looked up through the caller's context.
            UpdateViewUsers(appContext, viewId);
        }

        /// <summary>
        /// Rebuilds Users from the view's cf_view_security rows. For a viewId of 0 or below, Users
        /// is left as it was.
        /// </summary>
        public void UpdateViewUsers(IEntityContext appContext, int viewId)
        {
            if (viewId > 0)
            {
                var db = EntityModelHelper.GetEntityContext(appContext);
                var viewSecuritys = db.cf_view_security.Where(vs => vs.view_id == viewId).AsEnumerable();
                Users = new ViewUserList();
                foreach (var vs in viewSecuritys)
                {
                    // A row of type 0 names a user id. The type test sits inside the predicate, so
                    // for any other type no user is returned and the group lookup runs.
                    var user = db.cf_users.FirstOrDefault(u => u.user_id == vs.user_group_id && vs.type == 0);
                    if (user != null)
                    {
                        Users.Add(new ViewUser {vl = user.sid, tp = "u", dn = user.displayname});
                    }
                    else
                    {
                        // A row of type 1 names a group id. Rows of any other type, or whose id
                        // matches nothing, are skipped.
                        var group = db.cf_usergroups.FirstOrDefault(g => g.group_id == vs.user_group_id &&
                                                                         vs.type == 1);
                        if (group != null)
                        {
                            // Groups are shown by friendly_name here, without the full_group_name
                            // fallback that InnerGetDataFromDb uses.
                            Users.Add(new ViewUser {vl = group.sid, tp = "g", dn = group.friendly_name});
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens its own CymeTixEntities in _DB for the load and disposes it in finally. _DB still
        /// refers to the disposed context afterwards, so a later write on this instance relies on
        /// CreateDataInDb or UpdateDataToDb setting it again.
        /// </summary>
        public void GetDataFromDb(int viewId, int? subViewId = null, bool getAll = false)
        {
            _DB = new CymeTixEntities();
            try
            {
                // Soft-deleted views are excluded. If nothing matches, viewProfile is null and
                // InnerGetDataFromDb leaves the object unchanged.
                var viewProfile =
                    _DB.cf_view_profile_by_bp.FirstOrDefault(
                        vp => vp.view_id == viewId && !vp.is_deleted);

                InnerGetDataFromDb(viewProfile, subViewId, getAll);
            }
            finally
            {
                _DB?.Dispose();
            }
        }

        /// <summary>
        /// Takes an entity that is already loaded, as GetAllViewProfilesByBPId passes. Its
        /// navigation properties are read as given, while security rows and individual grouping
        /// keys are queried through the fresh _DB.
        /// </summary>
        public void GetDataFromDb(cf_view_profile_by_bp viewProfile,
            int? subViewId = null, bool getAll = false, bool withIndividualAgk = false)
        {
            _DB = new CymeTixEntities();
            try
            {
                InnerGetDataFromDb(viewProfile, subViewId, getAll, withIndividualAgk);
            }
            finally
            {
                _DB?.Dispose();
            }
        }

        /// <summary>
        /// Shared body of both GetDataFromDb overloads and expects _DB to be open. Sub views are
        /// loaded only when subViewId is given or getAll is true, so a plain call yields an empty
        /// SubViews.
        /// </summary>
        private void InnerGetDataFromDb(cf_view_profile_by_bp viewProfile,
            int? subViewId = null, bool getAll = false, bool withIndividualAgk = false)
        {
            if (viewProfile != null)
            {
                ViewId = viewProfile.view_id;
                Name = viewProfile.view_name;
                IncludeArchivedInst = viewProfile.include_archived_instance;
                UniqueId = viewProfile.unique_id;
                // Both lists are reset so that data from an earlier load on this instance does not
                // carry over.
                ReportSubViews = new List<report_subview>();
                SubViews = new List<SubViewProfile>();

                if (subViewId != null)
                {
                    ReportSubViews = viewProfile.report_subview.Where(s => s.subview_id == subViewId).ToList();

                    if (!ReportSubViews.Any())
                    {
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.OBJECT_NOT_FOUND,
                            subViewId);
                    }
                }
                else if (getAll)
                {
                    ReportSubViews = viewProfile.report_subview.ToList();
                }

                // With withIndividualAgk set, each sub view also pulls from _DB the grouping keys
                // referenced by its columns, sorts, aggregations, groupings and filters, which is
                // why _DB must still be open here.
                GetSubViewProfiles(withIndividualAgk);
                ReportBps = viewProfile.cf_business_processes.ToList();
                BpList = ConvertBpList();
                ExternalUrl = viewProfile.external;

                // Resolves users and groups the same way as UpdateViewUsers, but through _DB and
                // keyed on the entity's own view_id.
                var viewSecuritys = _DB.cf_view_security.Where(vs => vs.view_id == viewProfile.view_id).AsEnumerable();
                Users = new ViewUserList();
                foreach (var vs in viewSecuritys)
                {
                    var user = _DB.cf_users.FirstOrDefault(u => u.user_id == vs.user_group_id && vs.type == 0);
                    if (user != null)
                    {
                        Users.Add(new ViewUser {vl = user.sid, tp = "u", dn = user.displayname});
                    }
                    else
                    {
                        var group = _DB.cf_usergroups.FirstOrDefault(g => g.group_id == vs.user_group_id &&
                                                                          vs.type == 1);
                        if (group != null)
                        {
                            // Falls back to full_group_name when friendly_name is null.
                            Users.Add(new ViewUser
                                {vl = group.sid, tp = "g", dn = group.friendly_name ?? group.full_group_name});
                        }
                    }
                }
            }
        }


        /// <summary>
        ///     Create a new report view in db, return new view id
        /// </summary>
        /// <param name="appContext"></param>
        public int CreateDataInDb(IEntityContext appContext)
        {
            // _DB is taken from appContext and is left open here; only the repository created for
            // this call is disposed.
            _DB = appContext.GetPersistenceContext();
            _ViewRepository = new ViewRepository(appContext);
            try
            {
                // CreateViewProfileInDb writes the view, its processes, sub views and security
                // rows, and returns the new view_id.
                return CreateViewProfileInDb(appContext);
            }
            finally
            {
                _ViewRepository?.Dispose();
            }
        }


        /// <summary>
        ///     Update existing report view in db based on all data members
        /// </summary>
        /// <param name="appContext">Application context</param>
        public void UpdateDataToDb(IEntityContext appContext)
        {
            //Don't use using here!!!
            _DB = appContext.GetPersistenceContext();
            // As in CreateDataInDb, the repository lives only for this call, while the shared
            // context stays with appContext.
            _ViewRepository = new ViewRepository(appContext);
            try
            {
                InnerUpdateDataToDb();
            }
            finally
            {
                _ViewRepository?.Dispose();
            }
        }

        /// <summary>
        /// delete a view is supported; Return is_deleted flag of the view
        /// </summary>
        /// <param name="viewId">View ID of the View</param>
        /// <param name="appContext">Application context</param>
        public static bool DeleteDataInDb(IEntityContext appContext, int viewId, bool deleteSchedules = true)
        {
            // A fresh scheduling config is created only to remove the view's email schedulings.
            var _reportEmailSchedulingConfig = new ReportEmailSchedulingConfig();
            var metadata =
                cf_view_profile_by_bp.DeleteViewProfile(appContext, viewId);
            // Each delete reports a bool. Applied to bools, |= evaluates both operands, so every
            // delete runs, and the result is true if any of them returned true.
            metadata |= cf_view_security.DeleteDataInDb(appContext, viewId);
            // Passing deleteSchedules as false keeps the view's report email schedulings.
            if (deleteSchedules)
            {
                metadata |= _reportEmailSchedulingConfig.DeleteReportEmailSchedulingsByView(appContext, viewId);
            }

            return metadata;
        }

        /// <summary>
        /// Expects _DB and _ViewRepository to have been set by UpdateDataToDb. All tracked changes
        /// are written by the single SaveChanges at the end.
        /// </summary>
        private void InnerUpdateDataToDb()
        {
            //Do not rely too much on DB exception for validation
            var viewProfile = _ViewRepository.Find(ViewId);

            // An id that the repository cannot find is ignored without error.
            if (viewProfile == null)
            {
                return;
            }

            // Resolves the BpList ids into process entities from _DB, so that UpdateReportBpIds
            // can attach them to the view.
            SetReportBps(_DB);
            //Truncate viewname to 100 chars to prevent error in DB
            Name = Name.Substring(0, Math.Min(Name.Length, 100));
            _ViewRepository.UpdateViewProfile(ViewId, Name, ExternalUrl, IncludeArchivedInst);

            // Process links are replaced with ReportBps; sub views are then updated or created
            // from SubViews.
            UpdateReportBpIds(viewProfile.view_id);
            UpdateReportSubViews(viewProfile);

            //Delete view security
            foreach (var vs in _DB.cf_view_security.Where(vs => vs.view_id == ViewId).AsEnumerable())
            {
                // Every security row of the view is removed and then rebuilt from Users, so a null
                // or empty Users leaves the view with no security entries.
                _DB.cf_view_security.Remove(vs);
            }

            if (Users != null && Users.Count > 0)
            {
                foreach (var vs in Users.Select(u => u.vl))
                {
                    var newVS = new cf_view_security();
                    // Each sid is tried first as a user (type 0) and then as a group (type 1); a
                    // sid that matches neither is dropped silently.
                    var user = _DB.cf_users.FirstOrDefault(u => u.sid == vs);
                    if (user != null)
                    {
                        newVS.user_group_id = user.user_id;
                        newVS.type = 0;
                        newVS.view_id = ViewId;
                        _DB.cf_view_security.Add(newVS);
                    }
                    else
                    {
                        var group = _DB.cf_usergroups.FirstOrDefault(u => u.sid == vs);
                        if (group != null)
                        {
                            newVS.user_group_id = group.group_id;
                            newVS.type = 1;
                            newVS.view_id = ViewId;
                            _DB.cf_view_security.Add(newVS);
                        }
                    }
                }
            }

            // Saves together the removals, the new security rows and the sub view, column and link
            // changes that _DB tracks.
            _DB.SaveChanges();
        }
        
        /// <summary>
        /// Public, but it depends on _DB and _ViewRepository, so it works only inside
        /// UpdateDataToDb. A null or empty SubViews returns early and leaves everything untouched,
        /// and sub views absent from SubViews are not deleted here.
        /// </summary>
        public void UpdateReportSubViews(cf_view_profile_by_bp viewProfile)
        {
            var updatedSchedulings = new List<int>();
            if (SubViews == null || !SubViews.Any())
            {
                return;
            }

            // Entries being rewritten are dropped from ReportSubViews so that the lookup at the
            // end adds them back once. Example: ReportSubViews {3,4} with SubViews {4,7} leaves
            // {3} at this point.
            var subviewIDsToUpdate = SubViews.Select(s => s.SubViewId).ToList();
            ReportSubViews = (ReportSubViews ?? new List<report_subview>())
                .Where(s => !subviewIDsToUpdate.Contains(s.subview_id)).ToList();

            //Find existing query forms from db
            var existingQueryForms =
                _ViewRepository.FindSubViews(subviewIDsToUpdate).Select(r => r.subview_id).ToList();

            // A SubViewId found by FindSubViews is updated in place; any id it does not find is
            // created as a new sub view of this view.
            foreach (var subViewProfile in SubViews)
            {
                //Update A Existing Report
                if (existingQueryForms.Contains(subViewProfile.SubViewId))
                {
                    string filter = null;
                    // The filter is serialized only when it has a root operator; otherwise null is
                    // passed as the stored filter.
                    if (subViewProfile.Filter != null && subViewProfile.Filter.RootOperator != null)
                    {
                        filter = subViewProfile.Filter.Serialize();
                    }

                    _ViewRepository.UpdateSubViewProfile(subViewProfile.SubViewId,
                        subViewProfile.ReportType, filter, subViewProfile.StyleJson);
                    // Each child table is replaced as a whole: the sub view's current rows are
                    // removed, and the rows built on the SubViewProfile are added.
                    UpdateReportAttributesGroups(subViewProfile);
                    UpdateReportColumns(subViewProfile);
                    UpdateReportSorts(subViewProfile);
                    UpdateReportAggregations(subViewProfile);
                    UpdateReportGroupBy(subViewProfile);
                    UpdateReportCharts(subViewProfile);

                    // Collects the ids whose rows are reloaded into ReportSubViews at the end.
                    updatedSchedulings.Add(subViewProfile.SubViewId);
                }
                else
                {
                    //Create a New Query Form Entry
                    var newSubviewProfile = CreateSubViewInDb(subViewProfile, viewProfile.view_id);
                    viewProfile.report_subview.Add(newSubviewProfile);

                    updatedSchedulings.Add(newSubviewProfile.subview_id);
                    ReportSubViews.Add(newSubviewProfile);
                }
            }

            // ReportSubViews ends up holding the untouched entries plus whatever FindSubViews
            // returns for the updated and created ids.
            ReportSubViews.AddRange(_ViewRepository.FindSubViews(updatedSchedulings));
        }

        /// <summary>
        /// Grouping scheme update in existing sub view: remove all the subview's current
        /// grouping scheme in db and add new scheme
        /// </summary>
        /// <param name="subViewProfile"></param>
        private void UpdateReportAttributesGroups(SubViewProfile subViewProfile)
        {
            // The sub view's keys are removed before the duplicate check, and the check excludes
            // their guids. The removals are saved only later, so the sub view's own reused guids
            // would otherwise count as clashes. Example: stored {A,B} and new {A,C} means only C
            // is checked.
            var subViewAgk = _DB.attributes_grouping_key.Where(k => k.subview_id == subViewProfile.SubViewId).ToList();
            foreach (var agk in subViewAgk)
            {
                _DB.attributes_grouping_key.Remove(agk);
            }

            CheckDuplicateGuid(subViewProfile, subViewAgk.Select(o => o.attributes_grouping_key_guid));

            // ReportAttributesGroups must be non-null here, unlike in CreateSubViewInDb, which
            // skips null lists.
            foreach (var agk in subViewProfile.ReportAttributesGroups)
            {
                _DB.attributes_grouping_key.Add(agk);
            }
        }

        private void UpdateReportColumns(SubViewProfile subViewProfile)
        {
            // Uses the same remove-then-add pattern. ToList materializes the rows before any
            // Remove, and ReportColumns must be non-null.
            var subViewColumns = _DB.report_columns.Where(c => c.subview_id == subViewProfile.SubViewId).ToList();
            foreach (var col in subViewColumns)
            {
                _DB.report_columns.Remove(col);
            }
            
            foreach (var col in subViewProfile.ReportColumns)
            {
                _DB.report_columns.Add(col);
            }
        }

        private void UpdateReportSorts(SubViewProfile subViewProfile)
        {
            // Sortings are replaced the same way; ReportSortings must be non-null.
            var subViewSortings = _DB.report_sorting.Where(c => c.subview_id == subViewProfile.SubViewId).ToList();
            foreach (var col in subViewSortings)
            {
                _DB.report_sorting.Remove(col);
            }

            foreach (var col in subViewProfile.ReportSortings)
            {
                _DB.report_sorting.Add(col);
            }
        }

        private void UpdateReportAggregations(SubViewProfile subViewProfile)
        {
            // Aggregations are replaced the same way; ReportAggregations must be non-null.
            var subViewAggregations = _DB.report_aggregations.Where(a => a.subview_id == subViewProfile.SubViewId)
                .ToList();
            foreach (var col in subViewAggregations)
            {
                _DB.report_aggregations.Remove(col);
            }

            foreach (var col in subViewProfile.ReportAggregations)
            {
                _DB.report_aggregations.Add(col);
            }
        }

        private void UpdateReportGroupBy(SubViewProfile subViewProfile)
        {
            // Grouping keys are replaced the same way, but their dependent modifiers have to go
            // first.
            var subViewGroupings = _DB.report_grouping_keys.Where(a => a.subview_id == subViewProfile.SubViewId).ToList();
            foreach (var col in subViewGroupings)
            {
                // ToList copies the navigation collection, so removing modifiers does not change
                // the collection while it is being enumerated.
                foreach (var colKey in col.report_grouping_modifiers.ToList())
                {
                    _DB.report_grouping_modifiers.Remove(colKey);
                }
                _DB.report_grouping_keys.Remove(col);
            }

            foreach (var col in subViewProfile.ReportGroupings)
            {
                _DB.report_grouping_keys.Add(col);
            }
        }

        private void UpdateReportCharts(SubViewProfile subViewProfile)
        {
            // Charts are stored as cf_bp_chart_config rows, so each ChartConfig is converted with
            // ConvertToDBModel before it is added.
            var charts = _DB.cf_bp_chart_config.Where(a => a.subview_id == subViewProfile.SubViewId).ToList();
            foreach (var col in charts)
            {
                _DB.cf_bp_chart_config.Remove(col);
            }

            foreach (var col in subViewProfile.Charts)
            {
                _DB.cf_bp_chart_config.Add(col.ConvertToDBModel());
            }
        }

        /// <summary>
        /// Replaces the view's process links by clearing the collection and refilling it from
        /// ReportBps, so a null ReportBps leaves the view with no processes. A missing view is
        /// ignored.
        /// </summary>
        private void UpdateReportBpIds(int viewId)
        {
            var updateView = _DB.cf_view_profile_by_bp.FirstOrDefault(v => v.view_id == viewId);
            if (updateView == null)
            {
                return;
            }

            updateView.cf_business_processes.Clear();
            if (ReportBps != null)
            {
                foreach (var bp in ReportBps)
                {
                    updateView.cf_business_processes.Add(bp);
                }
            }
        }

        #region Static Methods
        /// <summary>
        /// Each view is loaded through GetDataFromDb, which opens and disposes a separate context
        /// per view; getAll decides whether sub views are included.
        /// </summary>
        public static List<ViewProfile> GetAllViewProfilesByBPId(IEntityContext appContext, int bpId, bool getAll)
        {
            var dbViews = cf_view_profile_by_bp.GetAllViewProfilesByBPId(appContext, bpId);
            var result = new List<ViewProfile>();
            foreach (var dbView in dbViews)
            {
                var view = new ViewProfile();
                view.GetDataFromDb(dbView, getAll: getAll);
                result.Add(view);
            }

            return result;
        }


        /// <summary>
        /// Returns true on the first security row whose activated user (type 0) or activated group
        /// (any other type) has a sid in allFilterSids. Inactive or missing members never match.
        /// </summary>
        private static bool IsContainedBySids(IEntityContext appContext,
            List<string> allFilterSids, cf_view_profile_by_bp dbView)
        {

            foreach (var security in dbView.cf_view_security)
            {
                if (security.type == 0)
                {
                    //only for users, not groups
                    var users = cf_users.GetSingleUserById(appContext, security.user_group_id);
                    if (users != null && users.is_activated != 0 && allFilterSids.Contains(users.sid))
                    {
                        return true;
                    }
                }
                else
                {
                    var group = cf_usergroups.GetGroupById(appContext, security.user_group_id);
                    if (group != null && group.is_activated != 0 && allFilterSids.Contains(group.sid))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps a view only when every linked process belongs to tenant and is not deleted, and
        /// also lies in allFilterBps when that list is given. When allFilterSids is given, one of
        /// the view's security members must match as well.
        /// </summary>
        public static List<ViewProfile> GetViewProfileByFilter(IEntityContext appContext,
            List<string> allFilterSids, List<int> allFilterBps, int tenant)
        {
            var dbViews = cf_view_profile_by_bp.GetAllViewProfiles(appContext);
            var result = new List<ViewProfile>();
            // Only return kiosk report related to valid business process
            foreach (var dbView in dbViews)
            {
                // All returns true for an empty collection, so a view with no processes passes the
                // process test. Example: with tenant 5 and allFilterBps [1,2], processes {1,2}
                // pass but {1,3} fail.
                if (dbView.cf_business_processes.All(bp =>
                    bp.tenant_id == tenant && bp.is_deleted == 0 &&
                    (allFilterBps == null || allFilterBps.Contains(bp.bp_id))) &&
                    (allFilterSids == null || IsContainedBySids(appContext, allFilterSids, dbView)))
                {
                    var view = new ViewProfile();
                    // Loaded without sub views, because getAll defaults to false.
                    view.GetDataFromDb(dbView);
                    result.Add(view);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Builds the view entity, inserts and commits it, then adds sub views and security rows
        /// and saves again through _DB.
        /// </summary>
        private int CreateViewProfileInDb(IEntityContext appContext)
        {
            var viewProfile = new cf_view_profile_by_bp();
            //Truncate viewname to 100 chars to prevent error in DB
            Name = Name.Substring(0, Math.Min(Name.Length, 100));
            viewProfile.view_name = Name;
            viewProfile.external = ExternalUrl;
            viewProfile.last_updated = DateTime.UtcNow;
            viewProfile.include_archived_instance = IncludeArchivedInst;
            // A new guid is generated only when UniqueId is Guid.Empty, so a caller-supplied id is
            // kept.
            viewProfile.unique_id = UniqueId == Guid.Empty ? Guid.NewGuid() : UniqueId;

            using (var userRespository = new UserRepository(appContext))
            {
                // Requires an HTTP request whose user identity is an ObnevioIdentity. created_by
                // stores the id of the user's snapshot rather than the user id itself.
                var userContext = (ObnevioIdentity)HttpContext.Current.User.Identity;
                int? userId = userRespository.GetSnapshotByUserId(userContext.UserId).id;
                viewProfile.created_by = userId;
            }

            // Resolves BpList into ReportBps through the application context before the processes
            // are linked.
            SetReportBps(appContext.GetPersistenceContext());
            if (ReportBps != null)
            {
                foreach (var bp in ReportBps)
                {
                    viewProfile.cf_business_processes.Add(bp);
                }
            }

            // Committed before the sub views and security rows are built, because both copy
            // viewProfile.view_id.
            _ViewRepository.InsertGraph(viewProfile);
            appContext.Commit();

            if (SubViews != null)
            {
                foreach (var svProfile in SubViews)
                {
                    // Each created entity is also stored back on its SubViewProfile as
                    // ReportSubView.
                    var newSubview = CreateSubViewInDb(svProfile, viewProfile.view_id);
                    viewProfile.report_subview.Add(newSubview);
                    svProfile.ReportSubView = newSubview;
                }
            }

            //Update View Security
            if (Users != null && Users.Count > 0)
            {
                foreach (var vs in Users.Select(u => u.vl))
                {
                    var newVS = new cf_view_security();
                    // Resolves sids the same way as InnerUpdateDataToDb: user first, then group,
                    // otherwise skipped.
                    var user = _DB.cf_users.FirstOrDefault(u => u.sid == vs);
                    if (user != null)
                    {
                        newVS.user_group_id = user.user_id;
                        newVS.type = 0;
                        newVS.view_id = viewProfile.view_id;
                        _DB.cf_view_security.Add(newVS);
                    }
                    else
                    {
                        var group = _DB.cf_usergroups.FirstOrDefault(u => u.sid == vs);
                        if (group != null)
                        {
                            newVS.user_group_id = group.group_id;
                            newVS.type = 1;
                            newVS.view_id = viewProfile.view_id;
                            _DB.cf_view_security.Add(newVS);
                        }
                    }
                }
            }
            // Saves the sub views and security rows that were added after the first commit.
            _DB.SaveChanges();
            
            return viewProfile.view_id;
        }

        /// <summary>
        /// Builds an unsaved report_subview graph and copies each child list only when it is
        /// non-null. None of the grouping key guids may exist anywhere yet, or CheckDuplicateGuid
        /// throws.
        /// </summary>
        private report_subview CreateSubViewInDb(SubViewProfile svProfile, int viewId)
        {
            var subview = new report_subview();
            subview.type = svProfile.ReportType;
            subview.style_json = svProfile.StyleJson;
            subview.view_id = viewId;
            if (svProfile.Filter != null && svProfile.Filter.RootOperator != null)
            {
                subview.filters = svProfile.Filter.Serialize();
            }

            if (svProfile.ReportAttributesGroups != null)
            {
                CheckDuplicateGuid(svProfile);
                foreach (var agk in svProfile.ReportAttributesGroups)
                {
                    subview.attributes_grouping_key.Add(agk);
                }
            }

            if (svProfile.ReportColumns != null)
            {
                foreach (var col in svProfile.ReportColumns)
                {
                    subview.report_columns.Add(col);
                }
            }
            if (svProfile.ReportSortings != null)
            {
                foreach (var col in svProfile.ReportSortings)
                {
                    subview.report_sorting.Add(col);
                }
            }
            if (svProfile.ReportAggregations != null)
            {
                foreach (var col in svProfile.ReportAggregations)
                {
                    subview.report_aggregations.Add(col);
                }
            }
            if (svProfile.ReportGroupings != null)
            {
                foreach (var col in svProfile.ReportGroupings)
                {
                    subview.report_grouping_keys.Add(col);
                }
            }
            if (svProfile.Charts != null)
            {
                foreach (var chart in svProfile.Charts)
                {
                    subview.cf_bp_chart_config.Add(chart.ConvertToDBModel());
                }
            }

            return subview;
        }

        /// <summary>
        /// Returns the first non-blank display_name of a column with this regular column id in the
        /// chosen sub view, and otherwise the entry from DEFAULT_DISPLAY_NAMES. An unknown
        /// subViewId also falls back to the default.
        /// </summary>
        public string GetRegularColumnDisplayName(ReportRegularColumnName columnName, int? subViewId = null)
        {
            var displayName = new List<string>();
            var subview = GetSubViewProfile(subViewId);
            if (subview != null && subview.ReportColumns != null)
            {
                displayName = subview.ReportColumns
                    .Where(c => c.regular_column_id == columnName)
                    .Select(c => c.display_name)
                    .ToList();
            }

            var result = displayName.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            return InstanceConstants.DEFAULT_DISPLAY_NAMES[columnName];
        }

        /// <summary>
        /// Works like GetRegularColumnDisplayName but matches on the grouping key guid. It returns
        /// null instead of a default when nothing matches or the name is blank.
        /// </summary>
        public string GetVariableColumnDisplayName(Guid? attributeGroupingId, int? subViewId = null)
        {
            if (attributeGroupingId == null)
            {
                return null;
            }

            var displayName = new List<string>();
            var subview = GetSubViewProfile(subViewId);
            if (subview != null && subview.ReportColumns != null)
            {
                displayName = subview.ReportColumns
                    .Where(c => c.attributes_grouping_key_guid == attributeGroupingId)
                    .Select(c => c.display_name)
                    .ToList();
            }

            var result = displayName.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Builds the serialized process list, leaving out processes with IsDeleted set. Only when
        /// ReportBps is null or empty and bpid is given does it return one entry, named by a lookup
        /// through appContext.
        /// </summary>
        public List<ViewBusinessProcess> ConvertBpList(IEntityContext appContext = null, int? bpid = null)
        {
            var bplist = new List<ViewBusinessProcess>();
            if (ReportBps != null && ReportBps.Any())
            {
                foreach (var bp in ReportBps)
                {
                    if (!bp.IsDeleted)
                    {
                        var viewbp = new ViewBusinessProcess();
                        viewbp.Id = bp.bp_id;
                        viewbp.Name = bp.name;
                        bplist.Add(viewbp);
                    }
                }
            }
            else if (bpid != null)
            {
                var viewbp = new ViewBusinessProcess();
                viewbp.Id = bpid.Value;
                viewbp.Name = cf_business_processes.GetBusinessProcessNameByBpId(appContext, bpid.Value);
                bplist.Add(viewbp);
            }

            return bplist;
        }

        /// <summary>
        /// Converts each stored chart row into its data-contract form; a null list gives an empty
        /// result.
        /// </summary>
        public List<ChartConfig> ConvertCharts(List<cf_bp_chart_config> reportCharts)
        {
            var charts = new List<ChartConfig>();
            if (reportCharts != null)
            {
                foreach (var config in reportCharts)
                {
                    var configDC = new ChartConfig();
                    configDC = ChartConfig.ConvertDbModelToDC(config);
                    charts.Add(configDC);
                }
            }

            return charts;
        }

        /// <summary>
        /// Always replaces ReportBps. A null BpList yields an empty list, so saving afterwards
        /// clears the view's process links.
        /// </summary>
        public void SetReportBps(IFormsEntities db)
        {
            ReportBps = new List<cf_business_processes>();
            if (BpList != null)
            {
                foreach (var bp in cf_business_processes._GetBusinessProcessByBpIds(db,
                    BpList.Select(l => l.Id).ToList()))
                {
                    ReportBps.Add(bp);
                }
            }
        }

        /// <summary>
        /// bplist is required despite its null default, and a null argument throws. With overwrite
        /// false and an existing BpList, the two lists are merged by ViewBusinessProcessComparer;
        /// otherwise bplist replaces BpList.
        /// </summary>
        public void SetBpList(List<ViewBusinessProcess> bplist = null, bool overwrite = true)
        {
            if (bplist == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.INTERNAL_SERVER_ERROR);
            }

            if (!overwrite && BpList != null)
            {
                BpList = BpList.Union(bplist, new ViewBusinessProcessComparer()).ToList();
            }
            else
            {
                BpList = bplist;
            }

            // Any repeated Id then throws. Example: ids [3,5,3] give the set {3,5}, whose count of
            // 2 differs from the 3 entries.
            var duplicatedBp = new HashSet<int>();
            duplicatedBp.UnionWith(BpList.Select(bp => bp.Id));
            if (duplicatedBp.Count != BpList.Count)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.INTERNAL_SERVER_ERROR);
            }
        }

        /// <summary>
        ///     Convert a db subview model item into a report model item (single)
        /// </summary>
        /// <param name="dbSubView"></param>
        /// <returns></returns>
        public SubViewProfile ConvertDBSubViewToSingleSubViewProfile(report_subview dbSubView, bool withIndividualAgk = false)
        {
            // Each entity list is copied and then converted to its parameter form, so every
            // Convert call comes after the assignment it reads.
            var report = new SubViewProfile();
            report.ReportColumns = dbSubView.report_columns.ToList();
            report.Columns = report.ConvertColumnParameters();
            report.ReportSortings = dbSubView.report_sorting.ToList();
            report.Sorts = report.ConvertSortParameters();
            report.Charts = ConvertCharts(dbSubView.cf_bp_chart_config.ToList());
            report.ReportAggregations = dbSubView.report_aggregations.ToList();
            report.Aggregations = report.ConvertAggregationParameters();
            report.ReportGroupings = dbSubView.report_grouping_keys.ToList();
            report.GroupBy = report.ConvertGroupingParameters();
            report.ReportAttributesGroups = dbSubView.attributes_grouping_key.ToList();
            var filterString = dbSubView.filters;
            // A null or empty filters column leaves Filter unset; otherwise the column is parsed
            // with DataFilterNodeConverter.
            if (!string.IsNullOrEmpty(filterString))
            {
                report.Filter = JsonConvert.DeserializeObject<DataFilter>(filterString, new DataFilterNodeConverter());
            }

            // add individual agk
            if (withIndividualAgk)
            {
                // Adds the keys that the sub view references but does not own. This queries _DB,
                // so it needs the context that GetDataFromDb opens.
                var individualAgks = GetDBReportAttributesGroups(report);
                report.ReportAttributesGroups = report.ReportAttributesGroups.Union(individualAgks).ToList();
            }

            // Converted after the union, so AttributesGroups also includes the individual keys.
            report.AttributesGroups = report.ConvertAttributesGroupingParameters();

            report.ReportType = dbSubView.type;
            report.SubViewId = dbSubView.subview_id;
            report.StyleJson = dbSubView.style_json;
            report.ViewId = dbSubView.view_id;
            return report;
        }

        /// <summary>
        /// Get individual agk in report_columns, report_sorting, report_aggregation, report_grouping_key and filters belonging to the sub view
        /// </summary>
        /// <param name="svprofile"></param>
        /// <returns></returns>
        private List<attributes_grouping_key> GetDBReportAttributesGroups(SubViewProfile svprofile)
        {
            // Gathers the non-null grouping key guids from columns, sortings, aggregations,
            // groupings and the filter tree, with Union removing duplicates, then loads the
            // matching rows from _DB. All four lists must be non-null.
            var individualAgkIds = new List<Guid>();
            var result = new List<attributes_grouping_key>();
            var filterGuids = svprofile.Filter == null ? new List<Guid>() : GetAGKInFilters(svprofile.Filter.RootOperator).ToList();
            individualAgkIds = individualAgkIds.Union(svprofile.ReportColumns.Where(c => c.attributes_grouping_key_guid != null).Select(c => c.attributes_grouping_key_guid.Value)
                .Union(svprofile.ReportSortings.Where(c => c.attributes_grouping_key_guid != null).Select(c => c.attributes_grouping_key_guid.Value))
                    .Union(svprofile.ReportAggregations.Where(c => c.attributes_grouping_key_guid != null).Select(c => c.attributes_grouping_key_guid.Value)
                        .Union(svprofile.ReportGroupings.Where(c => c.attributes_grouping_key_guid != null).Select(c => c.attributes_grouping_key_guid.Value))
                            .Union(filterGuids))).ToList();
            result.AddRange(_DB.attributes_grouping_key.Where(k => individualAgkIds.Contains(k.attributes_grouping_key_guid)));
            return result;
        }

        /// <summary>
        /// Walks the filter tree recursively. A node whose two children are both exactly
        /// DataFilterField contributes the left field's value when that field has type GUID and the
        /// value parses as a Guid; subclasses of DataFilterField do not count.
        /// </summary>
        private List<Guid> GetAGKInFilters(DataFilterNode filterNode)
        {
            var isLeftFieldNode = (filterNode.LeftChild != null && filterNode.LeftChild.GetType() == typeof(DataFilterField));
            var isRightFieldNode = (filterNode.RightChild != null && filterNode.RightChild.GetType() == typeof(DataFilterField));
            var result = new List<Guid>();
            if (isLeftFieldNode && isRightFieldNode)
            {
                var leftChildNode = (DataFilterField)filterNode.LeftChild;
                //if the left child is AGK type, parse the AGK guid
                if (leftChildNode.Type == FieldType.GUID)
                {
                    if (Guid.TryParse(leftChildNode.Value.ToString(), out Guid result1))
                    {
                        result.Add(result1);
                    }
                }
            }

            // Operator children are visited recursively and their guids merged without duplicates.
            // Example: for (F1 = x) AND (F2 = y), the root adds nothing itself, while each
            // comparison below it adds its left field's guid if it has one.
            if (filterNode.LeftChild != null && filterNode.LeftChild.GetType() == typeof(DataFilterOperator))
            {
                result = result.Union(GetAGKInFilters(filterNode.LeftChild)).ToList();
            }
            if (filterNode.RightChild != null && filterNode.RightChild.GetType() == typeof(DataFilterOperator))
            {
                result = result.Union(GetAGKInFilters(filterNode.RightChild)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Rebuilds SubViews from ReportSubViews, which must be set first; earlier SubViews entries
        /// are discarded.
        /// </summary>
        public void GetSubViewProfiles(bool withIndividualAgk = false)
        {
            SubViews = new List<SubViewProfile>();
            foreach (var subview in ReportSubViews)
            {
                SubViews.Add(ConvertDBSubViewToSingleSubViewProfile(subview, withIndividualAgk));
            }
        }

        /// <summary>
        /// Returns the first sub view with this id, or null when none matches.
        /// </summary>
        public SubViewProfile GetSubViewProfile(int? subViewId)
        {
            return SubViews.Where(s => s.SubViewId == subViewId).FirstOrDefault();
        }

        /// <summary>
        /// Edits the matching sub view in SubViews, or creates one and appends it at the end when
        /// none matches. Nothing happens when both subViewId and columnList are null.
        /// </summary>
        public void SetSubViews(int? subViewId, int reportType, string filters, bool alsoByYear, string styleJson,
            List<ColumnParameter> columnList, List<SortParameter> sortList, List<DataGroupingParameter> groupList,
            List<DataAggregationParameter> aggregationList, List<ChartConfig> chartList,
            List<AttributesGroupParameter> attributesGroupList)
        {
            if (subViewId == null && columnList == null)
            {
                return;
            }

            // Check if the target subview is a new subview
            var isExistSubview = true;

            // Get subview profile from list of subview profiles derived from edit view dialog
            var subview = GetSubViewProfile(subViewId);
            // Initial new subview profile instance, if the target subview is in create mode
            if (subview == null)
            {
                subview = new SubViewProfile();
                isExistSubview = false;
            }

            // Enum.ToObject does not check that reportType is a defined ReportType value.
            subview.ReportType = (ReportType) Enum.ToObject(typeof(ReportType), reportType);
            subview.Filter = JsonConvert.DeserializeObject<DataFilter>(filters, new DataFilterNodeConverter());
            // An empty styleJson is stored as null.
            subview.StyleJson = styleJson == "" ? null : styleJson;
            subview.ViewId = ViewId;

            subview.Columns = columnList;
            subview.Sorts = sortList;
            subview.Aggregations = aggregationList;
            subview.GroupBy = groupList;
            // Suggested names are applied before the list is stored and turned into entities, so
            // both see the same names.
            attributesGroupList = subview.SetSuggestedAttributesGroupingName(attributesGroupList);
            subview.AttributesGroups = attributesGroupList; // attributes group list will be added into subview potentially being saved
            subview.UpdateReportAttributesGroups(attributesGroupList);
            // Each Update call rebuilds an entity list that UpdateReportSubViews or
            // CreateSubViewInDb later writes. alsoByYear is passed only to the grouping update.
            subview.UpdateReportColumns(columnList);
            subview.UpdateReportSortings(sortList);
            subview.UpdateReportAggregations(aggregationList);
            subview.UpdateReportGrouping(groupList, alsoByYear);
            subview.UpdateReportCharts(chartList);

            // Add new sub view into subview profile list
            if (!isExistSubview)
            {
                SubViews.Add(subview);
            }
        }

        // validate every attributes groupings in a report
        public bool ValidateColumnAttributesGroups(IEntityContext appContext, List<AttributesGroupParameter> attributesGroupList)
        {
            // Both validators either return true or throw, so the result is true unless an
            // exception escapes. A null or empty list counts as valid.
            var validationResult = true;
            // validate property binding issues: attribute type same in AttributesGroup; bp id not double applied
            if (attributesGroupList != null && attributesGroupList.Any())
            {
                foreach (var agk in attributesGroupList)
                {
                    validationResult = validationResult && (ValidateAttributesGroupType(agk) && ValidateAttributesGroupProcess(agk));
                }
            } 
            return validationResult;
        }

        /// <summary>
        /// True when any of agkIds already exists as a stored attributes_grouping_key guid; the
        /// Intersect runs against the db set.
        /// </summary>
        private bool DuplicateGuid(IFormsEntities db, IEnumerable<Guid> agkIds)
        {
            var isDuplicateGuid = false;
            // check for cloned subview agk guids
            if (db.attributes_grouping_key.Select(k => k.attributes_grouping_key_guid).Intersect(agkIds).Any())
            {
                isDuplicateGuid = true;
            }

            return isDuplicateGuid;
        }

        /// <summary>
        /// Without oldAGKs, every new guid must be unused. With oldAGKs, guids the sub view already
        /// owns are exempt, so only the added ones are checked.
        /// </summary>
        private void CheckDuplicateGuid(SubViewProfile subViewProfile, IEnumerable<Guid> oldAGKs = null)
        {
            if (oldAGKs == null)
            {
                if (DuplicateGuid(_DB, subViewProfile.ReportAttributesGroups.Select(a => a.attributes_grouping_key_guid)))
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.INTERNAL_SERVER_ERROR);
                }
            }
            else if (DuplicateGuid(_DB, subViewProfile.ReportAttributesGroups.Select(a => a.attributes_grouping_key_guid).Except(oldAGKs)))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.INTERNAL_SERVER_ERROR);
            }
        }

        // check if any individual agk was applied in report editor
        public bool IsIndividualAttributesGroupsInDb(IEntityContext appContext, List<ColumnParameter> columnList,
            List<SortParameter> sortList, List<DataGroupingParameter> groupList,
            List<DataAggregationParameter> aggregationList,
            List<AttributesGroupParameter> attributesGroupList)
        {
            // Guids defined in attributesGroupList count as linked. The other guids referenced by
            // the parameter lists are individual keys, which must exist and be individual.
            var attributesGroupIds = new List<Guid>();
            attributesGroupIds.AddRange(attributesGroupList.Select(a => a.AttributesGroupingId).ToList());
            var individualAgkGuids =
                GetIndividualAGKs(columnList, sortList, groupList, aggregationList, attributesGroupList, attributesGroupIds);
            // The non-short-circuit & runs both checks. A false result throws, so the method only
            // ever returns true.
            var flag = attributes_grouping_key.IsAttributesGroupsExist(appContext, individualAgkGuids)
                       & attributes_grouping_key.IsIndividualAttributesGroupsExist(appContext, individualAgkGuids);
            if (!flag)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.INTERNAL_SERVER_ERROR);
            }

            return flag;
        }

        public List<Guid> GetIndividualAGKs(List<ColumnParameter> columnList,
            List<SortParameter> sortList, List<DataGroupingParameter> groupList,
            List<DataAggregationParameter> aggregationList, List<AttributesGroupParameter> attributesGroupList, List<Guid> linkedAgks)
        {
            // Example: referenced guids {A,B,C} with linkedAgks {A} give {B,C};
            // attributesGroupList itself is not read here.
            return GetLinkedAGKsInParams(columnList, sortList, groupList, aggregationList).Except(linkedAgks).ToList();
        }

        public List<Guid> GetLinkedAGKsInParams(List<ColumnParameter> columnList,
            List<SortParameter> sortList, List<DataGroupingParameter> groupList,
            List<DataAggregationParameter> aggregationList, List<Guid> filterAgkList = null)
        {
            // Union keeps each guid once, in first-seen order. Example: columns {A,B}, sorts {B}
            // and aggregations {C} give [A,B,C]. The four lists must be non-null, but
            // filterAgkList may be null.
            var result = new List<Guid>();
            foreach (
                var individualAgkGuid in columnList.Where(c => c.AttributesGroupingId != null)
                    .Select(c => c.AttributesGroupingId.Value)
                    .Union(sortList.Where(c => c.AttributesGroupingId != null)
                        .Select(c => c.AttributesGroupingId.Value))
                    .Union(groupList.Where(c => c.AttributesGroupingId != null)
                        .Select(c => c.AttributesGroupingId.Value))
                    .Union(aggregationList.Where(c => c.AttributesGroupingId != null)
                        .Select(c => c.AttributesGroupingId.Value))
                    .Union(filterAgkList ?? new List<Guid>()))
            {
                result.Add(individualAgkGuid);
            }
            return result;
        }

        /// <summary>
        /// This part was used to validate the agk data: property binding issues
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool ValidateAttributesGroupType(AttributesGroupParameter param)
        {
            // First throws when AttributeBPDCList is empty, so each group needs at least one
            // entry, and every entry must share the first entry's AttributeType.
            var firstType = param.AttributeBPDCList.First().AttributeType;
            if (!param.AttributeBPDCList.All(a=>a.AttributeType==firstType))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ATTRIBUTES_TYPES_BINDING_ERROR, param.AttributesGroupName);
            }
            return true;
        }
        
        private bool ValidateAttributesGroupProcess(AttributesGroupParameter param)
        {
            // Example: BpIds [4,7,4] give a count of 3 against 2 distinct values, so the same
            // process is bound twice and an exception is thrown.
            var bpIds = param.AttributeBPDCList.Select(x => x.BpId);
            if (bpIds.Count() != bpIds.Distinct().Count())
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ATTRIBUTES_PROCESSES_REPEATED_APPLIED, bpIds);
            }
            return true;
        }
        
        /// <summary>
        /// For copied subview, generate new agk guids and replace all GUID as dictionary
        /// </summary>
        public void HandleCopyReport(IEntityContext appContext, List<ColumnParameter> columnList,
            List<SortParameter> sortList, List<DataGroupingParameter> groupList,
            List<DataAggregationParameter> aggregationList, List<AttributesGroupParameter> attributesGroupList)
        {
            // Does nothing for a null or empty group list.
            if (attributesGroupList != null && attributesGroupList.Any())
            {
                //Get new agk guid list
                var newGuidList = attributes_grouping_key.GetAGKGuidList(appContext, attributesGroupList.Count());
                //A dictionary from old agk guids to new agk guids
                var convertResult = attributesGroupList.Select(a => a.AttributesGroupingId).ToList().Zip(newGuidList,(k,v)=>new{k,v}).ToDictionary(x=>x.k,x=>x.v);
                // convertResult pairs old guids with new ones by position; for example, [A,B] with
                // [X,Y] maps A to X and B to Y. Zip stops at the shorter list, and ToDictionary
                // throws on a repeated old guid.
                GuidReplace(columnList, convertResult);
                GuidReplace(sortList, convertResult);
                GuidReplace(groupList, convertResult);
                GuidReplace(aggregationList, convertResult);
                // The group list itself is rewritten as well, so group definitions and the
                // references to them stay linked under the new guids.
                GuidReplace(attributesGroupList, convertResult);
            }
        }

        //replace the guid in each parameter list
        private void GuidReplace<TIn>(List<TIn> paramList, Dictionary<Guid, Guid> oldToNewGuidDic)
        {
            // Works by reflection: each element's type must have a property named
            // AttributesGroupingId that reads as Guid?. Elements are changed in place, and guids
            // that are not in the dictionary are left as they are.
            if (paramList == null || !paramList.Any()) return;
            for (var i = 0; i < paramList.Count(); i++)
            {
                var agkProperty = paramList[i].GetType().GetProperty("AttributesGroupingId");
                var agkid = (Guid?) agkProperty.GetValue(paramList[i], null);
                if (agkid != null && oldToNewGuidDic.ContainsKey((Guid) agkid))
                {
                    agkProperty.SetValue(paramList[i], oldToNewGuidDic[(Guid) agkid]);
                }
            }
        }
    }
}
