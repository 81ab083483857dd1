/*
 * Adds a query hint to reader commands issued for a context that implements IQueryHintContext.
 * When that context has ApplyHint set, OPTION (hint) is appended to the command text, unless the
 * text contains the name of any StoredProcedureName value.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class HintInterceptor : DbCommandInterceptor
    {
        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            if (interceptionContext.DbContexts.Any(dc => dc is IQueryHintContext))
            {
                // If several contexts qualify, only the first one's hint is used.
                var context = interceptionContext.DbContexts.First(dc => dc is IQueryHintContext) as IQueryHintContext;

                // Only applies hint if it is a query and applyHint metadata is true.
                if (context.ApplyHint && !IsStoredProcedure(command))
                    command.CommandText += string.Format(" OPTION ({0})", context.QueryHint);
            }

            base.ReaderExecuting(command, interceptionContext);
        }

        private bool IsStoredProcedure(DbCommand command)
        {
            // A command counts as a stored procedure when any enum value's name appears anywhere
            // in its text as a substring.
            foreach (StoredProcedureName sp in typeof(StoredProcedureName).GetEnumValues())
            {
                if (command.CommandText.Contains(sp.ToString()))
                    return true;
            }

            return false;
        }
    }
}
