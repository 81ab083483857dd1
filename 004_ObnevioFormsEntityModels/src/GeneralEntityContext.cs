/*
 * The entity context of the services: it works on the Forms database named by the FormsEntities
 * connection string (CymeTixEntities), or on a context handed in.
 */
namespace Obnevio.Forms.EntityModels
{
    using global::Forms.Persistence.EntityFramework;

    public class GeneralEntityContext : EntityContext
    {
        public GeneralEntityContext()
        {
        }

        public GeneralEntityContext(IFormsEntities dbContext) : base(dbContext)
        {
        }

        public override void InitializePersistenceContext()
        {
            this._dbContext?.Dispose();
            this._dbContext = new CymeTixEntities();
        }

        /// <summary>
        /// The name this context's log entries carry.
        /// </summary>
        protected virtual string GetLoggerName()
        {
            return this.GetType().Name;
        }
    }
}
