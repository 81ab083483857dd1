namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A group of the directory server's database, as the configuration site lists it.
    /// </summary>
    public class LfdsGroup
    {
        public string Sid { get; set; }

        public string GroupName { get; set; }
    }
}
