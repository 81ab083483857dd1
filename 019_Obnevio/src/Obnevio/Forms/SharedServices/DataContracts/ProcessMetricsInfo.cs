using System.Collections.Generic;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// The user's process metrics settings (the JSON of the profile's process_metrics_info): the columns shown on each tab
    /// of the instance list, as ProcessMetricsColumnName numbers.
    /// </summary>
    public class ProcessMetricsInfo
    {
        public ProcessMetricsColumns Column { get; set; }
    }

    /// <summary>
    /// The shown columns by tab, named as InstanceServices.ColumnProperty names them.
    /// </summary>
    public class ProcessMetricsColumns
    {
        public List<string> main { get; set; }

        public List<string> InProgressNoError { get; set; }

        public List<string> InProgressWithSuspendedTask { get; set; }

        public List<string> Terminated { get; set; }
    }
}
