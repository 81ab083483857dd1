namespace Obnevio.Forms.EntityModels
{
    using System;

    public partial class cf_bp_attachment_data
    {
        /// <summary>
        /// The attachment's bytes when it is stored in the database; null when it is in a volume or deleted.
        /// </summary>
        public byte[] attachment { get; set; }
        public DateTime? uploaded_time { get; set; }
    }
}
