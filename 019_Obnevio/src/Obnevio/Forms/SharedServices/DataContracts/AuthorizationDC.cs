using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>A user's access to a metrics, dashboard, report or snapshot screen, as AuthorizationServices works it out.</summary>
    [DataContract(Name = "authorization", Namespace = "")]
    public class AuthorizationDC
    {
        [DataMember(Name = "accessType")]
        public AccessType AccessType { get; set; }

        [DataMember(Name = "perfDashboardAccess")]
        public bool PerfDashboardAccess { get; set; }

        [DataMember(Name = "teamsWhereManager")]
        public List<int> TeamsWhereManager { get; set; }
    }
}
