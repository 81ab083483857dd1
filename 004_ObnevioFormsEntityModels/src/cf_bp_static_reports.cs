/*
 * Maps a static report definition together with its data rows, favorites, process mappings and
 * security entries. The constructor gives each of these collections an empty set, so a new report
 * can take related rows before it is saved or loaded.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_static_reports : IAggregateRoot
    {
        public cf_bp_static_reports()
        {
            this.cf_static_report_data = new HashSet<cf_static_report_data>();
            this.static_report_favs = new HashSet<static_report_favs>();
            this.static_report_process_mapping = new HashSet<static_report_process_mapping>();
            this.static_report_security = new HashSet<static_report_security>();
        }

        public string chart_config { get; set; }
        public byte? chart_type { get; set; }
        public string cols { get; set; }
        public DateTime created_at { get; set; }
        public string created_by { get; set; }
        public string created_by_sid { get; set; }
        public string name { get; set; }
        public string sr_def_name { get; set; }
        public int sr_id { get; set; }
        public virtual ICollection<cf_static_report_data> cf_static_report_data { get; set; }
        public virtual ICollection<static_report_favs> static_report_favs { get; set; }
        public virtual ICollection<static_report_process_mapping> static_report_process_mapping { get; set; }
        public virtual ICollection<static_report_security> static_report_security { get; set; }
        /// <summary>
        /// status and type are typed as the StaticReportStatus and ReportType enums; Entity
        /// Framework stores enum properties as their underlying integer values.
        /// </summary>
        public StaticReportStatus status { get; set; }
        public string total { get; set; }
        public ReportType type { get; set; }
    }
}
