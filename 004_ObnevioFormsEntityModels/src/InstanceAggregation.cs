using System;
using System.Linq.Expressions;
using System.Web;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Holds the results of a group aggregation
    /// </summary>
    public class InstanceAggragationResult
    {
        /// <summary>
        /// Defines the method used to aggregate instances
        /// </summary>
        public string aggregation_method { get; set; }
        /// <summary>
        /// Unique identifier of the attribute being aggregated
        /// </summary>
        public int attribute_id { get; set; }
        /// <summary>
        /// Result of the aggregation
        /// </summary>
        public dynamic aggregation_result { get; set; }
        /// <summary>
        /// Displayname of attribute being aggregated
        /// </summary>
        public string aggregation_displayname { get; set; }
        /// <summary>
        /// Matched entity type of the attribute.
        /// </summary>
        public AttributeType? attribute_type { get; set; }
        /// <summary>
        /// Column Id of the attribute
        /// </summary>
        public int? aggregation_column_id { get; set; }
    }

    /// <summary>
    /// Holds an expression to aggregate instances
    /// </summary>
    public class AggregationExpressionParameter
    {
        /// <summary>
        /// Column Id of the attribute
        /// </summary>
        public int? aggregation_column_id { get; set; }
        /// <summary>
        /// Defines the method used to aggregate instances
        /// </summary>
        public string aggregation_method { get; set; }
        /// <summary>
        /// Displayname of attribute being aggregated
        /// </summary>
        public string aggregation_displayname { get; set; }
        /// <summary>
        /// Unique identifier of the attribute being aggregated
        /// </summary>
        public int attribute_id { get; set; }
        /// <summary>
        /// Matched entity type of the attribute.
        /// </summary>
        public AttributeType? attribute_type { get; set; }
        /// <summary>
        /// Expression to get the aggregation on the attribute
        /// </summary>
        public Expression aggregation_expression { get; set; }
        /// <summary>
        /// Data Type of the column
        /// </summary>
        public string aggregation_data_type { get; set; }
        /// <summary>
        /// Select Item parameter for expression
        /// </summary>
        public ParameterExpression parm { get; set; }
    }
}
