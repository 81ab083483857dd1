/*
 * Serializable priority entry for user tasks. It holds a numeric Name, the selected, active and
 * always flags, and a Condition string written under the xpath element, with Order values 0 to 4.
 */
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "userTaskPriority", Namespace = "")]
    public class UserTaskPriority
    {
        [DataMember(Name = "name", Order = 0)]
        public int Name { get; set; }

        [DataMember(Name = "select", Order = 1)]
        public bool IsSelected { get; set; }

        [DataMember(Name = "active", Order = 2)]
        public bool IsActive { get; set; }

        [DataMember(Name = "always", Order = 3)]
        public bool IsAlways { get; set; }

        [DataMember(Name = "xpath", Order = 4)]
        public string Condition { get; set; }
    }
}
