namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public partial class cf_view_profile_by_bp
    {
        /// <summary>
        /// The view, unless it is deleted.
        /// </summary>
        public static cf_view_profile_by_bp GetViewProfile(IEntityContext appContext, int viewId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_view_profile_by_bp.FirstOrDefault(v => v.view_id == viewId && !v.is_deleted);
        }

        public static cf_view_profile_by_bp GetViewProfileNoTracking(IEntityContext appContext, int viewId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_view_profile_by_bp.AsNoTracking().FirstOrDefault(v => v.view_id == viewId && !v.is_deleted);
        }

        /// <summary>
        /// Whether the view exists and is not deleted.
        /// </summary>
        public static bool ValidateViewProfile(IEntityContext appContext, int viewId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_view_profile_by_bp.Any(v => v.view_id == viewId && !v.is_deleted);
        }

        public static List<cf_view_profile_by_bp> GetAllViewProfiles(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_view_profile_by_bp.Where(v => !v.is_deleted).ToList();
        }

        /// <summary>
        /// The views, not deleted, that report on the business process.
        /// </summary>
        public static List<cf_view_profile_by_bp> GetAllViewProfilesByBPId(IEntityContext appContext, int bpId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_view_profile_by_bp
                .Where(v => !v.is_deleted && v.cf_business_processes.Any(b => b.bp_id == bpId)).ToList();
        }

        /// <summary>
        /// Marks the view deleted; returns whether there was one to mark. The caller commits.
        /// </summary>
        public static bool DeleteViewProfile(IEntityContext appContext, int viewId)
        {
            var view = GetViewProfile(appContext, viewId);
            if (view == null)
            {
                return false;
            }
            view.is_deleted = true;
            return true;
        }
    }
}
