/*
 * Serializes a list of Transition objects as a "transition" element holding "transition" items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "transition", ItemName = "transition", Namespace = "")]
    [KnownType(typeof(Transition))]
    public class TransitionList : List<Transition>
    {
    }
}
