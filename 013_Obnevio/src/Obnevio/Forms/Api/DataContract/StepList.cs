/*
 * Serializes a list of Step objects as a "step" element with "step" items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "step", ItemName = "step", Namespace = "")]
    [KnownType(typeof(Step))]
    public class StepList : List<Step>
    {
    }
}
