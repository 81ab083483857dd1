using System;
using MySql.Data.MySqlClient;

namespace Obnevio.Forms.Service
{
    /// <summary>
    /// The database server check at the service's start. The Forms database runs on MariaDB here (see the README):
    /// the server must be MariaDB 10.11 or later, the version the schema script is written for.
    /// </summary>
    internal class DatabaseHelper
    {
        private static readonly Version MinimumMariaDbVersion = new Version(10, 11);

        public bool IsSupportedSqlVersion(string connectionString)
        {
            using (var connection = new MySqlConnection(connectionString))
            using (var command = new MySqlCommand("SELECT VERSION()", connection))
            {
                connection.Open();
                string version = (string)command.ExecuteScalar();
                return version.IndexOf("MariaDB", StringComparison.OrdinalIgnoreCase) >= 0
                    && Version.TryParse(version.Split('-')[0], out Version serverVersion)
                    && serverVersion >= MinimumMariaDbVersion;
            }
        }
    }
}
