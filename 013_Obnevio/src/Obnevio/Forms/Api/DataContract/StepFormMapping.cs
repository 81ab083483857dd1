using Obnevio.Forms.Api.InternalObject;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Define the relation between form and step
    /// </summary>
    [DataContract(Name = "businessprocess", Namespace = "")]
    public class StepFormMapping : BaseModel
    {
        /// <summary>
        /// Process ID
        /// </summary>
        [DataMember(Name = "processid", Order = 0)]
        public int ProcessId { get; set; }

        /// <summary>
        /// Step ID
        /// </summary>
        [DataMember(Name = "stepid", Order = 1)]
        public int StepId { get; set; }

        /// <summary>
        /// Form ID
        /// </summary>
        [DataMember(Name = "formid", Order = 2)]
        public int FormId { get; set; }
    }
}
