namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_stl_access_tokens : IAggregateRoot
    {
        public string token { get; set; }
        public double value { get; set; }
    }
}
