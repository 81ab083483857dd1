/*
 * Serializes a list of Process items as a Processes element with Process children, and admits
 * Field as a known type.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "Processes", ItemName = "Process", Namespace = "")]
    [KnownType(typeof(Field))]
    public class ProcessList : List<Process>
    {
    }
}
