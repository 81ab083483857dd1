/*
 * MySql.Data.Entity sets the session's sql_mode to ANSI before each insert it generates, and the connection keeps that
 * mode for its later commands: MSSQL, which the server adds (scripts/db-start.sh) so that the given T-SQL's bracketed
 * names parse, would be gone from them. This interceptor keeps MSSQL beside the provider's ANSI.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Data.Common;
    using System.Data.Entity.Infrastructure.Interception;

    internal class SqlModeInterceptor : DbCommandInterceptor
    {
        private const string ProviderMode = "SET SESSION sql_mode='ANSI';";

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) => KeepMssql(command);

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) => KeepMssql(command);

        private static void KeepMssql(DbCommand command)
        {
            if (command.CommandText != null && command.CommandText.StartsWith(ProviderMode, System.StringComparison.Ordinal))
            {
                command.CommandText = "SET SESSION sql_mode='ANSI,MSSQL';" + command.CommandText.Substring(ProviderMode.Length);
            }
        }
    }
}
