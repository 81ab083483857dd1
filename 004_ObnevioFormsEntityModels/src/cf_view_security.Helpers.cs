namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_view_security
    {
        /// <summary>
        /// Removes the view's security rows; returns whether there were any. The caller commits.
        /// </summary>
        public static bool DeleteDataInDb(IEntityContext appContext, int viewId)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            var rows = context.cf_view_security.Where(s => s.view_id == viewId).ToList();
            context.cf_view_security.RemoveRange(rows);
            return rows.Count > 0;
        }
    }
}
