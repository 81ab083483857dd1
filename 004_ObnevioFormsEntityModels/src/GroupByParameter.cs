using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Group By Paramters of Instances
    /// </summary>
    public class GroupByParameter
    {
        public int attribute_id { get; set; }
        /// <summary>
        /// Datatpe of the groupBy attribute
        /// </summary>
        public string dataType { get; set; }
        /// <summary>
        /// regular column type of the groupBy attribute
        /// </summary>
        public ReportRegularColumnName? regularColumn { get; set; }
    }
}
