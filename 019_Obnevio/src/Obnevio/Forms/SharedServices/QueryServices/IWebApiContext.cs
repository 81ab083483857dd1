/*
 * Web API context: the entity context, the current user, a UrlHelper and an auth key can be set,
 * while every repository is exposed read-only.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System.Web.Http.Routing;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IWebApiContext
  {
    /// <summary>
    /// These four members have setters; every repository below is get-only, so callers cannot
    /// replace one through this interface.
    /// </summary>
    IEntityContext AppContext { get; set; }
    CymeTixUser CurrentLogonUserStub { get; set; }
    /// <summary>
    /// This UrlHelper is the Web API type from System.Web.Http.Routing, not the MVC one.
    /// </summary>
    UrlHelper UrlHelper { get; set; }
    string Authkey { get; set; }
    IAvatarRepository AvatarRepository { get; }
    IBusinessProcessRepository BusinessProcessRepository { get; }
    IDashboardRepository DashboardRepository { get; }
    /// <summary>
    /// Written with its full namespace, so the IDatasetRepository from Repositories.Variables is
    /// the one used.
    /// </summary>
    Obnevio.Forms.EntityModels.Repositories.Variables.IDatasetRepository DatasetRepository { get; }
    IFileRepository FileRepository { get; }
    IFormRepository FormRepository { get; }
    IFormulaRepository FormulaRepository { get; }
    ILogoRepository LogoRepository { get; }
    ILookUpRuleRepository LookUpRuleRepository { get; }
    IMemberRepository MemberRepository { get; }
    IOptionRepository OptionRepository { get; }
    ISubmissionRepository SubmissionRepository { get; }
    ITeamRepository TeamRepository { get; }
    ITenantRepository TenantRepository { get; }
    IUserRepository UserRepository { get; }
    IWorkerInstanceHistoryRepository WorkerInstanceHistoryRepository { get; }
    IWorkerInstanceToResumeArchiveRepository WorkerInstanceToResumeArchiveRepository { get; }
    IWorkerInstanceToResumeRepository WorkerInstanceToResumeRepository { get; }
    ISignalRepository SignalRepository { get; }
    IMainInstanceRepository MainInstanceRepository { get; }
    ILandingRepository LandingRepository { get; }
    ICustomErrorEventRepository CustomErrorEventRepository { get; }
    IStaticReportRepository StaticReportRepository { get; }
    ISimulationRepository SimulationRepository { get; }
    IPredictionRepository PredictionRepository { get; }
    IReportSchedulingRepository ReportSchedulingRepository { get; }
  }
}
