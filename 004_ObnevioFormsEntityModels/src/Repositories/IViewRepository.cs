/*
 * The contract of ViewRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IViewRepository : IDisposable
    {
        void UpdateViewProfile(int viewId, string viewName = "", string externalUrl = "", bool IncludeArchivedInst = true);

        void UpdateSubViewProfile(int subViewId, ReportType reportType = ReportType.REPORT, string filters = "", string styleJson = "");

        cf_view_profile_by_bp Find(object viewId);

        IQueryable<cf_view_profile_by_bp> Find(IQueryable<int> viewIds);

        /// <summary>
        /// Find a subview with the corresponding id.
        /// </summary>
        /// <param name="subViewId"></param>
        /// <returns></returns>
        report_subview FindSubView(object subViewId);

        /// <summary>
        /// Returns the corresponding list of subviews.
        /// </summary>
        /// <param name="subViewIds"></param>
        /// <returns></returns>
        List<report_subview> FindSubViews(List<int> subViewIds);

        /// <summary>
        /// Find a chart with the corresponding id.
        /// </summary>
        /// <param name="chartId"></param>
        /// <returns></returns>
        cf_bp_chart_config FindChart(object chartId);

        cf_view_profile_by_bp FindIncluding(object viewId, params System.Linq.Expressions.Expression<Func<cf_view_profile_by_bp, object>>[] includeProperties);

        cf_view_profile_by_bp FindIncludingOptimized(object viewId, params System.Linq.Expressions.Expression<Func<cf_view_profile_by_bp, object>>[] includeProperties);

        void InsertOrUpdate(cf_view_profile_by_bp view);

        /// <summary>
        ///  This will not complete the deletion of the view. Delete the views in
        /// ViewService.
        /// </summary>
        /// <param name="viewId">View to be deleted.</param>
        void Delete(object viewId);

        void InsertGraph(cf_view_profile_by_bp viewGraph);

        void InsertChart(cf_bp_chart_config chart);
    }
}
