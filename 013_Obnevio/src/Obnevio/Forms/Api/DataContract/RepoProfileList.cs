/*
 * Lets a set of RepoProfile objects serialize as one "repoprofile" element holding "repoProfile"
 * items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "repoprofile", ItemName = "repoProfile", Namespace = "")]
    [KnownType(typeof(RepoProfile))]
    public class RepoProfileList : List<RepoProfile>
    {
    }
}
