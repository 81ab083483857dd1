/*
 * Serializable list of ViewUser entries, written as a users element with viewUser items.
 */
using Obnevio.Forms.CommonUtils;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "users", ItemName = "viewUser", Namespace = "")]
    public class ViewUserList : List<ViewUser>
    {
    }
}
