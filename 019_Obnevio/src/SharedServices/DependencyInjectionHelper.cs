/*
 * Sets up a SimpleInjector container and registers the shared forms services on it.
 * CreateContainer builds the static container and makes async-flowing scopes the default for
 * scoped registrations. RegisterBaseServices then adds the XML generator, the save helper and the
 * repositories, each as a scoped service. Most of these are built by a delegate that pulls an
 * IEntityContext or IFormsEntities from the same container at resolve time. Both of those types
 * must therefore be registered elsewhere before anything is resolved, and each resolve must happen
 * inside an active scope.
 */
using FormsModel.RoutingModels.Services;

using Forms.Persistence.EntityFramework.Repositories;
using Forms.Persistence.EntityFramework.Repositories.Variables;

using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Repositories.Variables;
using Obnevio.Forms.Routing;

using SimpleInjector;

namespace SharedServices
{
    /// <summary>
    /// Holds one process-wide container; the setter is private, so only CreateContainer can replace
    /// it.
    /// </summary>
    public static class DependencyInjectionHelper
    {
        /// <summary>
        /// Gets the container to be used for resolving all dependencies.
        /// </summary>
        public static Container Container { get; private set; }

        /// <summary>
        /// Must run before the Container property is read, since until then it is null. Calling it
        /// again swaps in a fresh, empty container, so anything registered on the old one is lost
        /// to code that reads the property afterwards.
        /// </summary>
        public static void CreateContainer()
        {
            Container = new Container();
            // With this default, Lifestyle.Scoped instances live for one scope begun with
            // AsyncScopedLifestyle.BeginScope and follow it across awaits; resolving a scoped
            // service with no active scope makes SimpleInjector throw.
            Container.Options.DefaultScopedLifestyle = new SimpleInjector.Lifestyles.AsyncScopedLifestyle();
        }

        /// <summary>
        /// Registers on the container passed in, not on the static property, so the caller chooses
        /// which container to fill. SimpleInjector rejects a second registration of a service type
        /// by default, so calling this twice on one container throws. Calling it after the
        /// container has resolved anything also throws, because the container locks at that point.
        /// </summary>
        public static void RegisterBaseServices(Container container)
        {
            // The lambda runs only at resolve time, so it may use repositories registered further
            // down and the order of these registrations does not matter. Within one scope the
            // generator receives the same repository instances as any other consumer in that
            // scope.
            container.Register<XMLGeneratorBase>(
             () =>
             {
                 // Needs both context kinds: IEntityContext directly and through the business
                 // process and form repositories, and IFormsEntities through the member and option
                 // repositories.
                 return new RoutingXMLGenerator(
                     container.GetInstance<IEntityContext>(),
                     container.GetInstance<IBusinessProcessRepository>(),
                     container.GetInstance<IFormRepository>(),
                     container.GetInstance<IMemberRepository>(),
                     container.GetInstance<IOptionRepository>());
             },
             Lifestyle.Scoped);

            // The only registration here where SimpleInjector picks the constructor itself, so
            // SaveToObnevioHelper must have a single public constructor whose parameters the
            // container can resolve.
            container.Register<ISaveToObnevioHelper, SaveToObnevioHelper>(Lifestyle.Scoped);
            // Each repository below follows the same pattern: a scoped delegate passes the
            // container's context to the constructor, giving one repository per scope.
            container.Register<IBusinessProcessRepository>(() =>
            {
                return new BusinessProcessRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ICustomErrorEventRepository>(() =>
            {
                return new CustomErrorEventRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IDashboardRepository>(() =>
            {
                return new DashboardRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IDatasetRepository>(() =>
            {
                return new DatasetRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IDraftLockoutRepository>(() =>
            {
                return new DraftLockoutRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IEmailApprovalRepository>(() =>
            {
                return new EmailApprovalRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IExternalDatabaseRepository>(() =>
            {
                return new ExternalDatabaseRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IFileRepository>(() =>
            {
                return new FileRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IFormRepository>(() =>
            {
                return new FormRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IFormulaRepository>(() =>
            {
                return new FormulaRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            // Like the main instance, member, option, report scheduling and user repositories,
            // this one is built on IFormsEntities rather than IEntityContext.
            container.Register<IGlobalLfProfileRepository>(() =>
            {
                return new GlobalLfProfileRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<ILandingRepository>(() =>
            {
                return new LandingRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ILogoRepository>(() =>
            {
                return new LogoRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ILookUpRuleRepository>(() =>
            {
                return new LookUpRuleRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IMainInstanceRepository>(() =>
            {
                return new MainInstanceRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<IMemberRepository>(() =>
            {
                return new MemberRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<IOptionRepository>(() =>
            {
                return new OptionRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<IReportSchedulingRepository>(() =>
            {
                return new ReportSchedulingRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<IPredictionRepository>(() =>
            {
                return new PredictionRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IStaticReportRepository>(() =>
            {
                return new StaticReportRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ISignalRepository>(() =>
            {
                return new SignalRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ISTLTokenRepository>(() =>
            {
                return new STLTokenRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ISubmissionRecoveryRepository>(() =>
            {
                return new SubmissionRecoveryRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ISubmissionRepository>(() =>
            {
                return new SubmissionRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ITeamRepository>(() =>
            {
                return new TeamRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<ITenantRepository>(() =>
            {
                return new TenantRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IThemeRepository>(() =>
            {
                return new ThemeRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IUserRepository>(() =>
            {
                return new UserRepository(container.GetInstance<IFormsEntities>());
            }, Lifestyle.Scoped);
            container.Register<IVarEntityRepository>(() =>
            {
                return new VarEntityRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IViewRepository>(() =>
            {
                return new ViewRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IWorkflowRecoveryRepository>(() =>
            {
                return new WorkflowRecoveryRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IWorkerInstanceHistoryRepository>(() =>
            {
                return new WorkerInstanceHistoryRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            container.Register<IWorkerInstanceToResumeArchiveRepository>(() =>
            {
                return new WorkerInstanceToResumeArchiveRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
            // A missing IEntityContext or IFormsEntities registration surfaces only when a
            // delegate such as this one runs, because nothing here requests either type up front.
            container.Register<IWorkerInstanceToResumeRepository>(() =>
            {
                return new WorkerInstanceToResumeRepository(container.GetInstance<IEntityContext>());
            }, Lifestyle.Scoped);
        }
    }
}
