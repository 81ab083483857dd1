/*
 * Writes one JSON record per executed database command to the write action given to the
 * constructor. The record holds the command text, elapsed milliseconds and parameter name/value
 * pairs. Connection open/close, transaction begin/commit and the pre-execution command text are
 * silenced by empty overrides. Any hook not overridden here keeps its base DatabaseLogFormatter
 * output.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using WebCommonCtrls;
using Newtonsoft.Json.Converters;

namespace Obnevio.Forms.EntityModels
{
    public class FormsDatabaseLogFormatter : DatabaseLogFormatter
    {
        public FormsDatabaseLogFormatter(DbContext context, Action<string> writeAction)
            : base(context, writeAction) { }

        public override void Opened(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public override void Closed(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }

        public override void BeganTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public override void Committed(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext) { }


        /// <summary>
        /// Empty so the base class writes nothing before execution, leaving LogResult as the only
        /// entry per command.
        /// </summary>
        public override void LogCommand<TResult>(DbCommand command, DbCommandInterceptionContext<TResult> interceptionContext) { }
        public override void LogResult<TResult>(DbCommand command, DbCommandInterceptionContext<TResult> interceptionContext)
        {

            DatabaseQueryInfo info = new DatabaseQueryInfo();
            info.CommandText = command.CommandText;
            // Read from the base class stopwatch after execution, so it covers the command's run
            // time.
            info.Elapsed = this.Stopwatch.ElapsedMilliseconds;
            info.Parameters = new List<DatabaseQueryParameter>();
            string parameter_values;
            if (command.Parameters != null)
            {
                foreach (DbParameter p in command.Parameters.OfType<DbParameter>())
                {
                    // Both a CLR null and DBNull become the text "null", and other values use
                    // ToString. An int 5 and the string "5" therefore log identically.
                    string value = p.Value == null || p.Value == DBNull.Value
                        ? "null"
                        : p.Value.ToString();
                    info.Parameters.Add(new DatabaseQueryParameter()
                    {
                        ParameterName = p.ParameterName,
                        Value = value,
                    });
                }
            }
            // The whole query info is serialized as a single JSON string, so each command yields
            // one written line.
            parameter_values = JsonConvert.SerializeObject(info);

            Write(parameter_values); 

        }
    }

}
