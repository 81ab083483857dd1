namespace Obnevio.Forms.EntityModels
{
    public partial class dashboard_security
    {
        /// <summary>
        /// Removes this viewer from its dashboard; the caller commits.
        /// </summary>
        public void Remove(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).dashboard_security.Remove(this);
        }
    }
}
