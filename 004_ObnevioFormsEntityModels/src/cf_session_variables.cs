/*
 * Entity keyed by an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_session_variables
    {
        public int id { get; set; }
    }
}
