/*
 * The contract of StaticReportRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable. Reports are addressed by an object key in Find, by an int sr_id in
    /// most other members, and by name in some overloads.
    /// </summary>
    public interface IStaticReportRepository : IDisposable
    {
        cf_bp_static_reports Find(object srId);

        cf_bp_static_reports FindIncluding(object srId, params System.Linq.Expressions.Expression<Func<cf_bp_static_reports, object>>[] includeProperties);

        cf_bp_static_reports FindIncludingOptimized(object srId, params System.Linq.Expressions.Expression<Func<cf_bp_static_reports, object>>[] includeProperties);

        void InsertOrUpdate(cf_bp_static_reports entity);

        void InsertGraph(cf_bp_static_reports entity);

        cf_bp_static_reports GetStaticReportInstance(int sr_id);

        cf_bp_static_reports GetStaticReportInstance(string name);

        IQueryable<cf_bp_static_reports> GetStaticReportInstancesByBpId(int bp_id);

        bool StaticReportExists(int sr_id);

        bool StaticReportExists(string name);

        /// <summary>
        /// There are three StaticReportExists overloads: by id, by name, and by id and name
        /// together.
        /// </summary>
        bool StaticReportExists(int sr_id, string name);

        /// <summary>
        /// Takes an int array of report ids and returns a List&lt;int&gt;, the same shape as
        /// FilterExistingSchedules in the scheduling contract but with an array input.
        /// </summary>
        List<int> FilterExistingSnapshots(int[] srIds);

        /// <summary>
        /// The processes parameter accepts any IEnumerable of business processes, chart_type is
        /// nullable, and the new report is returned to the caller.
        /// </summary>
        cf_bp_static_reports CreateNewStaticReportInstance(string name, string created_by, string created_by_sid, string sr_def_name, IEnumerable<cf_business_processes> processes, ReportType type, int? chart_type);

        void SetColumnDefs(int sr_id, string cols);

        /// <summary>
        /// For report sr_id, data is a list of rows, each a List&lt;object&gt;, passed alongside a
        /// List&lt;string&gt; named isds.
        /// </summary>
        void InsertRows(int sr_id, List<string> isds, List<List<object>> data);

        void SetSrInstanceStatus(int sr_id, StaticReportStatus status);

        void UpdateName(int sr_id, string newName);

        List<int> GetFavoriteList(int user_id);

        void SetFavorite(int user_id, int sr_id, bool isFav);

        List<static_report_security> GetAccessRights(int[] srIds);

        void SetAccessRights(int[] srIds, IEnumerable<string> userGroupSids);

        void DeleteStaticReports(int[] srList);

        void DeleteReportGenerationProgress(int sr_id);
    }
}
