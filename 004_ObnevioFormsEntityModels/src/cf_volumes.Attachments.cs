namespace Obnevio.Forms.EntityModels
{
    public partial class cf_volumes
    {
        /// <summary>
        /// The folder that holds the volume's attachment files.
        /// </summary>
        public string volume_path { get; set; }
    }
}
