using System;
using System.Collections.Generic;
using System.Data;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Interface for Database connector class
    /// </summary>
    public interface IDBConnector
    {
        /// <summary>
        /// Can the database be connected
        /// </summary>
        void TestConnect();

        /// <summary>
        /// Executes a script
        /// </summary>
        /// <param name="cmdTxt">Script</param>
        /// <param name="parameters">Parameters</param>
        void ExecuteScript(string cmdTxt, ICollection<ParameterDB> parameters);

        /// <summary>
        /// Gets a datatable with results
        /// </summary>
        /// <param name="cmdTxt">Script</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>DataTable</returns>
        DataTable GetTable(string cmdTxt, ICollection<ParameterDB> parameters);

        /// <summary>
        /// Executes a stored procedure
        /// </summary>
        /// <param name="storedprocedure">storedprocedure</param>
        /// <param name="parameters">parameters</param>
        /// <param name="timeout">Timeout in seconds</param>
        /// <returns>DataTable</returns>
        DataTable GetStoredProcedure(string storedprocedure, List<StoredProcData> parameters, int timeout);

        /// <summary>
        /// Returns the list of tables on the database
        /// </summary>
        DataTable GetTableNames(string dbName);

        /// <summary>
        /// Returns the columns of table
        /// </summary>
        /// <param name="schema">Schema name to filter list of columns (not needed for SQL Server)</param>
        DataTable GetColumns(string tableName, string schema);

        /// <summary>
        /// True if table exists
        /// </summary>
        bool TableExists(string tableName, string schema);

        /// <summary>
        /// Gets the datatype of a column of a table
        /// </summary>
        /// <param name="tableName">Name of the object where the data type is being requested</param>
        /// <param name="schema">schema, use empty string if default schema</param>
        /// <param name="column">Database column name</param>
        /// <returns>String data type in format supported by specific drivers. Returns "Unknown" if the requested database object does not contain the specified column name</returns>
        string GetDataType(string tableName, string schema, string column);

        /// <summary>
        /// Get column datatype.
        /// </summary>
        /// <param name="column">Column name</param>
        /// <returns>String in the form of TEXT</returns>
        string GetDataType(DataTable datatable, string column);

        /// <summary>
        /// Classes derived by this interface will format the column names corresponding to the provider specific use of delimited identifiers
        /// in sql queries.  
        /// </summary>
        /// <param name="cmd">List of column names to format</param>
        /// <returns>in the form of "col1","col2",etc.</returns>
        string FormatColumns(List<string> cmd);

        /// <summary>
        /// Wraps column name with delimeted identifier style
        /// </summary>
        /// <param name="cmd">column name</param>
        /// <returns>wrapped column name enclosed in delimiter</returns>
        string FormatColumn(string cmd);

        /// <summary>
        /// Wraps table name with delimeted identifier style.  Caller must provide the schema if wrapping the table name
        /// for SQL Server.
        /// </summary>
        /// <param name="cmd">table name</param>
        /// <param name="schema">schema</param>
        /// <returns>wrapped table and schema name enclosed in delimiter</returns>
        string FormatTable(string cmd, string schema = "");

        /// <summary>
        /// Returns dbprovider specific implict conversion based data type of param item
        /// </summary>
        /// <param name="item">column data type</param>
        /// <returns>Varchar, Nvarchar, etc, equivalent</returns>
        string HowConvertToString(string item);

        /// <summary>
        /// Returns dbprovider specific implict conversion based data type of param item
        /// </summary>
        /// <param name="item">column data type</param>
        /// <returns>DateTime, Timestamp, etc, equivalent</returns>
        string HowConvertToDate(string item);

        /// <summary>
        /// Returns the dbprovider driver that is currently being implemented.
        /// </summary>
        string CurrentDriver();

        /// <summary>
        /// Disposes the connection objects
        /// </summary>
        void Dispose();
    }
}
