using System.Threading;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// How this routing engine runs: on its own (one process holds every instance's lock) or in a cluster, and the
    /// token that tells running work that the engine stops.
    /// </summary>
    public class RoutingEngineRuntime
    {
        private static readonly RoutingEngineRuntime current = new RoutingEngineRuntime();
        private readonly CancellationTokenSource stopping = new CancellationTokenSource();

        public static RoutingEngineRuntime Current => current;

        /// <summary>This engine shares its instances with other engines. No cluster setting exists here: it runs alone.</summary>
        public bool IsInCluser { get; set; }

        /// <summary>How this engine runs, as the start log names it: alone it runs all (every host and background service).</summary>
        public string Mode => IsInCluser ? "cluster" : "run-all";

        /// <summary>A node alone hosts every service and runs the background services; there is no cluster setting here.</summary>
        public bool NeedRunAll() => !IsInCluser;

        public CancellationToken RoutingStopping => stopping.Token;

        public void Stop() => stopping.Cancel();
    }
}
