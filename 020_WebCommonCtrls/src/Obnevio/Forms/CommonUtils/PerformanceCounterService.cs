using System;
using System.Collections.Generic;
using System.Threading;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The routing service's counters, one for each FormsPerformanceCounterType, kept in the process's memory (there are
    /// no Windows performance counters here). Counting starts with InitWithRegisterCounters and stops with CleanUp.
    /// </summary>
    public class PerformanceCounterService
    {
        public static PerformanceCounterService Current { get; } = new PerformanceCounterService();

        private readonly object _Lock = new object();
        private Dictionary<FormsPerformanceCounterType, long[]> _Counters;

        /// <summary>
        /// Starts every counter at zero.
        /// </summary>
        public void InitWithRegisterCounters()
        {
            lock (_Lock)
            {
                var counters = new Dictionary<FormsPerformanceCounterType, long[]>();
                foreach (FormsPerformanceCounterType type in Enum.GetValues(typeof(FormsPerformanceCounterType)))
                {
                    counters[type] = new long[1];
                }
                _Counters = counters;
            }
        }

        public void Increment(FormsPerformanceCounterType type, long by = 1)
        {
            var counters = _Counters;
            if (counters != null && counters.TryGetValue(type, out long[] counter))
            {
                Interlocked.Add(ref counter[0], by);
            }
        }

        public void CleanUp()
        {
            lock (_Lock)
            {
                _Counters = null;
            }
        }
    }
}
