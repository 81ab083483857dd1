/*
 * One database command as FormsDatabaseLogFormatter logs it: its text, its time in milliseconds and its
 * parameters.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;

    public class DatabaseQueryInfo
    {
        public string CommandText { get; set; }
        public long Elapsed { get; set; }
        public List<DatabaseQueryParameter> Parameters { get; set; }
    }

    public class DatabaseQueryParameter
    {
        public string ParameterName { get; set; }
        public string Value { get; set; }
    }
}
