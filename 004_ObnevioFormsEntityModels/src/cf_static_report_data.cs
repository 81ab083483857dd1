/*
 * An entity row that stores one data string and links it to another record through sr_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_static_report_data
    {
        public int id { get; set; }
        public string data { get; set; }
        public int sr_id { get; set; }
    }
}
