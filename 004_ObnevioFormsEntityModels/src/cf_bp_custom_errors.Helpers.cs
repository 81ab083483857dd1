namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_bp_custom_errors
    {
        /// <summary>
        /// The highest custom error id of the business process, 0 when it has none.
        /// </summary>
        public static int GetMaxId(IEntityContext appContext, int bpId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_custom_errors.Where(e => e.bp_id == bpId).Max(e => (int?)e.error_id) ?? 0;
        }
    }
}
