/*
 * Chart settings of a business process or subview: title, type and colour. It also holds the
 * category and series the chart plots with their ids and titles, the series operation, and whether
 * to show markers or the chart or report.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_chart_config
    {
        public int? bp_id { get; set; }
        public string category_id { get; set; }
        public string category_title { get; set; }
        public int? chart_color { get; set; }
        public string chart_color_code { get; set; }
        /// <summary>
        /// The only non-nullable column here; every other setting may be unset.
        /// </summary>
        public int chart_id { get; set; }
        public string chart_title { get; set; }
        public int? chart_type { get; set; }
        public string series_id { get; set; }
        public int? series_operation { get; set; }
        public string series_title { get; set; }
        public int? show_chart_or_report { get; set; }
        public bool? show_data_marker { get; set; }
        public int? subview_id { get; set; }
    }
}
