using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Represents lists of <see cref="Rule"/>.
    /// </summary>
    [CollectionDataContract( Name = "rules", ItemName = "rule", Namespace = "" )]
    public class RuleList: global::System.Collections.Generic.List<Rule>
    {
    }
}
