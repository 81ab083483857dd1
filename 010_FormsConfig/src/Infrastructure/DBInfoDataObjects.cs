using Obnevio.RepositoryAccess;

namespace FormsConfig.Infrastructure
{
    public enum DBMSType { SqlExpress, Sql, Oracle }
    public enum DBAuthType { WindowsAccount, DBServerAccount }
    public enum DBStatus { SameNoSave, NotExist, NoSchema, AlreadyExist }
    public enum DBUpgradeType { Success, UpgradeStepError, UpgradePasswordError }
    public enum DBSaveType { Created, Registered }
}
