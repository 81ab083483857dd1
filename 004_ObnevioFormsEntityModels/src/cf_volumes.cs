/*
 * Maps an attachment volume; the helpers compare volume_path values as full paths with trailing
 * separators trimmed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_volumes
    {
        public int volume_id { get; set; }
        public string volume_name { get; set; }
        public string volume_path { get; set; }
    }
}
