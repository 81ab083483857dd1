namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The tenants a role check looks at: the current user's tenant, or every tenant the user is mapped to.
    /// </summary>
    public enum TenantScope
    {
        WHOLE_SYSTEM,
        Local,
        Any,
        All,
        Own,
        ScopeURLTenant,
        Public,
        Process,
        Current,
        BOTH
    }
}
