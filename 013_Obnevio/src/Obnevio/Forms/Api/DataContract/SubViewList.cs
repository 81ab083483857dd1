/*
 * Serializable list of SubViewProfile entries, written as a subViews element whose items are named
 * subView.
 */
using Obnevio.Forms.CommonUtils;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "subViews", ItemName = "subView", Namespace = "")]
    public class SubViewList : List<SubViewProfile>
    {
    }
}
