/*
 * MariaDB has no multiple active result sets, so a query that lazy-loads while another reader is open
 * fails. This interceptor reads every result set of a command into memory, closes the reader and hands
 * EF a reader over the buffered tables instead. That reader converts a value to the type EF asks for, as
 * the provider's reader does (COUNT answers BIGINT where EF reads an int).
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Infrastructure.Interception;

    /// <summary>
    /// Only ReaderExecuted is overridden, so non-query and scalar commands pass through untouched.
    /// </summary>
    internal class BufferingReaderInterceptor : DbCommandInterceptor
    {
        public override void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            var reader = interceptionContext.Result;
            // Failed commands, empty results and other providers' connections keep their original
            // streaming reader.
            if (reader == null || interceptionContext.Exception != null || !(command.Connection is MySql.Data.MySqlClient.MySqlConnection))
            {
                return;
            }
            // Constraints are not checked, so rows still load where the schema read by Load marks
            // a key or unique column that the rows repeat.
            var dataSet = new DataSet { EnforceConstraints = false };
            // Tables are kept in read order; DataTableReader presents them as consecutive result
            // sets in that order.
            var tables = new System.Collections.Generic.List<DataTable>();
            // Disposing the provider reader once every set is buffered frees the connection for
            // the next query.
            using (reader)
            {
                do
                {
                    var table = new DataTable();
                    dataSet.Tables.Add(table);
                    // The singleResult wrapper keeps Load from advancing or closing the provider
                    // reader, so the do-while alone decides when to move to the next set.
                    table.Load(new ForwardingReader(reader, true));
                    tables.Add(table);
                }
                while (!reader.IsClosed && reader.NextResult());
            }
            // Here singleResult is false, so NextResult and Close pass through and EF can walk
            // every buffered set.
            interceptionContext.Result = new ForwardingReader(new DataTableReader(tables.ToArray()), false);
        }

        /// <summary>
        /// Hands on to another reader. With singleResult it shows DataTable.Load one result set (NextResult
        /// answers false and Close leaves the reader open, so the loop above moves on); the typed getters
        /// convert the value they find.
        /// </summary>
        private class ForwardingReader : DbDataReader
        {
            private readonly DbDataReader inner;
            /// <summary>
            /// True while Load reads one set from the provider reader; false for the reader handed
            /// to EF.
            /// </summary>
            private readonly bool singleResult;

            public ForwardingReader(DbDataReader inner, bool singleResult)
            {
                this.inner = inner;
                this.singleResult = singleResult;
            }

            public override bool NextResult() { return !this.singleResult && this.inner.NextResult(); }
            public override bool Read() { return this.inner.Read(); }
            public override void Close() { if (!this.singleResult) this.inner.Close(); }
            public override DataTable GetSchemaTable() { return this.inner.GetSchemaTable(); }
            public override int Depth => this.inner.Depth;
            /// <summary>
            /// Reports open whenever singleResult is set, in step with Close, which then leaves the
            /// inner reader open.
            /// </summary>
            public override bool IsClosed => !this.singleResult && this.inner.IsClosed;
            public override int RecordsAffected => this.inner.RecordsAffected;
            public override int FieldCount => this.inner.FieldCount;
            public override bool HasRows => this.inner.HasRows;
            public override object this[int ordinal] => this.inner[ordinal];
            public override object this[string name] => this.inner[name];
            /// <summary>
            /// The numeric, date and character getters read GetValue and convert with the invariant
            /// culture instead of calling the inner typed getter. A buffered value of another type
            /// is therefore converted rather than rejected. A DBNull value makes these conversions
            /// throw, so callers check IsDBNull first.
            /// </summary>
            public override bool GetBoolean(int ordinal) { return System.Convert.ToBoolean(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override byte GetByte(int ordinal) { return System.Convert.ToByte(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            /// <summary>
            /// Byte and char chunk reads, like GetGuid, pass straight through without conversion.
            /// </summary>
            public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return this.inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override char GetChar(int ordinal) { return System.Convert.ToChar(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return this.inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override string GetDataTypeName(int ordinal) { return this.inner.GetDataTypeName(ordinal); }
            public override System.DateTime GetDateTime(int ordinal) { return System.Convert.ToDateTime(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override decimal GetDecimal(int ordinal) { return System.Convert.ToDecimal(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override double GetDouble(int ordinal) { return System.Convert.ToDouble(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override System.Type GetFieldType(int ordinal) { return this.inner.GetFieldType(ordinal); }
            public override float GetFloat(int ordinal) { return System.Convert.ToSingle(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override System.Guid GetGuid(int ordinal) { return this.inner.GetGuid(ordinal); }
            public override short GetInt16(int ordinal) { return System.Convert.ToInt16(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            /// <summary>
            /// A COUNT buffered as Int64 42 comes back as int 42. A value above int.MaxValue throws
            /// OverflowException.
            /// </summary>
            public override int GetInt32(int ordinal) { return System.Convert.ToInt32(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override long GetInt64(int ordinal) { return System.Convert.ToInt64(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override string GetName(int ordinal) { return this.inner.GetName(ordinal); }
            public override int GetOrdinal(string name) { return this.inner.GetOrdinal(name); }
            /// <summary>
            /// A non-string value is formatted with the invariant culture, so 1.5 becomes "1.5"
            /// whatever the thread culture.
            /// </summary>
            public override string GetString(int ordinal) { return System.Convert.ToString(this.inner.GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture); }
            public override object GetValue(int ordinal) { return this.inner.GetValue(ordinal); }
            public override int GetValues(object[] values) { return this.inner.GetValues(values); }
            public override bool IsDBNull(int ordinal) { return this.inner.IsDBNull(ordinal); }
            public override System.Collections.IEnumerator GetEnumerator() { return ((System.Collections.IEnumerable)this.inner).GetEnumerator(); }
        }
    }
}
