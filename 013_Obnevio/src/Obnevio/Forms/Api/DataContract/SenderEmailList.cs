/*
 * Serializable list of SenderEmail items whose collection and item elements are both named
 * senderEmail, with no XML namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Net.Mail;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "senderEmail", Namespace = "", ItemName = "senderEmail")]
    [KnownType(typeof(SenderEmail))]
    public class SenderEmailList : List<SenderEmail>
    {
    }
}
