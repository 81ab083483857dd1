/*
 * Status response that adds a form id. The int constructor chains to the parameterless one and
 * then sets FormId.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract.Status
{
    [DataContract(Name = "response", Namespace = "")]
    public class ApiStatusResponseWithFormId : ApiStatusResponse
    {
        /// <summary>
        /// Order 0 repeats the base class's order, but base-class members serialize before derived
        /// ones, so status still comes before formId.
        /// </summary>
        [DataMember(Name = "formId", Order = 0)]
        public int FormId { get; set; }

        public ApiStatusResponseWithFormId()
            : base()
        {
        }

        public ApiStatusResponseWithFormId(int formId)
            : this()
        {
            this.FormId = formId;
        }
    }
}
