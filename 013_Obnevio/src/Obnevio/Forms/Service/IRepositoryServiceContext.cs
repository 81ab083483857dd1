using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Service
{
    /// <summary>
    /// Context instance that contains respository instances to dynamically access
    /// database. Used for dependency injection.
    /// </summary>
#pragma warning disable S2365 // Properties should not make collection or array copies
    public interface IRepositoryServiceContext
    {
        /// <summary>
        /// Gets the avatar repository.
        /// </summary>
        /// <value>Avatar repository instance.</value>
        IAvatarRepository AvatarRepository { get; }

        /// <summary>
        /// Gets the business process repository.
        /// </summary>
        /// <value>Business process repository instance.</value>
        IBusinessProcessRepository BusinessProcessRepository { get; }

        /// <summary>
        /// Gets the file repository.
        /// </summary>
        /// <value>File repository instance.</value>
        IFileRepository FileRepository { get; }

        /// <summary>
        /// Gets the form repository.
        /// </summary>
        /// <value>Form repository instance.</value>
        IFormRepository FormRepository { get; }

        /// <summary>
        /// Gets the formula repository.
        /// </summary>
        /// <value>Formula repository instance.</value>
        IFormulaRepository FormulaRepository { get; }

        /// <summary>
        /// Gets the logo repository.
        /// </summary>
        /// <value>Logo repository instance.</value>
        ILogoRepository LogoRepository { get; }

        /// <summary>
        /// Gets the look up rule repository.
        /// </summary>
        /// <value>Look up rule repository instance.</value>
        ILookUpRuleRepository LookUpRuleRepository { get; }

        /// <summary>
        /// Gets the option repository.
        /// </summary>
        /// <value>Option repository instance.</value>
        IOptionRepository OptionRepository { get; }

        /// <summary>
        /// Gets the submission repository.
        /// </summary>
        /// <value>Submission repository instance.</value>
        ISubmissionRepository SubmissionRepository { get; }

        /// <summary>
        /// Gets the team repository.
        /// </summary>
        /// <value>Team repository instance.</value>
        ITeamRepository TeamRepository { get; }

        /// <summary>
        /// Gets the tenant repository.
        /// </summary>
        /// <value>Tenant repository instance.</value>
        ITenantRepository TenantRepository { get; }

        /// <summary>
        /// Gets the user repository.
        /// </summary>
        /// <value>User repository instance.</value>
        IUserRepository UserRepository { get; }

        /// <summary>
        /// Gets the worker instance history repository.
        /// </summary>
        /// <value>Worker Instance History repository instance.</value>
        IWorkerInstanceHistoryRepository WorkerInstanceHistoryRepository { get; }

        /// <summary>
        /// Gets the worker instance to resume archive repository.
        /// </summary>
        /// <value>Worker instance to resume archive repository instance.</value>
        IWorkerInstanceToResumeArchiveRepository WorkerInstanceToResumeArchiveRepository { get; }

        /// <summary>
        /// Gets the worker instance to resume repository.
        /// </summary>
        /// <value>Worker instance to resume repository instance.</value>
        IWorkerInstanceToResumeRepository WorkerInstanceToResumeRepository { get; }
    }
#pragma warning restore S2365 // Properties should not make collection or array copies
}
