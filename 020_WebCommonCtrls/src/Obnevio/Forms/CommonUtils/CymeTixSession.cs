using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A user's session and the values the server keeps in it, by name.
    /// </summary>
    public class CymeTixSession
    {
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();
    }
}
