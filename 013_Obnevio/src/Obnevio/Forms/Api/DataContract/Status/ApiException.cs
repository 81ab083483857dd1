/*
 * Serializable error body carrying a numeric status, a detail text and a handled flag, written in
 * that order because of their Order values. The constructor sets all three, and the class has no
 * parameterless constructor.
 */
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract.Status
{
    [DataContract(Name = "exception", Namespace = "")]
    public class ApiException
    {
        [DataMember(Name = "status", Order = 0)]
        public int Status { get; set; }

        [DataMember(Name = "detail", Order = 1)]
        public string Detail { get; set; }

        [DataMember(Name = "handled", Order = 2)]
        public bool Handled { get; set; }

        public ApiException(string detail, int statusCode, bool handled)
        {
            Detail = detail;
            Status = statusCode;
            Handled = handled;
        }
    }
}
