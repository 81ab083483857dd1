/*
 * Maps a row that has only an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dashboard_favs
    {
        public int id { get; set; }
    }
}
