/*
 * Serializable view-user entry with three string members, written in the order dn, tp, vl under
 * the viewUser element.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "viewUser",Namespace = "")]
    public class ViewUser
    {
        [DataMember(Name = "dn", Order = 0)]
        public string dn { get; set; }

        [DataMember(Name = "tp", Order = 1)]
        public string tp { get; set; }

        [DataMember(Name = "vl", Order = 2)]
        public string vl { get; set; }

    }
}
