/*
 * Serializable business-process entry with an id and a name. ViewBusinessProcessComparer treats
 * entries that share an Id as equal.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "bpList", Namespace = "")]
    public class ViewBusinessProcess
    {
        [DataMember(Name = "id", Order = 0)]
        public int Id { get; set; }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
    }
}
