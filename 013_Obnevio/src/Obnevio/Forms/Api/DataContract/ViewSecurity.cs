/*
 * Serializable pairing of a sid string with a view id, written as a security element with the two
 * members in that order.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "security",Namespace = "")]
    public class ViewSecurity : BaseModel
    {
        [DataMember(Name = "sid", Order = 0)]
        public string Sid { get; set; }

        [DataMember(Name = "viewid", Order = 1)]
        public int ViewId { get; set; }
    }
}
