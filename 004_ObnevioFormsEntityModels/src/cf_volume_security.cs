/*
 * Maps a row that has only an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_volume_security
    {
        public int id { get; set; }
    }
}
