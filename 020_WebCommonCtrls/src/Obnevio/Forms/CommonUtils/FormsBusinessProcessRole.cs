namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A role that a user holds in one business process, or in all of them. A role is held where a row of
    /// cf_users_in_role, cf_usergroups_in_role or the tenant mappings names the cf_roles row of that name.
    /// </summary>
    public enum FormsBusinessProcessRole
    {
        None,
        Administrator,
        ProcessAdmin,
        ADMIN_BUSINESS_PROCESS,
        ProcessManager,
        MetricsAdmin,
        DataAdmin,
        DashboardViewer,
        CanManageDashboards,
        Initiator,
        TenantAdmin
    }
}
