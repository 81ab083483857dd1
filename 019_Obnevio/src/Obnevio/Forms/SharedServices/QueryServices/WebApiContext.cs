/*
 * Gives Web API code one object through which it reaches a set of data repositories, all built
 * over the single IEntityContext passed to the constructor. Each repository property creates its
 * repository on first read, passing the current AppContext, stores it in a private field and
 * returns that same object on every later read. A caller therefore builds only the repositories it
 * touches. Because the fields are never cleared, each repository fetched from one WebApiContext
 * stays the same object for that context's lifetime. The remaining properties are plain settable
 * slots that callers fill and read, and nothing here uses them.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Forms.Persistence.EntityFramework.Repositories.Variables;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Repositories.Variables;
using System.Web.Http.Routing;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Holds no logic beyond lazy creation. Adding a repository means adding a private field and a
    /// property that follows the same null-check-then-create pattern as the others.
    /// </summary>
    public class WebApiContext : IWebApiContext
    {
        /// <summary>
        /// Each backing field below starts null and is assigned only inside its property's getter.
        /// Nothing in this class sets one back to null, so each field holds at most one repository
        /// for the life of the context.
        /// </summary>
        private IAvatarRepository _AvatarRepository;

        private IBusinessProcessRepository _BusinessProcessRepository;

        private IDashboardRepository _DashboardRepository;

        private IDatasetRepository _DatasetRepository;

        private IFileRepository _FileRepository;

        private IFormRepository _FormRepository;

        private IFormulaRepository _FormulaRepository;

        private ILogoRepository _LogoRepository;

        private ILookUpRuleRepository _LookUpRuleRepository;

        private IMemberRepository _MemberRepository;

        private IOptionRepository _OptionRepository;

        private ISubmissionRepository _SubmissionRepository;

        private ITeamRepository _TeamRepository;

        private ITenantRepository _TenantRepository;

        private IUserRepository _UserRepository;

        private IWorkerInstanceHistoryRepository _WorkerInstanceHistoryRepository;

        private IWorkerInstanceToResumeArchiveRepository _WorkerInstanceToResumeArchiveRepository;

        private IWorkerInstanceToResumeRepository _WorkerInstanceToResumeRepository;

        private ISignalRepository _SignalRepository;

        private IMainInstanceRepository _MainInstanceRepository;

        private ILandingRepository _LandingRepository;

        private ICustomErrorEventRepository _CustomErrorEventRepository;

        private IStaticReportRepository _StaticReportRepository;

        private ISimulationRepository _SimulationRepository;

        private IPredictionRepository _PredictionRepository;

        private IReportSchedulingRepository _ReportSchedulingRepository;

        /// <summary>
        /// Has a public setter. Replacing it after a repository was created does not change that
        /// cached repository, which was constructed with the earlier value. Only repositories
        /// created afterwards receive the new context.
        /// </summary>
        public IEntityContext AppContext { get; set; }

        /// <summary>
        /// Set and read by callers; nothing in this class reads it.
        /// </summary>
        public CymeTixUser CurrentLogonUserStub { get; set; }

        /// <summary>
        /// Web API routing helper kept alongside the repositories for callers. This class neither
        /// creates nor reads it, so it stays null until someone assigns it.
        /// </summary>
        public UrlHelper UrlHelper { get ; set; }

        /// <summary>
        /// Another caller-owned value; it is not set by the constructor and not used here.
        /// </summary>
        public string Authkey { get ; set ; }

        /// <summary>
        /// There is no null check, so a null context is stored as given and passed to each
        /// repository created afterwards.
        /// </summary>
        public WebApiContext(IEntityContext _AppContext) {
            AppContext = _AppContext;
        }
        /// <summary>
        /// Example: the first read finds _AvatarRepository null, builds an AvatarRepository over
        /// AppContext and stores it. A second read skips the branch and returns the same object, so
        /// both callers work through one repository instance.
        /// </summary>
        public IAvatarRepository AvatarRepository
        {
            get
            {
                if (_AvatarRepository == null)
                {
                    _AvatarRepository = new AvatarRepository(AppContext);
                }
                return _AvatarRepository;
            }
        }

        public IBusinessProcessRepository BusinessProcessRepository
        {
            get
            {
                if (_BusinessProcessRepository == null)
                {
                    _BusinessProcessRepository = new BusinessProcessRepository(AppContext);
                }
                return _BusinessProcessRepository;
            }
        }

        public IDashboardRepository DashboardRepository
        {
            get
            {
                if (_DashboardRepository == null)
                {
                    _DashboardRepository = new DashboardRepository(AppContext);
                }
                return _DashboardRepository;
            }
        }
        public IDatasetRepository DatasetRepository
        {
            get
            {
                if (_DatasetRepository == null)
                {
                    // global:: starts name lookup at the root namespace. Without it, inside
                    // Obnevio.Forms.SharedServices.QueryServices the leading Forms would bind to
                    // Obnevio.Forms rather than the top-level Forms.Persistence namespace. Writing
                    // the full name also picks this DatasetRepository by namespace instead of
                    // relying on the using directives.
                    _DatasetRepository = new global::Forms.Persistence.EntityFramework.Repositories.Variables.DatasetRepository(AppContext);
                }
                return _DatasetRepository;
            }
        }
        public IFileRepository FileRepository
        {
            get
            {
                if (_FileRepository == null)
                {
                    _FileRepository = new FileRepository(AppContext);
                }
                return _FileRepository;
            }
        }

        public IFormRepository FormRepository
        {
            get
            {
                if (_FormRepository == null)
                {
                    // Building here rather than in the constructor means a context that never
                    // reads this property never constructs a FormRepository.
                    _FormRepository = new FormRepository(AppContext);
                }
                return _FormRepository;
            }
        }
        public IFormulaRepository FormulaRepository
        {
            get
            {
                if (_FormulaRepository == null)
                {
                    _FormulaRepository = new FormulaRepository(AppContext);
                }
                return _FormulaRepository;
            }
        }
        public ILogoRepository LogoRepository
        {
            get
            {
                if (_LogoRepository == null)
                {
                    _LogoRepository = new LogoRepository(AppContext);
                }
                return _LogoRepository;
            }
        }

        public ILookUpRuleRepository LookUpRuleRepository
        {
            get
            {
                if (_LookUpRuleRepository == null)
                {
                    _LookUpRuleRepository = new LookUpRuleRepository(AppContext);
                }
                return _LookUpRuleRepository;
            }
        }

        public IMemberRepository MemberRepository
        {
            get
            {
                if (_MemberRepository == null)
                {
                    _MemberRepository = new MemberRepository(AppContext);
                }
                return _MemberRepository;
            }
        }
        public IOptionRepository OptionRepository
        {
            get
            {
                if (_OptionRepository == null)
                {
                    _OptionRepository = new OptionRepository(AppContext);
                }
                return _OptionRepository;
            }
        }
        public ISubmissionRepository SubmissionRepository
        {
            get
            {
                if (_SubmissionRepository == null)
                {
                    _SubmissionRepository = new SubmissionRepository(AppContext);
                }
                return _SubmissionRepository;
            }
        }
        public ITeamRepository TeamRepository
        {
            get
            {
                if (_TeamRepository == null)
                {
                    _TeamRepository = new TeamRepository(AppContext);
                }
                return _TeamRepository;
            }
        }

        public ITenantRepository TenantRepository
        {
            get
            {
                if (_TenantRepository == null)
                {
                    // This repository receives the same AppContext reference as all the others.
                    // Tenant, user and form repositories taken from one WebApiContext therefore
                    // share one entity context.
                    _TenantRepository = new TenantRepository(AppContext);
                }
                return _TenantRepository;
            }
        }
        public IUserRepository UserRepository
        {
            get
            {
                if (_UserRepository == null)
                {
                    _UserRepository = new UserRepository(AppContext);
                }
                return _UserRepository;
            }
        }
        /// <summary>
        /// This is the first of three worker-instance repositories. Each has its own field and
        /// instance even though all are constructed from the same context, and reading one never
        /// creates the others.
        /// </summary>
        public IWorkerInstanceHistoryRepository WorkerInstanceHistoryRepository
        {
            get
            {
                if (_WorkerInstanceHistoryRepository == null)
                {
                    _WorkerInstanceHistoryRepository = new WorkerInstanceHistoryRepository(AppContext);
                }
                return _WorkerInstanceHistoryRepository;
            }
        }
        public IWorkerInstanceToResumeArchiveRepository WorkerInstanceToResumeArchiveRepository
        {
            get
            {
                if (_WorkerInstanceToResumeArchiveRepository == null)
                {
                    _WorkerInstanceToResumeArchiveRepository = new WorkerInstanceToResumeArchiveRepository(AppContext);
                }
                return _WorkerInstanceToResumeArchiveRepository;
            }
        }
        public IWorkerInstanceToResumeRepository WorkerInstanceToResumeRepository
        {
            get
            {
                if (_WorkerInstanceToResumeRepository == null)
                {
                    _WorkerInstanceToResumeRepository = new WorkerInstanceToResumeRepository(AppContext);
                }
                return _WorkerInstanceToResumeRepository;
            }
        }
        public ISignalRepository SignalRepository
        {
            get
            {
                if (_SignalRepository == null)
                {
                    _SignalRepository = new SignalRepository(AppContext);
                }
                return _SignalRepository;
            }
        }
        public IMainInstanceRepository MainInstanceRepository
        {
            get
            {
                if (_MainInstanceRepository == null)
                {
                    _MainInstanceRepository = new MainInstanceRepository(AppContext);
                }
                return _MainInstanceRepository;
            }
        }

        public ILandingRepository LandingRepository
        {
            get
            {
                if (_LandingRepository == null)
                {
                    _LandingRepository = new LandingRepository(AppContext);
                }
                return _LandingRepository;
            }
        }

        public ICustomErrorEventRepository CustomErrorEventRepository
        {
            get
            {
                if (_CustomErrorEventRepository == null)
                {
                    _CustomErrorEventRepository = new CustomErrorEventRepository(AppContext);
                }
                return _CustomErrorEventRepository;
            }
        }

        public IStaticReportRepository StaticReportRepository
        {
            get
            {
                // The opening brace sits on the if line, but the check and caching behave as in
                // the other properties.
                if (_StaticReportRepository == null) { 
                    _StaticReportRepository = new StaticReportRepository(AppContext);
                }
                return _StaticReportRepository;
            }
        }

        public ISimulationRepository SimulationRepository
        {
            get
            {
                if (_SimulationRepository == null)
                {
                    _SimulationRepository = new SimulationRepository(AppContext);
                }
                return _SimulationRepository;
            }
        }

        public IPredictionRepository PredictionRepository
        {
            get
            {
                if (_PredictionRepository == null)
                {
                    _PredictionRepository = new PredictionRepository(AppContext);
                }
                return _PredictionRepository;
            }
        }

        public IReportSchedulingRepository ReportSchedulingRepository
        {
            get
            {
                if (_ReportSchedulingRepository == null)
                {
                    // If a repository constructor throws, the assignment never happens and the
                    // field stays null, so the next read tries to create the repository again.
                    _ReportSchedulingRepository = new ReportSchedulingRepository(AppContext);
                }
                return _ReportSchedulingRepository;
            }
        }
    }
}
