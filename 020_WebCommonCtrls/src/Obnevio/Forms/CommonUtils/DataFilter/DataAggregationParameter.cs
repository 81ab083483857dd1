using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// An aggregation of report data: Operation over a regular column (AggregationColumnID) or over the
    /// variables of an attributes grouping key.
    /// </summary>
    public class DataAggregationParameter
    {
        public ReportRegularColumnName? AggregationColumnID { get; set; }

        public Guid? AttributesGroupingId { get; set; }

        public string AttributesGroupingName { get; set; }

        public List<int> AttributesList { get; set; }

        public int? AttributeId { get; set; }

        public AttributeType? AttributeType { get; set; }

        public string DisplayName { get; set; }

        public AggregationType Operation { get; set; }
    }
}
