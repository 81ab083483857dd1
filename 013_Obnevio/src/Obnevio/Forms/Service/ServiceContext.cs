/*
 * Gives the service layer one entity context that exposes its repositories as properties, each one
 * created on first access and then reused for the life of that context instance. Every repository
 * is built with this context, so all of them share the persistence setup inherited from
 * GeneralEntityContext. Current creates and initializes a new context each time it is read, so two
 * reads give two separate contexts with separate repository caches. The constructor that takes
 * dbContext passes an existing IFormsEntities to the base class instead.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Service
{
    public class ServiceContext : GeneralEntityContext
    {
        /// <summary>
        /// Backing fields for the lazy properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private IAvatarRepository _AvatarRepository;
        private IBusinessProcessRepository _BusinessProcessRepository;
        private IMainInstanceRepository _MainInstanceRepository;
        private IFileRepository _FileRepository;
        private IFormRepository _FormRepository;
        private IFormulaRepository _FormulaRepository;
        private ILogoRepository _LogoRepository;
        private ILookUpRuleRepository _LookUpRuleRepository;
        private IOptionRepository _OptionRepository;
        private ISubmissionRepository _SubmissionRepository;
        private ITeamRepository _TeamRepository;
        private ITenantRepository _TenantRepository;
        private IUserRepository _UserRepository;
        private IWorkerInstanceHistoryRepository _WorkerInstanceHistoryRepository;
        private IWorkerInstanceToResumeArchiveRepository _WorkerInstanceToResumeArchiveRepository;
        private IWorkerInstanceToResumeRepository _WorkerInstanceToResumeRepository;
        private ICustomErrorEventRepository _CustomErrorEventRepository;
        private IStaticReportRepository _StaticReportRepository;

        /// <summary>
        /// Has an empty body; Current follows it with InitializePersistenceContext.
        /// </summary>
        public ServiceContext() { }
        /// <summary>
        /// Uses a database context supplied by the caller rather than one set up through Current.
        /// </summary>
        public ServiceContext(IFormsEntities dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Returns the fixed name "ServiceContext" for the base class's logger-name hook.
        /// </summary>
        protected override string GetLoggerName()
        {
            return "ServiceContext";
        }

        /// <summary>
        /// Not cached: each read creates a new context, so callers that want shared repositories
        /// should keep the returned instance rather than reading Current again.
        /// </summary>
        public static ServiceContext Current
        {
            get
            {
                ServiceContext appContext = new ServiceContext();
                // The parameterless constructor has an empty body, so this call is what prepares
                // the new context before it is returned.
                appContext.InitializePersistenceContext();
                return appContext;
            }
        }

        /// <summary>
        /// Every repository property follows this pattern: the first read constructs the repository
        /// with this context and stores it, and later reads return the stored instance.
        /// </summary>
        public IAvatarRepository AvatarRepository
        {
            get
            {
                if (_AvatarRepository == null)
                {
                    _AvatarRepository = new AvatarRepository(this);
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
                    _BusinessProcessRepository = new BusinessProcessRepository(this);
                }
                return _BusinessProcessRepository;
            }
        }

        /// <summary>
        /// Backed by _MainInstanceRepository; callers reach it through the name
        /// MainIntanceRepository as written.
        /// </summary>
        public IMainInstanceRepository MainIntanceRepository
        {
            get
            {
                if (_MainInstanceRepository == null)
                {
                    _MainInstanceRepository = new MainInstanceRepository(this);
                }
                return _MainInstanceRepository;
            }
        }

        /// <summary>
        /// Like the others, this repository is tied to this context instance and is never shared
        /// with a context returned by another read of Current.
        /// </summary>
        public IFileRepository FileRepository
        {
            get
            {
                if (_FileRepository == null)
                {
                    _FileRepository = new FileRepository(this);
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
                    _FormRepository = new FormRepository(this);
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
                    _FormulaRepository = new FormulaRepository(this);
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
                    _LogoRepository = new LogoRepository(this);
                }
                return _LogoRepository;
            }
        }

        /// <summary>
        /// Gives lookup-rule access through this context, separate from the repository that
        /// EmailServiceModel creates and disposes itself.
        /// </summary>
        public ILookUpRuleRepository LookUpRuleRepository
        {
            get
            {
                if (_LookUpRuleRepository == null)
                {
                    _LookUpRuleRepository = new LookUpRuleRepository(this);
                }
                return _LookUpRuleRepository;
            }
        }

        public IOptionRepository OptionRepository
        {
            get
            {
                if (_OptionRepository == null)
                {
                    _OptionRepository = new OptionRepository(this);
                }
                return _OptionRepository;
            }
        }
        /// <summary>
        /// Created once per context; nothing in this class sets the backing field back to null, so
        /// the same instance is returned from then on.
        /// </summary>
        public ISubmissionRepository SubmissionRepository
        {
            get
            {
                if (_SubmissionRepository == null)
                {
                    _SubmissionRepository = new SubmissionRepository(this);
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
                    _TeamRepository = new TeamRepository(this);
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
                    _TenantRepository = new TenantRepository(this);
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
                    _UserRepository = new UserRepository(this);
                }
                return _UserRepository;
            }
        }
        public IWorkerInstanceHistoryRepository WorkerInstanceHistoryRepository
        {
            get
            {
                if (_WorkerInstanceHistoryRepository == null)
                {
                    _WorkerInstanceHistoryRepository = new WorkerInstanceHistoryRepository(this);
                }
                return _WorkerInstanceHistoryRepository;
            }
        }

        /// <summary>
        /// The archive repository and the resume repository below are separate objects, each built
        /// with this same context.
        /// </summary>
        public IWorkerInstanceToResumeArchiveRepository WorkerInstanceToResumeArchiveRepository
        {
            get
            {
                if (_WorkerInstanceToResumeArchiveRepository == null)
                {
                    _WorkerInstanceToResumeArchiveRepository = new WorkerInstanceToResumeArchiveRepository(this);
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
                    _WorkerInstanceToResumeRepository = new WorkerInstanceToResumeRepository(this);
                }
                return _WorkerInstanceToResumeRepository;
            }
        }
        /// <summary>
        /// Cached in the same way as the others; the repository's first use decides when it is
        /// constructed.
        /// </summary>
        public ICustomErrorEventRepository CustomErrorEventRepository
        {
            get
            {
                if (_CustomErrorEventRepository == null)
                {
                    _CustomErrorEventRepository = new CustomErrorEventRepository(this);
                }
                return _CustomErrorEventRepository;
            }
        }

        /// <summary>
        /// Last of the lazy repositories; it follows the same create-on-first-read rule.
        /// </summary>
        public IStaticReportRepository StaticReportRepository
        {
            get
            {
                if (_StaticReportRepository == null)
                {
                    _StaticReportRepository = new StaticReportRepository(this);
                }
                return _StaticReportRepository;
            }
        }
    }
}
