using System.Collections.Generic;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// The kind of a landing page (LandingDC.Type, and "type" in the landing's json_data). No stored landing names the
    /// numbers; NotSet is 0, what the landing services answer for a landing without data.
    /// </summary>
    public enum LandingDCTypeValue
    {
        NotSet = 0,
        User = 1,
        UserUserSelect = 2,
        Default = 3,
        ProcessControl = 4
    }

    /// <summary>
    /// A landing's json_data: its kind and, for a process control landing, the business processes it shows.
    /// </summary>
    public class landingJson
    {
        public int type { get; set; }

        public List<landingSelectedBP> bpList { get; set; }
    }

    /// <summary>
    /// A business process that a landing shows, by its bp_id.
    /// </summary>
    public class landingSelectedBP
    {
        public int id { get; set; }
    }
}
