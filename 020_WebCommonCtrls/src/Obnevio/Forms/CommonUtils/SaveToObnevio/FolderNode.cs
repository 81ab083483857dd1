using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// A folder of the repository, with its subfolders, as the configuration site lists them.
    /// </summary>
    public class FolderNode
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public List<FolderNode> Children { get; set; } = new List<FolderNode>();
    }
}
