using System;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The MariaDB database that scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME,
    /// FORMS_DB_USER, FORMS_DB_PASSWORD as there), and an entity context on it as the programs create one.
    /// </summary>
    internal static class TestDatabase
    {
        private static string Get(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;

        public static string ConnectionString =>
            $"server=127.0.0.1;port={Get("FORMS_DB_PORT", "3306")};database={Get("FORMS_DB_NAME", "forms")};" +
            $"uid={Get("FORMS_DB_USER", "forms")};pwd={Get("FORMS_DB_PASSWORD", "forms")};SslMode=none";

        public static GeneralEntityContext NewContext() => new GeneralEntityContext(new FormsEntities(ConnectionString));
    }
}
