/*
 * Declares small enumerations that classify a database's engine, authentication mode, existence
 * and save state, and upgrade outcome.
 */
using Obnevio.RepositoryAccess;

namespace FormsConfig.Infrastructure
{
    public enum DBMSType { MsSql, SQLExpress, Oracle, Unknown, MariaDB }
    public enum DBAuthType { Integrated, Mixed }
    public enum DBStatus { ExistSaved, ExistNotSaved, NonExist, SchemaNonExist }
    public enum DBUpgradeType { Success, UpgradeFailed }
    /// <summary>
    /// CreateNewDB shares NonExistSaved's value, so the two compare equal and cannot be told apart
    /// in a switch.
    /// </summary>
    public enum DBSaveType { UnchangedSaved, NonExistSaved, CreateNewDB = NonExistSaved }
}
