/*
 * A list of ProcessDC written as subProcesses, with each XML entry a process element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "subProcesses", ItemName = "process", Namespace = "")]
    public class SubProcessDCList : List<ProcessDC>
    {
    }
}
