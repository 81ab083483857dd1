/*
 * Stages this submission for insertion into, or removal from, the cf_submissions set of the
 * context resolved from appContext; the caller commits.
 */
namespace Obnevio.Forms.EntityModels
{
    public partial class cf_submissions
    {
        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_submissions.Add(this);
        }

        public void Remove(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_submissions.Remove(this);
        }
    }
}
