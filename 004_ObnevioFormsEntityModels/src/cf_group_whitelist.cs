/*
 * A whitelisted group: a name and the SID that whitelist updates match on.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_group_whitelist
    {
        public int id { get; set; }
        public string name { get; set; }
        public string sid { get; set; }
    }
}
