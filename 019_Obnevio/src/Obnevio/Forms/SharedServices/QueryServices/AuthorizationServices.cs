/*
 * Works out what the current user may do in the forms analytics area (metrics tables, dashboards,
 * reports, snapshots, schedules and prediction engines) and returns each answer as an
 * AuthorizationDC holding an AccessType level. Most checks first test a license feature through
 * HasFeature and return None when it is absent. They then raise the level using business-process
 * roles from CymeTixRolesServices or CymeTixRoles. The constructors load the current user record
 * once, and TeamsWhereManager later reads it. CheckAuthorization turns a computed level into a
 * NoAccess or Forbidden exception.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.SharedServices.DataContracts;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public class AuthorizationServices : ApiQueryServices
  {
    /// <summary>
    /// User record loaded by SetCurrentUser during construction; only TeamsWhereManager reads it.
    /// </summary>
    private cf_users _CurrentUser;
    public AuthorizationServices(IWebApiContext webApiContext) : base(webApiContext.AppContext)
    {
      this._WebApiContext = webApiContext;
      this.SetCurrentUser();
    }

    /// <summary>
    /// This constructor does not set _WebApiContext itself, so SetCurrentUser reads whatever value
    /// it holds after the base constructor has run.
    /// </summary>
    public AuthorizationServices(IEntityContext appContext, ObnevioIdentity currentIdentity) : base(appContext, currentIdentity)
    {
      SetCurrentUser();
    }

    /// <summary>
    /// Throws ArgumentNullException when no logon user stub is present, so neither constructor can
    /// finish without one.
    /// </summary>
    private void SetCurrentUser()
    {
      CymeTixUser currentLogonUser = this._WebApiContext.CurrentLogonUserStub;
      if (currentLogonUser == null)
      {
        throw new ArgumentNullException("currentLogonUser");
      }
      this._CurrentUser = this._WebApiContext.UserRepository.GetSingleUserById(currentLogonUser.UserId);
    }

    /// <summary>
    /// Passes no process and view id 0, so each level reflects only license features, not
    /// per-process roles or a specific view.
    /// </summary>
    public MetricsAuthorizationsDC GetMetricsAuthorizations()
    {
      MetricsAuthorizationsDC metricsAuthorizationsDc = new MetricsAuthorizationsDC();
      AuthorizationDC dashboardAuthorization = this.GetDashboardAuthorization(DashboardType.PerformanceDashboard);
      metricsAuthorizationsDc.InsightsReportsAcess = this.GetReportInsightsAuthorization().AccessType;
      // When the license grants only the report dashboard, PerfDashboardAccess is false and
      // performance access is reported as None even though AccessType is License.
      metricsAuthorizationsDc.PerformanceDashboardAccess = !dashboardAuthorization.PerfDashboardAccess ? AccessType.None : dashboardAuthorization.AccessType;
      metricsAuthorizationsDc.ReportingAccess = this.GetReportAuthorization(0).AccessType;
      metricsAuthorizationsDc.ReportingSummaryAccess = this.GetReportAggregationAuthorization(0).AccessType;
      metricsAuthorizationsDc.isAdmin = this.IsDataAdminForAnyProcess();
      return metricsAuthorizationsDc;
    }

    /// <summary>
    /// Relies on the numeric order of AccessType: None gives NoAccess, and any other level ordered
    /// below the cutoff gives Forbidden.
    /// </summary>
    public void CheckAuthorization(AuthorizationDC authDC, AccessType accessCutoff = AccessType.ViewAccess)
    {
      if (authDC.AccessType == AccessType.None)
        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NoAccess);
      if (authDC.AccessType < accessCutoff)
        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.Forbidden);
    }

    public AuthorizationDC GetMetricsTableAuthorization(int bpId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.None;
      // The DataAdmin role is checked before the license, so a data admin gets DataAdmin even
      // without the FormDatabaseAccess feature.
      if (this.IsDataAdmin(bpId))
        authorizationDc.AccessType = AccessType.DataAdmin;
      else if (this.HasFeature(FeatureList.FormDatabaseAccess))
        authorizationDc.AccessType = AccessType.License;
      return authorizationDc;
    }

    public AuthorizationDC GetDraftMetricsTableAuthorization(int bpId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.None;
      // Does not check any license feature; roles are tested with local tenant scope, and
      // MetricsAdmin takes precedence over DataAdmin.
      if (CymeTixRoles.Current.IsUserInRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.MetricsAdmin, bpId, TenantScope.Local))
        authorizationDc.AccessType = AccessType.ProcessAdmin;
      else if (CymeTixRoles.Current.IsUserInRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, bpId, TenantScope.Local))
        authorizationDc.AccessType = AccessType.DataAdmin;
      return authorizationDc;
    }

    public AuthorizationDC GetDashboardAuthorization(DashboardType dashboardType, int? bpId = null)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.License;
      bool flag;
      // With ReportDashboard licensed but not PerformanceDashboard, access is allowed for any
      // dashboardType, but PerfDashboardAccess is false.
      if (!this.HasFeature(FeatureList.PerformanceDashboard) && this.HasFeature(FeatureList.ReportDashboard))
      {
        flag = true;
        authorizationDc.PerfDashboardAccess = false;
      }
      else
      {
        // Example: both features licensed and dashboardType is not PerformanceDashboard, so flag
        // is false and the result is None.
        flag = dashboardType == DashboardType.PerformanceDashboard && this.HasFeature(FeatureList.PerformanceDashboard);
        authorizationDc.PerfDashboardAccess = flag;
      }
      if (!flag)
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      // Without a process id, the license-level answer License is returned.
      if (!bpId.HasValue)
        return authorizationDc;
      // Role precedence is ProcessAdmin, then DataAdmin, then dashboard view access; a user with
      // none of these keeps License.
      if (this.IsProcessAdmin(bpId.Value))
        authorizationDc.AccessType = AccessType.ProcessAdmin;
      else if (this.IsDataAdmin(bpId.Value))
        authorizationDc.AccessType = AccessType.DataAdmin;
      else if (CymeTixRoles.Current.HasDashboardViewAccess(this._WebApiContext.AppContext, bpId.Value, dashboardType))
        authorizationDc.AccessType = AccessType.ViewAccess;
      return authorizationDc;
    }

    public AuthorizationDC GetDashboardMetricsAuthorization(
      DashboardType dashboardType,
      int bpId)
    {
      AuthorizationDC authorizationDc = this.GetDashboardAuthorization(dashboardType, bpId);
      // Only plain viewers are upgraded: a user who manages at least one team becomes TeamManager
      // and receives those team ids, while admins keep their level.
      if (authorizationDc.AccessType == AccessType.ViewAccess)
      {
        List<int> list = this.TeamsWhereManager();
        if (list.Any())
        {
          authorizationDc.AccessType = AccessType.TeamManager;
          authorizationDc.TeamsWhereManager = list;
        }
      }
      return authorizationDc;
    }

    public AuthorizationDC GetReportDrilldownAuthorization(int viewId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      // Applies an extra feature gate before the normal report check; the fresh object is returned
      // only when that gate fails.
      if (!this.HasFeature(FeatureList.FormDatabaseAccess))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      return this.GetReportAuthorization(viewId);
    }

    public AuthorizationDC GetReportAggregationAuthorization(int viewId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      if (!this.HasFeature(FeatureList.AnalyticsSummaryRollup))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      return this.GetReportAuthorization(viewId);
    }

    public AuthorizationDC GetReportInsightsAuthorization(int? bpId = null)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.License;
      if (!this.HasFeature(FeatureList.AnalyticsLargeData))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      // With no process id the result stays License; otherwise DataAdmin, then
      // PerformanceDashboard view access, else License.
      if (!bpId.HasValue)
        return authorizationDc;
      if (this.IsDataAdmin(bpId.Value))
        authorizationDc.AccessType = AccessType.DataAdmin;
      else if (CymeTixRoles.Current.HasDashboardViewAccess(this._WebApiContext.AppContext, bpId.Value, DashboardType.PerformanceDashboard))
        authorizationDc.AccessType = AccessType.ViewAccess;
      return authorizationDc;
    }

    public AuthorizationDC GetReportAuthorization(int viewId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.License;
      if (!this.HasFeature(FeatureList.AnalyticsReporting))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      // View id 0 skips the lookup and returns License; any other id must exist, or
      // Object_not_found is thrown with that id.
      if (viewId != 0)
      {
        using (ViewRepository viewRepository = new ViewRepository(this._WebApiContext.AppContext))
        {
          cf_view_profile_by_bp byBpView = viewRepository.Find(viewId);
          if (byBpView == null)
            throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.Object_not_found, viewId);
          // Without view access the level stays License; with it, ReportAdmin requires data-admin
          // rights on every process linked to the view.
          if (this.HasReportViewAccess(byBpView))
            authorizationDc.AccessType = this.IsAdminForAllProcesses(byBpView) ? AccessType.ReportAdmin : AccessType.ViewAccess;
        }
      }
      return authorizationDc;
    }

    private bool IsAdminForAllProcesses(cf_view_profile_by_bp view)
    {
      // Starts false for a view with no linked processes, so an empty list never counts as admin
      // for all.
      bool flag = view.cf_business_processes.Any();
      foreach (int bpId in view.cf_business_processes.Select(rp => rp.bp_id))
      {
        if (!this.IsDataAdmin(bpId))
          flag = false;
      }
      return flag;
    }

    public AuthorizationDC GetStaticReportAuthorization(int srId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.License;
      if (!this.HasFeature(FeatureList.AnalyticsSnapshots))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      // Snapshot admins get DataAdmin and instance viewers get ViewAccess; anyone else keeps
      // License.
      if (CymeTixRoles.Current.IsSnapshotAdmin(this._WebApiContext.AppContext, srId))
        authorizationDc.AccessType = AccessType.DataAdmin;
      else if (CymeTixRoles.Current.HasSrInstanceViewAccess(this._WebApiContext.AppContext, srId))
        authorizationDc.AccessType = AccessType.ViewAccess;
      return authorizationDc;
    }

    public bool IsDataAdmin(int bpId)
    {
      // A null list from the role service is treated as holding the role for every process;
      // otherwise the id must appear in the list.
      List<int> rolesForAllProcesses = CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, false);
      return rolesForAllProcesses == null || rolesForAllProcesses.Contains(bpId);
    }

    public bool IsDataAdmin(List<int> bpIdList)
    {
      // An empty list returns true; the role list is fetched again for each id, and the first id
      // missing from a non-null list returns false.
      foreach (int bpId in bpIdList)
      {
        List<int> rolesForAllProcesses = CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, false);
        if (rolesForAllProcesses != null && !rolesForAllProcesses.Contains(bpId))
          return false;
      }
      return true;
    }

    public bool IsProcessAdmin(int bpId)
    {
      List<int> rolesForAllProcesses = CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.MetricsAdmin, false);
      return rolesForAllProcesses == null || rolesForAllProcesses.Contains(bpId);
    }

    public bool IsSystemAdmin()
    {
      // True only when the MetricsAdmin role lookup returns null, the same value IsProcessAdmin
      // treats as covering all processes.
      return CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.MetricsAdmin, false) == null;
    }

    private List<int> TeamsWhereManager()
    {
      // Uses the user record loaded at construction, not the logon stub.
      return new TeamUserService(this._WebApiContext.AppContext).GetAllTeamIdsWhereUserIsManagerOrAbove(this._CurrentUser);
    }

    private bool HasReportViewAccess(cf_view_profile_by_bp view)
    {
      // Security entries of type 0 are matched against the user id and entries of type 1 against
      // the user's group ids; a system admin passes regardless of entries.
      bool userHasAccess = view.cf_view_security.Any(s => s.type == 0 && s.user_group_id == _CurrentUser.user_id);
      bool groupHasAccess = view.cf_view_security.Any(s => s.type == 1 && this.GetGroupIds().Contains(s.user_group_id));
      return userHasAccess | groupHasAccess || this.IsSystemAdmin();
    }

    private bool IsDataAdminForAnyProcess()
    {
      List<int> rolesForAllProcesses = CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, false);
      // True when the role covers all processes (null) or at least one process.
      return rolesForAllProcesses == null || rolesForAllProcesses.Any();
    }

    public AuthorizationDC GetPredictionsAuthorization(Guid engineId)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.None;
      // True when the DataAdmin lookup returns null or contains -1; otherwise the engine-specific
      // view check decides.
      if (this.IsDataAdmin(-1))
        authorizationDc.AccessType = AccessType.DataAdmin;
      else if (CymeTixRoles.Current.HasPredictionEngineViewAccess(this._WebApiContext.AppContext, engineId))
        authorizationDc.AccessType = AccessType.ViewAccess;
      return authorizationDc;
    }

    public AuthorizationDC GetScheduleAuthorization(
      int schedulingId,
      cf_view_profile_by_bp view)
    {
      AuthorizationDC authorizationDc = new AuthorizationDC();
      authorizationDc.AccessType = AccessType.License;
      if (!this.HasFeature(FeatureList.AnalyticsSnapshots))
      {
        authorizationDc.AccessType = AccessType.None;
        return authorizationDc;
      }
      // Only schedule admins are raised to DataAdmin; other licensed users keep License.
      if (CymeTixRoles.Current.IsScheduleAdmin(this._WebApiContext.AppContext, schedulingId, view))
        authorizationDc.AccessType = AccessType.DataAdmin;
      return authorizationDc;
    }

    private IEnumerable<int> GetGroupIds()
    {
      // Prefers the group ids carried on the logon stub and queries CymeTixRoles only when the
      // stub has none.
      return this._WebApiContext.CurrentLogonUserStub.GroupIds != null ? this._WebApiContext.CurrentLogonUserStub.GroupIds : CymeTixRoles.Current.GetAllGroupIds(this._WebApiContext.AppContext);
    }
  }
}
