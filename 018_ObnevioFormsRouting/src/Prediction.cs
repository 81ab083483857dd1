/*
 * Each call to Run opens its own entities and app context and disposes them when the pass ends.
 * The single shared instance keeps the timer between ServiceStart and ServiceStop, and nothing
 * else is kept from one pass to the next.
 */
using FormsModel.SharedContracts.Base;
using System;
using System.Threading;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Runs the cycle-time overdue prediction (PredictionServices.RunCycleTimePrediction: the prediction server or
    /// Forms' own algorithm, as the option UsePredictionServer says) once an hour, the first time a minute after the
    /// start.
    /// </summary>
    public sealed class Prediction : ISelfManagedService
    {
        /// <summary>
        /// Lazy gives one shared instance, created on first use of Current; the private constructor
        /// stops any other.
        /// </summary>
        private static readonly Lazy<Prediction> Instance = new Lazy<Prediction>(() => new Prediction());
        private static readonly TimeSpan Interval = TimeSpan.FromHours(1);
        /// <summary>
        /// Null until ServiceStart and again after ServiceStop.
        /// </summary>
        private Timer timer;

        public static Prediction Current => Instance.Value;

        private Prediction() { }

        public void ServiceStart(object[] args)
        {
            // The callback runs on a thread-pool thread and ignores the timer's state argument.
            timer = new Timer(_ => Run(), null, TimeSpan.FromMinutes(1), Interval);
            WCFServiceRegistry.Prediction = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("Prediction thread started successfully.", "Routing engine onStart evt");
        }

        public void ServiceStop()
        {
            // The null check makes a stop before any start, or a second stop, do nothing.
            timer?.Dispose();
            timer = null;
            WCFServiceRegistry.Prediction = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("Prediction thread stopped successfully.", "Routing engine onStop evt");
        }

        public void Run()
        {
            // Everything is caught so a failed pass is only logged and the next hourly tick still
            // fires. An exception escaping a timer callback would end the process.
            try
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    new PredictionServices(new WebApiContext(context)).RunCycleTimePrediction();
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError(ex.ToString(), nameof(Prediction));
            }
        }
    }
}
