using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// A user as the workflow server is told of it: the form's submitter or the instance's initiator.
    /// </summary>
    [DataContract(Name = "user", Namespace = "")]
    public class LfWorkflowUserInfo
    {
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "displayName", EmitDefaultValue = false)]
        public string DisplayName { get; set; }

        [DataMember(Name = "email", EmitDefaultValue = false)]
        public string Email { get; set; }
    }
}
