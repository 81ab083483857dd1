/*
 * MariaDB has no multiple active result sets, so a query that lazy-loads while another reader is open
 * fails. This interceptor reads every result set of a command into memory, closes the reader and hands
 * EF a reader over the buffered tables instead.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Infrastructure.Interception;

    internal class BufferingReaderInterceptor : DbCommandInterceptor
    {
        public override void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            var reader = interceptionContext.Result;
            if (reader == null || interceptionContext.Exception != null || !(command is MySql.Data.MySqlClient.MySqlCommand))
            {
                return;
            }
            var dataSet = new DataSet { EnforceConstraints = false };
            var tables = new System.Collections.Generic.List<DataTable>();
            using (reader)
            {
                do
                {
                    var table = new DataTable();
                    dataSet.Tables.Add(table);
                    table.Load(new SingleResultReader(reader));
                    tables.Add(table);
                }
                while (!reader.IsClosed && reader.NextResult());
            }
            interceptionContext.Result = new DataTableReader(tables.ToArray());
        }

        /// <summary>
        /// Hands DataTable.Load one result set: its NextResult answers false, so Load leaves the
        /// reader on the same result for the loop above to move on.
        /// </summary>
        private class SingleResultReader : DbDataReader
        {
            private readonly DbDataReader inner;

            public SingleResultReader(DbDataReader inner) { this.inner = inner; }

            public override bool NextResult() { return false; }
            public override bool Read() { return this.inner.Read(); }
            public override void Close() { }
            public override DataTable GetSchemaTable() { return this.inner.GetSchemaTable(); }
            public override int Depth => this.inner.Depth;
            public override bool IsClosed => false;
            public override int RecordsAffected => this.inner.RecordsAffected;
            public override int FieldCount => this.inner.FieldCount;
            public override bool HasRows => this.inner.HasRows;
            public override object this[int ordinal] => this.inner[ordinal];
            public override object this[string name] => this.inner[name];
            public override bool GetBoolean(int ordinal) { return this.inner.GetBoolean(ordinal); }
            public override byte GetByte(int ordinal) { return this.inner.GetByte(ordinal); }
            public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return this.inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override char GetChar(int ordinal) { return this.inner.GetChar(ordinal); }
            public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return this.inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override string GetDataTypeName(int ordinal) { return this.inner.GetDataTypeName(ordinal); }
            public override System.DateTime GetDateTime(int ordinal) { return this.inner.GetDateTime(ordinal); }
            public override decimal GetDecimal(int ordinal) { return this.inner.GetDecimal(ordinal); }
            public override double GetDouble(int ordinal) { return this.inner.GetDouble(ordinal); }
            public override System.Type GetFieldType(int ordinal) { return this.inner.GetFieldType(ordinal); }
            public override float GetFloat(int ordinal) { return this.inner.GetFloat(ordinal); }
            public override System.Guid GetGuid(int ordinal) { return this.inner.GetGuid(ordinal); }
            public override short GetInt16(int ordinal) { return this.inner.GetInt16(ordinal); }
            public override int GetInt32(int ordinal) { return this.inner.GetInt32(ordinal); }
            public override long GetInt64(int ordinal) { return this.inner.GetInt64(ordinal); }
            public override string GetName(int ordinal) { return this.inner.GetName(ordinal); }
            public override int GetOrdinal(string name) { return this.inner.GetOrdinal(name); }
            public override string GetString(int ordinal) { return this.inner.GetString(ordinal); }
            public override object GetValue(int ordinal) { return this.inner.GetValue(ordinal); }
            public override int GetValues(object[] values) { return this.inner.GetValues(values); }
            public override bool IsDBNull(int ordinal) { return this.inner.IsDBNull(ordinal); }
            public override System.Collections.IEnumerator GetEnumerator() { return ((System.Collections.IEnumerable)this.inner).GetEnumerator(); }
        }
    }
}
