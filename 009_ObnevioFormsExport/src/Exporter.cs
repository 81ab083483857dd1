/*
 * Shared base of the file exporters. It keeps the callbacks an export specification passes in,
 * gives the export a fresh file path in the target folder, and then lets the subclass's
 * DoExportCore write that file. Subclasses read rows through GetRowList, format them with
 * GetColumnValues under ExportDataFormat, and may wrap their reads in PerformTransaction.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Transactions;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Writes the rows (or the chart) of an export specification to one file of its kind in a folder.
    /// </summary>
    public abstract class Exporter<T>
    {
        protected readonly IEntityContext AppContext;
        protected readonly ReportingExportParameters Parameter;

        protected Exporter(
            IEntityContext appContext,
            ReportingExportParameters para,
            ReadOnlyCollection<ExportColumn> exportColumns,
            Func<byte[]> getChartSs,
            Func<int, int, DataWithCount<T>> getRowData,
            Func<T> getFooterRow,
            Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> getColumnValues)
        {
            AppContext = appContext;
            Parameter = para;
            ExportColumns = exportColumns;
            GetChartSsByteArray = getChartSs;
            GetRowList = getRowData;
            GetFooterRow = getFooterRow;
            GetColumnValues = getColumnValues;
            // Built once from the request's date and date-time formats and passed to every
            // GetColumnValues call.
            ExportDataFormat = new DataFormat { DateFormat = para.DateFormat, DateTimeFormat = para.DateTimeFormat };
        }

        protected ReadOnlyCollection<ExportColumn> ExportColumns { get; }
        protected Func<byte[]> GetChartSsByteArray { get; }
        protected Func<int, int, DataWithCount<T>> GetRowList { get; }
        protected Func<T> GetFooterRow { get; }
        protected Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> GetColumnValues { get; }
        protected DataFormat ExportDataFormat { get; }
        /// <summary>
        /// Holds the page currently being written; subclasses replace it page by page.
        /// </summary>
        protected List<T> RowList { get; set; }
        protected string ExportedFilePath { get; private set; }
        protected abstract string FileExtension { get; }

        protected abstract void DoExportCore();

        /// <summary>
        /// Writes the export to a new file with a random name in the folder and answers its path.
        /// </summary>
        public string Export(string folder)
        {
            Directory.CreateDirectory(folder);
            // The path must be set before DoExportCore, which writes to it. The name is 10 random
            // characters plus the subclass's extension, and CreateDirectory does nothing when the
            // folder already exists.
            ExportedFilePath = Path.Combine(folder, new RandomStringGenerator().Generate(10) + FileExtension);
            DoExportCore();
            return ExportedFilePath;
        }

        protected bool ColumnsShouldShow(string columnName)
        {
            // Compares the trimmed column name ignoring case, so " Total " in the column list
            // matches "total".
            return ExportColumns.Any(c => string.Equals(c.Name.Trim(), columnName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Runs the reads of all pages in one transaction of the isolation level, so the pages agree with each other.
        /// </summary>
        protected void PerformTransaction(System.Data.IsolationLevel isolationLevel, Action action)
        {
            // The previous flag value is kept so the finally block restores it after nested calls
            // and after failures.
            bool suspended = EntityModelHelper.SuspendExecutionStrategy;
            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;
                // The level is mapped between the two IsolationLevel enums by name, e.g.
                // ReadCommitted to ReadCommitted; Enum.Parse throws for a name the transactions
                // enum lacks.
                var options = new TransactionOptions { IsolationLevel = (System.Transactions.IsolationLevel)Enum.Parse(typeof(System.Transactions.IsolationLevel), isolationLevel.ToString()) };
                using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    action();
                    // Complete is reached only when the action returns; if the action throws,
                    // disposing the scope rolls the transaction back.
                    scope.Complete();
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = suspended;
            }
        }
    }
}
