/*
 * Reads one static report's rows of XML data from cf_static_report_data over an ODBC connection to
 * SQL Server, filtered, sorted and paged, and counts the same rows. GetWhereClause builds the row
 * selection for both GetStaticReportData and GetRowCount, so a page and its total count match.
 * GetOrderByClause turns a field name and a .NET type name into an XQuery sort key. ParseDataTable
 * turns each row's XML into a list of cells. Each call opens its own connection and disposes it.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class StaticReportDbHelper
    {
        /// <summary>
        /// The connection string is read from this context on every query.
        /// </summary>
        private IEntityContext _AppContext;

        public StaticReportDbHelper(IEntityContext AppContext)
        {
            _AppContext = AppContext;
        }

        public List<List<object>> GetStaticReportData(int srId, bool isSimple, string filter = "", string orderBy = "id", string type = "Int32", bool asc = true, int offset = 0, int limit = 20)
        {
            using (var odbc = new OdbcConnector(DataBaseType.MSSQL, _AppContext.ConnectionString))
            {
                // Runs of whitespace collapse to single spaces, and then string.Format puts the
                // where clause into the {0} left by the doubled braces. For simple reports, rows
                // with equal sort keys are ordered by the first isd element, newest first. The
                // page is rownum in (offset, offset + limit], so offset 40 and limit 20 return
                // rows 41 to 60. A limit of 0 or less removes the upper bound.
                string query = string.Format(Regex.Replace($@"WITH cte AS(
						SELECT ROW_NUMBER() OVER (ORDER BY {GetOrderByClause(orderBy, type, asc)}{(isSimple ? ", data.value('(//isd)[1]', 'datetime2(7)') DESC" : "")}) as rownum, data
						FROM [dbo].[cf_static_report_data]
						WHERE {{0}}
					)
					SELECT data
					FROM cte
					WHERE rownum > {offset}{(limit > 0 ? $" AND rownum <= {offset} + {limit}" : "")}", @"\s+", " "), GetWhereClause(srId, filter));
                var dt = odbc.GetTable(query);
                return ParseDataTable(dt);
            }
        }

        private string GetWhereClause(int srId, string filter)
        {
            string hasSrId = $@"sr_id={srId}";
            // An empty filter tests only the report id. Otherwise some element's first text node,
            // lowercased, must contain the lowercased filter.
            string fltrTxt = !string.IsNullOrEmpty(filter) ? $@" AND data.exist('//*[contains(fn:lower-case(./text()[1]),""{EscapeFilter(filter.ToLower())}"")]')=1" : "";
            string whereClause = $@"{hasSrId}{fltrTxt}";
            return whereClause;
        }

        private static string EscapeFilter(string value)
        {
            // Ampersands become XML entities, double quotes are doubled for the XQuery string
            // literal, and single quotes are doubled for the enclosing SQL literal.
            return value.Replace("&", "&amp;").Replace("\"", "\"\"").Replace("'", "''");
        }

        private string GetOrderByClause(string orderBy, string type, bool asc)
        {
            // Only word characters, hyphens and dots are kept, so "order date!" becomes
            // "orderdate" and null becomes empty.
            orderBy = Regex.Replace(orderBy ?? string.Empty, @"[^\w\-\.]", string.Empty);
            string sqlType;
            List<string> xmlTypes = new List<string>();
            // Matches CLR type names such as "Int32", "Decimal", "Single", "DateTime" and
            // "TimeSpan". Any other name sorts as nvarchar text.
            if (type == typeof(int).Name)
            {
                sqlType = "int";
                xmlTypes.Add("xs:integer");
            }
            else if (type == typeof(decimal).Name)
            {
                sqlType = "decimal(38, 6)";
                xmlTypes.Add("xs:decimal");
            }
            else if (type == typeof(float).Name)
            {
                sqlType = "real";
                xmlTypes.Add("xs:float");
            }
            else if (type == typeof(DateTime).Name)
            {
                sqlType = "datetime2(7)";
                xmlTypes.Add("xs:date");
                // The casts are joined into one sequence, and the outer [1] keeps its first value.
                xmlTypes.Add("xs:dateTime");
            }
            else if (type == typeof(TimeSpan).Name)
            {
                sqlType = "time(7)";
                xmlTypes.Add("xs:time");
            }
            else
            {
                sqlType = "nvarchar(MAX)";
                xmlTypes.Add("xs:string");
            }
            string elemOrderBy =
string.Join(", ", xmlTypes.Select(xmlType => $@"(//{orderBy})[1] cast as {xmlType}?"));
            string attrOrderBy =
string.Join(", ", xmlTypes.Select(xmlType => $@"(//{orderBy}//*[./text()!=""""])[1] cast as {xmlType}?"));
            // The element's own text is used when it has any; otherwise the first non-empty
            // descendant is used. For "amount" and "Decimal" the first branch is
            // data.value('((//amount)[1] cast as xs:decimal?)[1]','decimal(38, 6)').
            string orderByClause = $@"case
					when data.exist('//{orderBy}[./text()!=""""]')=1 then data.value('({elemOrderBy})[1]','{sqlType}')
					else data.value('({attrOrderBy})[1]','{sqlType}')
				end {(asc ? "ASC" : "DESC")}";
            return orderByClause;
        }

        private List<List<object>> ParseDataTable(DataTable dt)
        {
            var result = new List<List<object>>();
            foreach (DataRow r in dt.Rows)
            {
                var item = new List<object>();
                // Only children of the row root whose names start with "col" become cells, kept in
                // document order.
                foreach (var c in XDocument.Parse((string)r.ItemArray[0]).Element("row").Elements())
                {
                    if (c.Name.ToString().StartsWith("col"))
                    {
                        if (!c.HasElements)
                        {
                            item.Add(string.IsNullOrEmpty(c.Value) ? null : c.Value);
                        }
                        else
                        {
                            var list = new List<object>();
                            foreach (XElement v in c.Elements())
                            {
                                if (!v.HasElements)
                                {
                                    list.Add(string.IsNullOrEmpty(v.Value) ? null : v.Value);
                                }
                                else
                                {
                                    // A third level is flattened to its children's string values,
                                    // and empty strings are kept as they are.
                                    var arr = v.Elements().Select(v2 => v2.Value).Cast<object>().ToList();
                                    list.Add(arr);
                                }
                            }
                            item.Add(list);
                        }
                    }
                }
                result.Add(item);
            }
            return result;
        }

        public int GetRowCount(int srId, string filter)
        {
            using (var odbc = new OdbcConnector(DataBaseType.MSSQL, _AppContext.ConnectionString))
            {
                string query = $@"SELECT COUNT(*) FROM [dbo].[cf_static_report_data] WHERE {GetWhereClause(srId, filter)}";
                var dt = odbc.GetTable(query);
                return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
            }
        }
    }
}
