/*
 * Manages view profiles, their report subviews and chart configurations through a persistence
 * context fetched once in the constructor. View profiles are soft-deleted: Delete only sets
 * is_deleted, and the view lookups skip flagged rows, so a deleted view looks absent to Find,
 * FindIncluding and the update method built on Find. Subview and chart lookups apply no such
 * filter. Update, insert and delete calls change tracked objects on the shared context without
 * saving, so the caller saves that context to persist them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class ViewRepository : IViewRepository
    {
        readonly IFormsEntities _dbContext;

        public ViewRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                // A null appContext and a null persistence context are rejected separately, so
                // every method can rely on the context.
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Every argument is written even when left at its default, e.g. calling with only viewId 5
        /// sets the name and external URL to empty strings and include_archived_instance to true;
        /// last_updated is stamped in UTC.
        /// </summary>
        public void UpdateViewProfile(int viewId, string viewName = "", string externalUrl = "", 
            bool IncludeArchivedInst = true)
        {
            // Find ignores views flagged deleted, so only live views are updated this way.
            var view = this.Find(viewId);
            // Update with the new values. 
            view.view_name = viewName;
            view.external = externalUrl;
            view.last_updated = DateTime.UtcNow;
            view.include_archived_instance = IncludeArchivedInst;
        }

        /// <summary>
        /// Defaults are written here too: omitting filters and styleJson clears them, and the type
        /// falls back to REPORT.
        /// </summary>
        public void UpdateSubViewProfile(int subViewId, ReportType reportType = ReportType.REPORT, string filters = "",
            string styleJson = "")
        {
            var subview = this.FindSubView(subViewId);
            subview.filters = filters;
            subview.type = reportType;
            subview.style_json = styleJson;
        }

        public cf_view_profile_by_bp Find(object viewId)
        {
            return _dbContext.cf_view_profile_by_bp.FirstOrDefault(v => v.view_id == (int) viewId && !v.is_deleted);
        }

        public IQueryable<cf_view_profile_by_bp> Find(IQueryable<int> viewIds)
        {
            // viewIds stays a query, so it is composed into the same database query as a subquery,
            // and nothing runs until the result is enumerated.
            return _dbContext.cf_view_profile_by_bp.Where(v => viewIds.Contains(v.view_id) && !v.is_deleted);
        }

        /// <summary>
        /// Find a subview with the corresponding id. 
        /// </summary>
        /// <param name="subViewId"></param>
        /// <returns></returns>
        public report_subview FindSubView(object subViewId)
        {
            return _dbContext.report_subview.FirstOrDefault(s => s.subview_id == (int) subViewId);
        }
        
        /// <summary>
        /// Returns the corresponding list of subviews. 
        /// </summary>
        /// <param name="subViewIds"></param>
        /// <returns></returns>
        public List<report_subview> FindSubViews(List<int> subViewIds)
        {
            // The list's values are sent as constants in the query; an empty list gives an empty
            // result.
            return _dbContext.report_subview.Where(r=>subViewIds.Contains(r.subview_id)).ToList();
        }

        /// <summary>
        /// Find a chart with the corresponding id. 
        /// </summary>
        /// <param name="chartId"></param>
        /// <returns></returns>
        public cf_bp_chart_config FindChart(object chartId)
        {
            return _dbContext.cf_bp_chart_config.FirstOrDefault(c => c.chart_id == (int) chartId);
        }


        public cf_view_profile_by_bp FindIncluding(object viewId, params System.Linq.Expressions.Expression<Func<cf_view_profile_by_bp, object>>[] includeProperties)
        {
            // Deleted views are excluded first; SingleOrDefault then throws if more than one live
            // view shares the id.
            cf_view_profile_by_bp viewToReturn =
                _dbContext.AllIncluding(includeProperties).Where(u => u.view_id == (int) viewId && !u.is_deleted)
                    .SingleOrDefault();
            return viewToReturn;
        }

        public cf_view_profile_by_bp FindIncludingOptimized(object viewId, params System.Linq.Expressions.Expression<Func<cf_view_profile_by_bp, object>>[] includeProperties)
        {
            cf_view_profile_by_bp viewToReturn = _dbContext.AllIncludingOptimized(includeProperties)
                .Where(u => u.view_id == (int) viewId && !u.is_deleted)
                .SingleOrDefault();
            return viewToReturn;
        }

        public void InsertOrUpdate(cf_view_profile_by_bp view)
        {
            // A view_id of 0 marks a new view to add; any other id attaches it as Modified, so all
            // its columns are written on save.
            if (view.view_id == default(int))
            {
                // New entity
                _dbContext.Entry(view).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                // Existing entity
                _dbContext.Entry(view).State = System.Data.Entity.EntityState.Modified;
            }
        }

        /// <summary>
        ///  This will not complete the deletion of the view. Delete the views in
        /// ViewService.
        /// </summary>
        /// <param name="viewId">View to be deleted.</param>
        public void Delete(object viewId)
        {
            // Only the flag changes; the row stays, and its subviews and charts are not touched
            // here.
            var view = this.Find(viewId);
            view.is_deleted = true;
        }

        public void InsertGraph(cf_view_profile_by_bp viewGraph)
        {
            // Add queues the view and any untracked related objects reachable from it for
            // insertion.
            _dbContext.cf_view_profile_by_bp.Add(viewGraph);
        }

        public void InsertChart(cf_bp_chart_config chart)
        {
            _dbContext.cf_bp_chart_config.Add(chart);
        }
        
        public void Dispose()
        {
        }
    }
}
