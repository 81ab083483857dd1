/*
 * Reads and removes variable values through the entity context that EntityModelHelper resolves
 * from the caller's context.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_bp_data
    {
        /// <summary>
        /// The variable values a submission holds.
        /// </summary>
        public static List<cf_bp_data> GetBPDataBySubmissionId(IEntityContext appContext, int submissionId)
        {
            // ToList runs the query at once, so callers get a list rather than a query they can
            // extend.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_data.Where(d => d.submission_id == submissionId).ToList();
        }

        /// <summary>
        /// Does not save; the removal takes effect only when the context's changes are saved.
        /// </summary>
        public void Remove(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_bp_data.Remove(this);
        }
    }
}
