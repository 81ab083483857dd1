using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A grouping of report data: by a regular column (GroupByColumnID) or by the variables of an
    /// attributes grouping key; AlsoByYear groups dates by year as well.
    /// </summary>
    public class DataGroupingParameter
    {
        public ReportRegularColumnName? GroupByColumnID { get; set; }

        public Guid? AttributesGroupingId { get; set; }

        public string AttributesGroupingName { get; set; }

        public List<int> AttributesList { get; set; }

        public int? AttributeId { get; set; }

        public AttributeType? AttributeType { get; set; }

        public ComplexDataType DataType { get; set; }

        public bool AlsoByYear { get; set; }
    }
}
