/*
 * An entity row that carries only an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_thumbnails
    {
        public int id { get; set; }
    }
}
