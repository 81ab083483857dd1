/*
 * An error message with its date, recorded against a business process instance; each row has its
 * own id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class bp_instance_error
    {
        public int bp_instance_id { get; set; }
        public int id { get; set; }
        public DateTime date { get; set; }
        public string message { get; set; }
    }
}
