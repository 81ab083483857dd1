/*
 * Serializable response body with a single status string. ApiStatusResponseWithFormId extends it
 * with a form id.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract.Status
{
    [DataContract(Name = "response", Namespace = "")]
    public class ApiStatusResponse
    {
        [DataMember(Name = "status", Order = 0)]
        public string Status { get; set; }
    }
}
