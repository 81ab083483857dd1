using System;
using System.Text.RegularExpressions;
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
            {
                // The version of the server's greeting, e.g. "5.5.5-10.11.6-MariaDB-0+deb12u1".
                connection.Open();
                Match match = Regex.Match(connection.ServerVersion, @"(\d+\.\d+)\.\d+-MariaDB");
                return match.Success && new Version(match.Groups[1].Value) >= MinimumMariaDbVersion;
            }
        }
    }
}
