namespace Obnevio.Forms.EntityModels
{
    public partial class cf_bp_attachment_data
    {
        /// <summary>
        /// The entry id of the document that a save to the repository made of the attachment; null until then.
        /// </summary>
        public int? lf_entry_id { get; set; }
    }
}
