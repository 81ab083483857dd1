/*
 * Holds a user's id, SID and display name as taken from a user snapshot, for data contract
 * serialization.
 */
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>A user as recorded in a snapshot (an instance's initiator, a report's creator).</summary>
    [DataContract(Name = "userStub", Namespace = "")]
    public class UserStubDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        public UserStubDC()
        {
        }

        /// <summary>
        /// A null snapshot leaves all three members null instead of throwing, because every read is
        /// null-conditional.
        /// </summary>
        public UserStubDC(cf_user_snapshot snapshot)
        {
            Id = snapshot?.user_id;
            Sid = snapshot?.sid;
            DisplayName = snapshot?.displayname;
        }
    }
}
