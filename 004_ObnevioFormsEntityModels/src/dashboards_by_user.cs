/*
 * Stores one user's settings for one dashboard as a JSON string.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dashboards_by_user
    {
        public int dashboard_id { get; set; }
        public string settings_json { get; set; }
        public int user_id { get; set; }
    }
}
