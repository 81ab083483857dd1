/*
 * Serializable shapes for a list of processes: each entry carries an id, a name and a step count,
 * and the wrapper pairs a total count with the entry list. Nothing here keeps TotalCount equal to
 * the number of entries in BusinessProcesses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    [DataContract(Name = "globalLfProfileProcess", Namespace = "")]
    public class GlobalLfProfileProcessDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "stepCount")]
        public int StepCount { get; set; }
    }

    [DataContract(Name = "globalLfProfileProcessData", Namespace = "")]
    public class GlobalLfProfileProcessDataDC
    {
        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }

        [DataMember(Name = "businessProcesses")]
        public List<GlobalLfProfileProcessDC> BusinessProcesses { get; set; }
    }

}
