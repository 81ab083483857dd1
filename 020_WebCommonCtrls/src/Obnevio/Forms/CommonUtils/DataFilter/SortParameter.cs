using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A sorting of report data: by a regular column, or by the variables (AttributesList) of an attributes grouping key.
    /// </summary>
    public class SortParameter
    {
        public ReportRegularColumnName? RegularColumnId { get; set; }

        public Guid? AttributesGroupingId { get; set; }

        public string AttributesGroupingName { get; set; }

        public List<int> AttributesList { get; set; }

        public AttributeType? AttributeType { get; set; }

        public SortDirection Direction { get; set; }

        public short? Priority { get; set; }
    }
}
