/*
 * Request contract carrying a resume id string and an action string, serialized as resumeIds and
 * action.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.RequestContracts
{
    [DataContract(Name = "directApproval")]
    public class DirectApprovalDC
    {
        [DataMember(Name = "resumeIds")]
        public string ResumeIds { set; get; }

        [DataMember(Name = "action")]
        public string Action { set; get; }
    }
}
