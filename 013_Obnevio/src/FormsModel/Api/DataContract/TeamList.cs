/*
 * Serializes a list of Team objects as a teams element with team items and no XML namespace.
 */
using System.Runtime.Serialization;
using Obnevio.Forms.Api.DataContract;

namespace FormsModel.Api.DataContract
{
    [CollectionDataContract(Name="teams", ItemName="team", Namespace="")]
    [KnownType(typeof(Team))]
    public class TeamList : System.Collections.Generic.List<Team>
    {
    }
}
