using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The routing service's counters in the host's performance counter category. Where the host
    /// can't create the category, counting is off and a warning is logged.
    /// </summary>
    public class PerformanceCounterService
    {
        public const string CategoryName = "Obnevio Forms";

        public static PerformanceCounterService Current { get; } = new PerformanceCounterService();

        private readonly object _Lock = new object();
        private Dictionary<FormsPerformanceCounterType, PerformanceCounter> _Counters;

        /// <summary>
        /// Creates the category with one counter for each FormsPerformanceCounterType, when it
        /// doesn't exist, and opens the counters.
        /// </summary>
        public void InitWithRegisterCounters()
        {
            lock (_Lock)
            {
                try
                {
                    if (!PerformanceCounterCategory.Exists(CategoryName))
                    {
                        var data = new CounterCreationDataCollection();
                        foreach (FormsPerformanceCounterType type in Enum.GetValues(typeof(FormsPerformanceCounterType)))
                        {
                            data.Add(new CounterCreationData(type.ToString(), type.ToString(), PerformanceCounterType.NumberOfItems64));
                        }
                        PerformanceCounterCategory.Create(CategoryName, "Counters of the Obnevio Forms routing service.", PerformanceCounterCategoryType.SingleInstance, data);
                    }
                    var counters = new Dictionary<FormsPerformanceCounterType, PerformanceCounter>();
                    foreach (FormsPerformanceCounterType type in Enum.GetValues(typeof(FormsPerformanceCounterType)))
                    {
                        counters[type] = new PerformanceCounter(CategoryName, type.ToString(), false);
                    }
                    _Counters = counters;
                }
                catch (Exception ex)
                {
                    _Counters = null;
                    FormsLoggingService.Current.LogWarning("Performance counters are off: " + ex.Message, nameof(InitWithRegisterCounters));
                }
            }
        }

        public void Increment(FormsPerformanceCounterType type, long by = 1)
        {
            var counters = _Counters;
            if (counters != null && counters.TryGetValue(type, out PerformanceCounter counter))
            {
                WebCommonCtrls.CommonUtility.IgnoreExceptions(() => counter.IncrementBy(by));
            }
        }

        public void CleanUp()
        {
            lock (_Lock)
            {
                foreach (PerformanceCounter counter in _Counters?.Values ?? (IEnumerable<PerformanceCounter>)new PerformanceCounter[0])
                {
                    counter.Dispose();
                }
                _Counters = null;
            }
        }
    }
}
