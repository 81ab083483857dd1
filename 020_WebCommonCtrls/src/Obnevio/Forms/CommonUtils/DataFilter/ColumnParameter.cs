using System;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A column a report shows: a regular column, or the variables of an attributes grouping key.
    /// </summary>
    public class ColumnParameter
    {
        public ReportRegularColumnName? RegularColumnId { get; set; }

        public Guid? AttributesGroupingId { get; set; }

        public AttributeType? AttributeType { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// The name of the column's CLR type.
        /// </summary>
        public string DataType { get; set; }

        public short Rank { get; set; }
    }
}
