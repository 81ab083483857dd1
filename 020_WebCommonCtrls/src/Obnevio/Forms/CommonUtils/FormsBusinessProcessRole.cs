namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A role that a user holds in one business process, or in all of them. A role is held where a row of
    /// cf_users_in_role, cf_usergroups_in_role or the tenant mappings names the cf_roles row of that name.
    /// Flags: the roles one user holds in a process combine.
    /// </summary>
    [System.Flags]
    public enum FormsBusinessProcessRole
    {
        None = 0,
        Administrator = 1,
        ProcessAdmin = 2,
        ADMIN_BUSINESS_PROCESS = 4,
        ProcessManager = 8,
        MetricsAdmin = 16,
        DataAdmin = 32,
        DashboardViewer = 64,
        CanManageDashboards = 128,
        Initiator = 256,
        TenantAdmin = 512
    }
}
