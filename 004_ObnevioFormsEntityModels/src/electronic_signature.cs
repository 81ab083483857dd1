namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class electronic_signature
    {
        public string data_url { get; set; }
        public int signature_type { get; set; }
        public string type_font { get; set; }
        public string type_name { get; set; }
    }
}
