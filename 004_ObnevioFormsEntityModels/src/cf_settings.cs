/*
 * An entity row holding one setting string under an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_settings
    {
        public int id { get; set; }
        public string setting { get; set; }
    }
}
