/*
 * Holds ViewProfile objects, serialized as a "reportcollection" element whose items are named
 * "report".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "reportcollection", ItemName = "report", Namespace = "")]
    [KnownType(typeof(ViewProfile))]
    public class ReportList : List<ViewProfile>
    {
    }
}
