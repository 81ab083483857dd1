namespace WebCommonCtrls
{
    /// <summary>
    /// The LDAP objectClass of a domain account.
    /// </summary>
    public enum objectClass
    {
        user,
        group,
        computer,
        usergroup
    }
}
