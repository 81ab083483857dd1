using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The entity context of the routing engine: the Forms database (FormsEntities), the server's host for links,
    /// and the user on whose behalf the engine routes (the system user unless a caller sets another).
    /// </summary>
    public class RoutingEngineAppContext : GeneralEntityContext
    {
        private IOptionRepository _OptionRepository;
        private string _FormsHost;

        private RoutingEngineAppContext() { }
        public RoutingEngineAppContext(IFormsEntities dbContext) : base(dbContext) { }

        protected override string GetLoggerName()
        {
            return "RoutingEngineAppContext";
        }

        public static RoutingEngineAppContext Current
        {
            get
            {
                RoutingEngineAppContext appContext = new RoutingEngineAppContext();
                appContext.InitializePersistenceContext();
                return appContext;
            }
        }

        public IOptionRepository OptionRepository
        {
            get { return _OptionRepository ?? (_OptionRepository = new OptionRepository(this)); }
        }

        /// <summary>The Forms server's address as e-mails and callbacks name it.</summary>
        public string FormsHost
        {
            get { return _FormsHost ?? (_FormsHost = new OptionRepository(this).GetFormsServerForEmail()); }
            set { _FormsHost = value; }
        }

        public int CurrentLogonFormUser { get; set; } = BuiltInUsers.SYSTEM;

        public ExternalSubmitter ExternalSubmitter { get; set; }

        /// <summary>Whether the caller waits for the answer of the runs made through this context (StartRouting_Sync).</summary>
        public bool IsSyncTrigger { get; set; }
    }
}
